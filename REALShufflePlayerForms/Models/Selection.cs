/*
 * Selection states; NotSelected aliases Unselected, both 1, so Selected is 2.
 */
namespace REALShufflePlayer.Forms.Models
{
	public enum Selection
	{
		None = 0,
		Unselected,
		NotSelected = Unselected,
		Selected
	}
}
