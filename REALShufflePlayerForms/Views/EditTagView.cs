using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Views
{
    /// <summary>
    /// The tag editor overlay MainView manages. Tag editing is a PRO benefit, so in this edition it
    /// has no content.
    /// </summary>
    public class EditTagView : ContentView
    {
    }
}
