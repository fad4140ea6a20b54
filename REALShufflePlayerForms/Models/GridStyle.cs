/*
 * Supplies the colors, fonts and grid lines for a Syncfusion data grid, choosing light or dark
 * values from Helper.IsDark each time the grid asks for a style value. Each override works on its
 * own, so a theme change shows in any value the grid reads after the switch.
 */
using REALShufflePlayer.Forms.Helpers;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Models
{
    public class GridStyle : DataGridStyle
    {
        public GridStyle() : base()
        {

        }

        public override FontAttributes GetCaptionSummaryFontAttribute()
        {
            return FontAttributes.Bold;
        }

        public override Color GetCaptionSummaryRowForegroundColor()
        {
            // Caption summary rows swap the two accent shades against the header: the dark theme
            // uses AccentColor here and AccentColorDark in the header.
            return Helper.IsDark ? Helper.AccentColor : Helper.AccentColorDark;
        }

        public override Color GetCaptionSummaryRowBackgroundColor()
        {
            return Helper.IsDark ? Helper.PageBackgroundColorDark : Helper.PageBackgroundColor;
        }

        public override GridLinesVisibility GetGridLinesVisibility()
        {
            return GridLinesVisibility.Horizontal;
        }

        public override Color GetBorderColor()
        {
            // Borders are a dark gray (42,42,42) on the dark theme and a light gray (200,200,200)
            // on the light theme.
            return Helper.IsDark ? Color.FromRgb(42, 42, 42) : Color.FromRgb(200, 200, 200);
        }

        public override Color GetHeaderBackgroundColor()
        {
            return Helper.IsDark ? Helper.AccentColorDark : Helper.AccentColor;
        }

        public override Color GetHeaderForegroundColor()
        {
            return Color.White;
        }

        public override ImageSource GetHeaderSortIndicatorDown()
        {
            // Returning null supplies no image for the descending sort indicator;
            // GetHeaderSortIndicatorUp does the same for ascending.
            return null;
        }

        public override ImageSource GetHeaderSortIndicatorUp()
        {
            return null;
        }

        public override Color GetRecordBackgroundColor()
        {
            return Helper.IsDark ? Color.Black : Color.White;
        }

        public override Color GetRecordForegroundColor()
        {
            return Helper.IsDark ? Color.White : Color.Black;
        }

        public override Color GetSelectionBackgroundColor()
        {
            // Selection always uses the light-theme accent at 30% opacity, whatever the theme, so
            // the record color shows through.
            return new Color(Helper.AccentColor.R, Helper.AccentColor.G, Helper.AccentColor.B, 0.3);
        }

        public override Color GetSelectionForegroundColor()
        {
            return Helper.IsDark ? Color.White : Color.Black;
        }
    }
}
