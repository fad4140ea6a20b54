using System;
using System.Globalization;
using Syncfusion.Data;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.MarkupExtensions
{
    /// <summary>
    /// A grid group's caption: its key and its number of songs.
    /// </summary>
    public class GroupToSummaryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Group group ? $"{group.Key} ({group.Records.Count})" : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
