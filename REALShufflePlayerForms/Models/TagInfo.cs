using System;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// The tags of an audio file.
    /// </summary>
    public class TagInfo
    {
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        public string AlbumArtist { get; set; }
        public string Genre { get; set; }
        public string Year { get; set; }
        public uint Track { get; set; }
        public TimeSpan Duration { get; set; }
        public int Bitrate { get; set; }

        /// <summary>
        /// The platform's image of the embedded album art.
        /// </summary>
        public object AlbumArt { get; set; }
    }
}
