using System.Threading.Tasks;
using REALShufflePlayer.Forms.Interfaces;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    /// <summary>
    /// An engine HybridPlayer can drive on Android: it reports to the media service it is
    /// initialised with.
    /// </summary>
    public interface IHybridPlayerPlayerDroid : IHybridPlayerPlayer
    {
        HybridPlayerService Service { get; set; }

        Task InitializePlayer(HybridPlayerService service);
    }
}
