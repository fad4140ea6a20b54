using System;
using System.Collections.Generic;

namespace REALShufflePlayer.Shared.Helpers
{
    /// <summary>
    /// Reads artist and title from a name of the form "Artist - Title". Both stay null when the
    /// name has no such separator.
    /// </summary>
    public class FileNameParser
    {
        private static readonly Dictionary<string, string> s_contentTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".mp3", "audio/mpeg" },
            { ".m4a", "audio/mp4" },
            { ".aac", "audio/aac" },
            { ".ogg", "audio/ogg" },
            { ".opus", "audio/ogg" },
            { ".flac", "audio/flac" },
            { ".wav", "audio/wav" },
            { ".wma", "audio/x-ms-wma" },
            { ".json", "application/json" },
            { ".jrsp", "application/json" }
        };

        public FileNameParser(string name, bool hasExtension)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            if (hasExtension)
            {
                name = System.IO.Path.GetFileNameWithoutExtension(name);
            }

            int separator = name.IndexOf(" - ", StringComparison.Ordinal);
            if (separator > 0)
            {
                Artist = name.Substring(0, separator).Trim();
                Title = name.Substring(separator + 3).Trim();
            }
        }

        public string Artist { get; }

        public string Title { get; }

        /// <summary>
        /// The MIME type of a file extension given with its dot.
        /// </summary>
        public static string GetContentType(string extension)
        {
            return extension != null && s_contentTypes.TryGetValue(extension, out string type)
                ? type
                : "application/octet-stream";
        }
    }
}
