/*
 * Formats durations for display, adding an hour field once the total reaches one hour; e.g. 75
 * minutes gives "1:15:00", 75 seconds "1:15".
 */
using System;

namespace REALShufflePlayer.Forms.Extensions
{
    public static class TimeSpanExtensions
    {
        /// <summary>
        /// "m:ss", or "h:mm:ss" from one hour.
        /// </summary>
        public static string FormattedTime(this TimeSpan time)
        {
            return time.TotalHours >= 1
                ? $"{(int)time.TotalHours}:{time.Minutes:00}:{time.Seconds:00}"
                : $"{time.Minutes}:{time.Seconds:00}";
        }
    }
}
