/*
 * Carries one video's metadata as settable properties without logic; an unset Duration stays
 * TimeSpan.Zero and an unset PublishTime stays DateTime.MinValue.
 */
using System;

namespace REALShufflePlayer.Shared.Models.Api
{
    /// <summary>
    /// One video's metadata.
    /// </summary>
    public class YouTubeVideoInfo
    {
        public string Id { get; set; }
        public string PlaylistId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ThumbnailUri { get; set; }
        public TimeSpan Duration { get; set; }
        public int Bitrate { get; set; }
        public DateTime PublishTime { get; set; }
    }
}
