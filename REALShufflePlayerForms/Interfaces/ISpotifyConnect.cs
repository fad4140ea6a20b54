/*
 * Declares switching Spotify playback to the local device and reporting success.
 */
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface ISpotifyConnect
    {
        Task<bool> SwitchToLocalDevice();
    }
}
