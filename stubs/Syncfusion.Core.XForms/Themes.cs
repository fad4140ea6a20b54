// Stand-in for Syncfusion.XForms.Themes (Syncfusion.Core.XForms): the theme dictionaries App.xaml
// merges and Helper.ApplyTheme swaps. The stand-in controls draw nothing, so they hold no keys.
using Xamarin.Forms;

namespace Syncfusion.XForms.Themes
{
    public class SyncfusionThemeDictionary : ResourceDictionary
    {
    }

    public class LightTheme : ResourceDictionary
    {
    }

    public class DarkTheme : ResourceDictionary
    {
    }
}
