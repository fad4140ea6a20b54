/*
 * Unit checks of SongListF's played marks and queue, RandomService's range and a
 * SerializationService round trip, with no app host. Songs are built so they raise no change
 * events, and each test builds its own "Mix" list, so no state is shared with
 * PlaybackController.Instance.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;
using Xunit;

namespace REALShufflePlayer.Tests
{
    /// <summary>The rules shuffle, smart shuffle, the queue and saving rest on.</summary>
    public class PlaybackRuleTests
    {
        /// <summary>A song that raises no changes (they need Xamarin.Forms' main thread).</summary>
        private static SongF Song(string id)
        {
            var song = new SongF();
            song.PreventPropertyUpdates();
            song.Title = id;
            // Gives every song a distinct UniqueId.
            song.UniqueId = "/music/" + id + ".mp3";
            return song;
        }

        private static SongListF List(params SongF[] songs)
        {
            return new SongListF("Mix") { Songs = new ObservableCollection<SongF>(songs) };
        }

        [Fact]
        public void SmartShuffleMarksPlayedSongsInPlayOrderUntilReset()
        {
            SongF a = Song("a"), b = Song("b"), c = Song("c");
            var list = List(a, b, c);

            // b is marked first and gets Order 1; in the second call a gets 2 while b, already
            // played, keeps 1.
            list.MoveSongsToPlayed(new[] { b });
            list.MoveSongsToPlayed(new[] { a, b });
            Assert.Equal((true, 2L, true, 1L, false, 0L), (a.Played, a.Order, b.Played, b.Order, c.Played, c.Order));

            // Unmarking clears both the flag and the order.
            list.MoveSongsToUnplayed(new[] { b });
            Assert.Equal((false, 0L), (b.Played, b.Order));

            // After a reset the order count starts again, so c gets 1.
            list.ResetPlayedSongs();
            Assert.DoesNotContain(list.Songs, s => s.Played || s.Order != 0);
            list.MoveSongsToPlayed(new[] { c });
            Assert.Equal(1, c.Order);
        }

        [Fact]
        public void ShuffleDrawsEveryIndexUpToTheMaximum()
        {
            // 400 draws with maximum 3 must produce every value 0 to 3, so the maximum is
            // inclusive; missing one value by chance is around 4·(3/4)^400.
            var drawn = Enumerable.Range(0, 400).Select(_ => RandomService.Instance.GetSecureRandomNumber(3)).ToList();
            Assert.Equal(new[] { 0, 1, 2, 3 }, drawn.Distinct().OrderBy(i => i));
        }

        [Fact]
        public void QueueKeepsItsOrderWithoutDuplicates()
        {
            SongF a = Song("a"), b = Song("b"), c = Song("c");
            var list = List(a, b, c);

            // A song already queued is ignored and keeps its first position: c, a, then only b is
            // added.
            list.AddSongsToQueue(new[] { c, a });
            list.AddSongsToQueue(new[] { a, b });
            Assert.Equal(new[] { c, a, b }, list.QueuedSongs);

            // Removal order doesn't matter; the rest keep their places.
            list.RemoveSongsFromQueue(new[] { a, c });
            Assert.Equal(new[] { b }, list.QueuedSongs);
        }

        [Fact]
        public async Task RestoredQueueHoldsTheListsOwnSongs()
        {
            SongF a = Song("a"), b = Song("b");
            var list = List(a, b);
            list.AddSongsToQueue(new[] { b });

            var json = await SerializationService.SerializeAsync(list);
            var back = await SerializationService.DeserializeAsync<SongListF>(new MemoryStream(Encoding.UTF8.GetBytes(json)));

            // The restored queue entry must be the same object as the restored list's second song,
            // not a separate copy.
            Assert.Same(back.Songs[1], Assert.Single(back.QueuedSongs));
        }
    }
}
