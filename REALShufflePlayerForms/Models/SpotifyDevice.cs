using Newtonsoft.Json;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// A device of the user's Spotify account that playback can be moved to.
    /// </summary>
    public class SpotifyDevice : IRemoteDevice
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("is_active")]
        public bool IsActive { get; set; }

        [JsonProperty("is_restricted")]
        public bool IsRestricted { get; set; }

        public CastDeviceType Type => CastDeviceType.Spotify;
        public string Icon => Helper.IsDark ? "spotifywhite.png" : "spotify.png";
    }
}
