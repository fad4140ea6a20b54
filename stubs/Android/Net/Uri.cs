// Stand-in for Mono.Android: Android.Net.Uri, kept as its text; Scheme and the decoded Path as Android reads them.
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public sealed class Uri : Java.Lang.Object
    {
        readonly string _text;

        Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        /// <summary>The part before the first ':' when it comes before any '/', '?' or '#'; else null.</summary>
        public string Scheme
        {
            get
            {
                var colon = _text.IndexOf(':');
                return colon > 0 && _text.IndexOfAny(new[] { '/', '?', '#' }, 0, colon) < 0 ? _text.Substring(0, colon) : null;
            }
        }

        /// <summary>The decoded path: after "scheme://authority" for hierarchical URIs, the whole text for a relative one.</summary>
        public string Path
        {
            get
            {
                var rest = Scheme == null ? _text : _text.Substring(Scheme.Length + 1);
                if (rest.StartsWith("//"))
                {
                    var slash = rest.IndexOf('/', 2);
                    rest = slash < 0 ? "" : rest.Substring(slash);
                }
                var end = rest.IndexOfAny(new[] { '?', '#' });
                return System.Uri.UnescapeDataString(end < 0 ? rest : rest.Substring(0, end));
            }
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
