/*
 * Runs a Spotify CallResult's blocking Await on the thread pool so it can be awaited.
 */
using System.Threading.Tasks;
using Com.Spotify.Protocol.Client;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    public static class SpotifyExtensions
    {
        public static Task<IResult> AwaitAsync(this CallResult callResult) => Task.Run(callResult.Await);
    }
}
