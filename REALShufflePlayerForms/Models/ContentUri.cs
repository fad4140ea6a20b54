namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// Represents content from an external source
    /// </summary>
    public class ContentUri
    {
        /// <summary> Gets or sets the URI pointing to the content </summary>
        public string Uri { get; set; }

        /// <summary> Gets or sets the token confirming permission </summary>
        public string AuthToken { get; set; }

        /// <summary> Gets or sets the type of data returned </summary>
        public string ContentType { get; set; }

        /// <summary> Initializes a new instance of <see cref="ContentUri"/> </summary>
        /// <param name="uri">The URI pointing to the content, if any</param>
        /// <param name="authToken">The token confirming permission</param>
        /// <param name="contentType">The type of data returned</param>
        public ContentUri(string uri, string authToken, string contentType)
        {
            // Values are stored as given, with no checks, so any of them may be null.
            Uri = uri;
            AuthToken = authToken;
            ContentType = contentType;
        }
    }
}
