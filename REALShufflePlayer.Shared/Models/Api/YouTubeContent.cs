namespace REALShufflePlayer.Shared.Models.Api
{
    /// <summary>
    /// A YouTube playlist or channel; a channel's videos are its uploads playlist.
    /// </summary>
    public class YouTubeContent
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Owner { get; set; }
        public string UploadsPlaylistId { get; set; }
    }
}
