/*
 * Carries a Google Drive file's listing fields as settable properties with no logic; unset values
 * stay null, zero or DateTime.MinValue.
 */
using System;

namespace REALShufflePlayer.Shared.Models.Api
{
    /// <summary>
    /// An audio file of Google Drive.
    /// </summary>
    public class GoogleDriveFile
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public long Size { get; set; }
        public DateTime CreatedTime { get; set; }
        public string WebViewLink { get; set; }
        public string DownloadLink { get; set; }
    }
}
