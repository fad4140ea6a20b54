/*
 * Shows a bound TimeSpan as text through FormattedTime. Any other value, null included, becomes an
 * empty string, and converting back throws, so bindings must be one-way.
 */
using System;
using System.Globalization;
using REALShufflePlayer.Forms.Extensions;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.MarkupExtensions
{
    /// <summary>
    /// A duration as "m:ss", or "h:mm:ss" from one hour.
    /// </summary>
    public class TimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is TimeSpan time ? time.FormattedTime() : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
