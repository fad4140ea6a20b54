// Stand-in for Microsoft.Graph v4 (request builders) with Graph.Core's authentication provider:
// the builders make the REST URL under the caller's base URL, each request goes out through
// HttpClient after the provider has authenticated it, and the JSON answer is read into the models
// (collections from OData "value", next pages from "@odata.nextLink").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Microsoft.Graph
{
    public interface IAuthenticationProvider
    {
        Task AuthenticateRequestAsync(HttpRequestMessage request);
    }

    public class DelegateAuthenticationProvider : IAuthenticationProvider
    {
        private readonly Func<HttpRequestMessage, Task> _authenticate;

        public DelegateAuthenticationProvider(Func<HttpRequestMessage, Task> authenticateRequestAsyncDelegate)
        {
            _authenticate = authenticateRequestAsyncDelegate;
        }

        public Task AuthenticateRequestAsync(HttpRequestMessage request)
        {
            return _authenticate(request);
        }
    }

    public class GraphServiceClient
    {
        /// <summary>
        /// One HttpClient is shared with no retry step, unlike the real client's middleware, which
        /// retries throttled and unavailable answers.
        /// </summary>
        private static readonly HttpClient s_http = new HttpClient();
        private static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        private readonly string _baseUrl;
        private readonly IAuthenticationProvider _authenticationProvider;

        public GraphServiceClient(string baseUrl, IAuthenticationProvider authenticationProvider)
        {
            _baseUrl = baseUrl.TrimEnd('/');
            _authenticationProvider = authenticationProvider;
        }

        public UserRequestBuilder Me => new UserRequestBuilder(this, _baseUrl + "/me");

        public RequestBuilderIndex<DriveRequestBuilder> Drives =>
            new RequestBuilderIndex<DriveRequestBuilder>(id => new DriveRequestBuilder(this, _baseUrl + "/drives/" + Uri.EscapeDataString(id)));

        /// <summary>
        /// Sends one request; a failure status throws with the service's answer.
        /// </summary>
        internal async Task<T> SendAsync<T>(HttpMethod method, string url)
        {
            using (var request = new HttpRequestMessage(method, url))
            {
                await _authenticationProvider.AuthenticateRequestAsync(request).ConfigureAwait(false);
                using (var response = await s_http.SendAsync(request).ConfigureAwait(false))
                {
                    var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // This throws HttpRequestException with the method, URL, status and body,
                    // where the real client throws ServiceException.
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException($"{method} {url}: {(int)response.StatusCode} {response.ReasonPhrase} {body}");
                    return string.IsNullOrEmpty(body) ? default(T) : JsonSerializer.Deserialize<T>(body, s_json);
                }
            }
        }
    }

    /// <summary>
    /// The indexer of a collection builder: [id] gives the builder of that item.
    /// </summary>
    public class RequestBuilderIndex<T>
    {
        private readonly Func<string, T> _create;

        internal RequestBuilderIndex(Func<string, T> create)
        {
            _create = create;
        }

        public T this[string id] => _create(id);
    }

    public abstract class BaseRequestBuilder
    {
        internal BaseRequestBuilder(GraphServiceClient client, string url)
        {
            Client = client;
            Url = url;
        }

        internal GraphServiceClient Client { get; }
        internal string Url { get; }
    }

    public class UserRequestBuilder : BaseRequestBuilder
    {
        internal UserRequestBuilder(GraphServiceClient client, string url) : base(client, url)
        {
        }

        public DriveRequestBuilder Drive => new DriveRequestBuilder(Client, Url + "/drive");
        public UserDrivesCollectionRequestBuilder Drives => new UserDrivesCollectionRequestBuilder(Client, Url + "/drives");
    }

    public class UserDrivesCollectionRequestBuilder : BaseRequestBuilder
    {
        internal UserDrivesCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url)
        {
        }

        public UserDrivesCollectionRequest Request() => new UserDrivesCollectionRequest(Client, Url);
    }

    public class DriveRequestBuilder : BaseRequestBuilder
    {
        internal DriveRequestBuilder(GraphServiceClient client, string url) : base(client, url)
        {
        }

        public DriveItemRequestBuilder Root => new DriveItemRequestBuilder(Client, Url + "/root");

        public RequestBuilderIndex<DriveItemRequestBuilder> Items =>
            new RequestBuilderIndex<DriveItemRequestBuilder>(id => new DriveItemRequestBuilder(Client, Url + "/items/" + Uri.EscapeDataString(id)));

        public GraphRequest<Drive> Request() => new GraphRequest<Drive>(Client, Url);
    }

    public class DriveItemRequestBuilder : BaseRequestBuilder
    {
        internal DriveItemRequestBuilder(GraphServiceClient client, string url) : base(client, url)
        {
        }

        public DriveItemChildrenCollectionRequestBuilder Children => new DriveItemChildrenCollectionRequestBuilder(Client, Url + "/children");

        /// <summary>
        /// The item at a path below this one, as root:/a/b: (each segment escaped).
        /// </summary>
        public DriveItemRequestBuilder ItemWithPath(string path)
        {
            var escaped = string.Join("/", path.Split('/').Select(Uri.EscapeDataString));
            return new DriveItemRequestBuilder(Client, Url + ":" + (escaped.StartsWith("/") ? "" : "/") + escaped + ":");
        }

        public GraphRequest<DriveItem> Request() => new GraphRequest<DriveItem>(Client, Url);
    }

    public class DriveItemChildrenCollectionRequestBuilder : BaseRequestBuilder
    {
        internal DriveItemChildrenCollectionRequestBuilder(GraphServiceClient client, string url) : base(client, url)
        {
        }

        public IDriveItemChildrenCollectionRequest Request() => new DriveItemChildrenCollectionRequest(Client, Url);
    }

    /// <summary>
    /// A request with OData query options ($select, $expand, $filter) added in order.
    /// </summary>
    public abstract class BaseRequest
    {
        private readonly List<string> _options = new List<string>();

        internal BaseRequest(GraphServiceClient client, string url)
        {
            Client = client;
            BaseUrl = url;
        }

        internal GraphServiceClient Client { get; }
        internal string BaseUrl { get; }
        internal string RequestUrl => _options.Count == 0 ? BaseUrl : BaseUrl + (BaseUrl.Contains("?") ? "&" : "?") + string.Join("&", _options);

        internal void AddOption(string name, string value)
        {
            _options.Add(name + "=" + Uri.EscapeDataString(value));
        }
    }

    public class GraphRequest<T> : BaseRequest
    {
        internal GraphRequest(GraphServiceClient client, string url) : base(client, url)
        {
        }

        public GraphRequest<T> Expand(string value)
        {
            AddOption("$expand", value);
            return this;
        }

        public GraphRequest<T> Select(string value)
        {
            AddOption("$select", value);
            return this;
        }

        public Task<T> GetAsync() => Client.SendAsync<T>(HttpMethod.Get, RequestUrl);

        public Task DeleteAsync() => Client.SendAsync<object>(HttpMethod.Delete, RequestUrl);
    }

    /// <summary>
    /// One page of an OData collection as it comes over the wire.
    /// </summary>
    internal class ODataPage<T>
    {
        [JsonPropertyName("value")]
        public List<T> Value { get; set; }

        [JsonPropertyName("@odata.nextLink")]
        public string NextLink { get; set; }
    }

    /// <summary>
    /// Reads the first page of the user's drives.
    /// </summary>
    public class UserDrivesCollectionRequest : BaseRequest
    {
        internal UserDrivesCollectionRequest(GraphServiceClient client, string url) : base(client, url)
        {
        }

        /// <summary>
        /// This returns a plain list, so any next page is dropped; the real request returns a
        /// collection page that carries NextPageRequest.
        /// </summary>
        public async Task<List<Drive>> GetAsync()
        {
            var page = await Client.SendAsync<ODataPage<Drive>>(HttpMethod.Get, RequestUrl).ConfigureAwait(false);
            return page?.Value ?? new List<Drive>();
        }
    }

    public interface IDriveItemChildrenCollectionRequest
    {
        IDriveItemChildrenCollectionRequest Select(string value);
        IDriveItemChildrenCollectionRequest Filter(string value);
        Task<DriveItemChildrenCollectionPage> GetAsync();
    }

    public class DriveItemChildrenCollectionPage : List<DriveItem>
    {
        /// <summary>
        /// The request for the next page, or null on the last page.
        /// </summary>
        public IDriveItemChildrenCollectionRequest NextPageRequest { get; internal set; }
    }

    internal class DriveItemChildrenCollectionRequest : BaseRequest, IDriveItemChildrenCollectionRequest
    {
        internal DriveItemChildrenCollectionRequest(GraphServiceClient client, string url) : base(client, url)
        {
        }

        public IDriveItemChildrenCollectionRequest Select(string value)
        {
            AddOption("$select", value);
            return this;
        }

        public IDriveItemChildrenCollectionRequest Filter(string value)
        {
            AddOption("$filter", value);
            return this;
        }

        public async Task<DriveItemChildrenCollectionPage> GetAsync()
        {
            var page = await Client.SendAsync<ODataPage<DriveItem>>(HttpMethod.Get, RequestUrl).ConfigureAwait(false);
            var result = new DriveItemChildrenCollectionPage();
            if (page?.Value != null)
                result.AddRange(page.Value);
            if (!string.IsNullOrEmpty(page?.NextLink))
                result.NextPageRequest = new DriveItemChildrenCollectionRequest(Client, page.NextLink);
            return result;
        }
    }
}
