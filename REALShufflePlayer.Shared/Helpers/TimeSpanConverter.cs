using System;
using System.Xml;

namespace REALShufflePlayer.Shared.Helpers
{
    /// <summary>
    /// XSD durations such as "PT3M25S".
    /// </summary>
    public static class TimeSpanConverter
    {
        public static string ToXsdDuration(TimeSpan timeSpan)
        {
            return XmlConvert.ToString(timeSpan);
        }

        /// <summary>
        /// Null or empty text gives zero.
        /// </summary>
        public static TimeSpan FromXsdDuration(string duration)
        {
            return string.IsNullOrEmpty(duration) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(duration);
        }
    }
}
