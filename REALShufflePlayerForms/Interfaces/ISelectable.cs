using REALShufflePlayer.Forms.Models;

namespace REALShufflePlayer.Forms.Interfaces
{
    /// <summary>
    /// A row of the grid that can be selected in editing mode.
    /// </summary>
    public interface ISelectable
    {
        Selection Selection { get; set; }
    }
}
