/*
 * Declares casting: discovery fills a caller-owned ObservableCollection of IRemoteDevice, a
 * separate call stops it, and a chosen device yields a player.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface ICastingService
    {
        Task DiscoverCastDevices(ObservableCollection<IRemoteDevice> castDevices);
        Task StopDiscoverCastDevices();
        Task<IHybridPlayerPlayer> GetNewCastingPlayer(IRemoteDevice device);
        void StopLocalAudioFileServing();
    }
}
