/*
 * Formats a bound DateTime with the "d" short date pattern of the culture the binding passes in.
 * Anything else, null included, shows as an empty string, and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.MarkupExtensions
{
    /// <summary>
    /// A date in the culture's short form.
    /// </summary>
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("d", culture) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
