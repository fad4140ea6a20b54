// Stand-in for DLToolkit.Forms.Controls.FlowListView: only the start-up Init the app calls; no view
// of the app uses the control.
namespace DLToolkit.Forms.Controls
{
    public static class FlowListView
    {
        public static void Init()
        {
        }
    }
}
