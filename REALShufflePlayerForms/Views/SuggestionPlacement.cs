/*
 * Two placements for suggestions: Bottom has value 0 and Top has value 1.
 */
namespace REALShufflePlayer.Forms.Views
{
    public enum SuggestionPlacement
    {
        Bottom,
        Top
    }
}
