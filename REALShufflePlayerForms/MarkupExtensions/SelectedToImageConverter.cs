using System;
using System.Globalization;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Models;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.MarkupExtensions
{
    /// <summary>
    /// A row's selection state as its check box image; no image outside editing mode (None).
    /// </summary>
    public class SelectedToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Selection selection) || selection == Selection.None)
            {
                return null;
            }

            return Shapes.Check(selection == Selection.Selected, Helper.IsDark);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
