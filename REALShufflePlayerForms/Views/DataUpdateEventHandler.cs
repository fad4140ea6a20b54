/*
 * Delegate type for data-update events, taking a sender and plain event arguments.
 */
namespace REALShufflePlayer.Forms.Views
{
	public delegate void DataUpdateEventHandler(object sender, System.EventArgs e);
}
