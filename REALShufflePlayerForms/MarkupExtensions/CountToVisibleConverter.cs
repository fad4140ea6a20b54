/*
 * Turns a bound count or collection into a bool for a view's visibility. Converting back throws
 * NotSupportedException, so it suits one-way bindings only.
 */
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.MarkupExtensions
{
    /// <summary>
    /// Visible for a count, or a collection, above zero.
    /// </summary>
    public class CountToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case int count:
                    return count > 0;
                case ICollection collection:
                    return collection.Count > 0;
                default:
                    // Null and any other type, such as a long count or an IEnumerable that is not
                    // an ICollection, give false.
                    return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
