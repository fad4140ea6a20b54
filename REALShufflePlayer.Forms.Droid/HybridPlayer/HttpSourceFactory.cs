using System.Collections.Generic;
using Com.Google.Android.Exoplayer2.Upstream;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    /// <summary>
    /// Wraps an HTTP data source factory so every source it creates sends the given request
    /// headers (such as the Authorization bearer token of Google Drive).
    /// </summary>
    public class HttpSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        private readonly IDataSourceFactory _factory;
        private readonly Dictionary<string, string> _headers;

        public HttpSourceFactory(IDataSourceFactory factory, Dictionary<string, string> headers)
        {
            _factory = factory;
            _headers = headers;
        }

        public IDataSource CreateDataSource()
        {
            var dataSource = _factory.CreateDataSource();

            if (dataSource is IHttpDataSource httpDataSource)
            {
                foreach (var header in _headers)
                    httpDataSource.SetRequestProperty(header.Key, header.Value);
            }

            return dataSource;
        }
    }
}
