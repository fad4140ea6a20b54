namespace REALShufflePlayer.Shared.Models.Api
{
    /// <summary>
    /// The audio stream of a video.
    /// </summary>
    public class YouTubeAudio
    {
        public string Uri { get; set; }
        public string ContentType { get; set; }

        /// <summary>
        /// In kbit/s.
        /// </summary>
        public int Bitrate { get; set; }
    }
}
