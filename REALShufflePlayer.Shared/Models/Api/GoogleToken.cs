using System;
using Newtonsoft.Json;

namespace REALShufflePlayer.Shared.Models.Api
{
    /// <summary>
    /// An OAuth token of Google, read from the token response's fields.
    /// </summary>
    public class GoogleToken
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        public DateTimeOffset CreatedTimeUtc { get; set; }
    }
}
