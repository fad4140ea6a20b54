/*
 * Declares async access to the active IHybridPlayerPlayer and a switch to another one, plus timer
 * start and stop calls that return bool.
 */
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface IHybridPlayer
    {
        Task<IHybridPlayerPlayer> GetCurrentPlayer();
        Task SwitchPlayer(IHybridPlayerPlayer player);
        bool StartTimer();
        bool StopTimer();
    }
}
