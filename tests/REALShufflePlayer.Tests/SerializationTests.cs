/*
 * Checks that saved data survives a JSON round trip: a full song list goes through
 * SerializationService and back, the song-list property reader is probed directly, and Settings is
 * checked to mark each property for JSON and to keep its values through Newtonsoft. Test songs
 * come from the Song helper, which fixes every field so each one can be compared after reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using Newtonsoft.Json;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Services;
using Xunit;

namespace REALShufflePlayer.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Builds a song whose text fields follow from id; for id "1" the UniqueId and Path are
        /// "/music/a/1.mp3" and Tree is ["a", "1.mp3"], so songs differ only by id, rating, played
        /// flag and order.
        /// </summary>
        private static SongF Song(string id, LikeFilter rating, bool played, long order)
        {
            // Songs are filled with updates prevented: a raised change needs Xamarin.Forms' main
            // thread.
            var song = new SongF();
            using (song.PreventPropertyUpdates())
            {
                song.Title = "Title " + id;
                song.Artist = "Artist " + id;
                song.Album = "Album";
                song.Duration = new TimeSpan(0, 3, 25);
                song.Bitrate = 320;
                song.Rating = rating;
                song.Token = "/music";
                song.UniqueId = "/music/a/" + id + ".mp3";
                song.Tree = new List<string> { "a", id + ".mp3" };
                song.Path = "/music/a/" + id + ".mp3";
                song.Date = new DateTime(2020, 5, 1, 10, 0, 0);
                song.Type = SongListType.LocalDevice;
                song.Played = played;
                song.Order = order;
            }

            return song;
        }

        [Fact]
        public async Task SongListRoundTripKeepsSongsQueueFilterSortingAndLinkedData()
        {
            var list = new SongListF("Road trip")
            {
                SortingMode = SortingMode.Artist,
                InvertSorting = true,
                Shuffle = true,
                SmartShuffle = true,
                HotNotMode = true,
                LastToken = "/music/a/2.mp3",
                LastPosition = 1234.5,
                FolderToken = "/music",
                Order = 7,
                Filter = new SongFilter("road", LikeFilter.Like, TimeFilter.OneWeek, DurationFilter.Less5Minutes),
                LinkedData = new LinkedData
                {
                    FolderTokens = { "/music", "/podcasts" },
                    OneDrivePaths = { new List<string> { "Music", "Rock" } },
                    YoutubePlaylistsIds = { "PL1" }
                }
            };
            var first = Song("1", LikeFilter.Like, true, 7);
            var second = Song("2", LikeFilter.Dislike, false, 0);
            list.Songs.Add(first);
            list.Songs.Add(second);
            // The second song is both in Songs and in the queue, so the queue check below matches
            // it by UniqueId after reading.
            list.QueuedSongs.Add(second);

            string json = await SerializationService.SerializeAsync(list);
            // The JSON is read back from UTF-8 bytes in a stream, the form DeserializeAsync takes.
            var back = await SerializationService.DeserializeAsync<SongListF>(new MemoryStream(Encoding.UTF8.GetBytes(json)));

            Assert.Equal(list.SaveFilename, back.SaveFilename);
            Assert.Equal("Road trip", back.Name);
            Assert.Equal(SortingMode.Artist, back.SortingMode);
            Assert.True(back.InvertSorting && back.Shuffle && back.SmartShuffle && back.HotNotMode);
            Assert.Equal("/music/a/2.mp3", back.LastToken);
            Assert.Equal(1234.5, back.LastPosition);
            Assert.Equal(7, back.Order);
            // Tuples compare the four filter fields in one assertion, and the failure message
            // shows all of them when one differs.
            Assert.Equal(("road", LikeFilter.Like, TimeFilter.OneWeek, DurationFilter.Less5Minutes),
                (back.Filter.SearchString, back.Filter.LikeFilter, back.Filter.TimeFilter, back.Filter.DurationFilter));
            Assert.Equal(new[] { "/music", "/podcasts" }, back.LinkedData.FolderTokens);
            Assert.Equal(new[] { "Music", "Rock" }, Assert.Single(back.LinkedData.OneDrivePaths));
            Assert.Equal(new[] { "PL1" }, back.LinkedData.YoutubePlaylistsIds);
            // Type was never set on the list, only LinkedData, yet the list is expected back as
            // Linked.
            Assert.Equal(SongListType.Linked, back.Type);

            Assert.Equal(2, back.Songs.Count);
            var song = back.Songs[0];
            // Every stored field of the first song is compared, including the 3:25 Duration and
            // the Date, so any field the serializer drops fails here.
            Assert.Equal((first.Title, first.Artist, first.Album, first.Duration, first.Bitrate, first.Rating, first.Token, first.UniqueId),
                (song.Title, song.Artist, song.Album, song.Duration, song.Bitrate, song.Rating, song.Token, song.UniqueId));
            Assert.Equal(first.Tree, song.Tree);
            Assert.Equal((first.Path, first.Date, first.Type, first.Played, first.Order), (song.Path, song.Date, song.Type, song.Played, song.Order));
            Assert.Equal(LikeFilter.Dislike, back.Songs[1].Rating);
            // Assert.Single also fails when the queue comes back empty or holds the song twice.
            Assert.Equal(second.UniqueId, Assert.Single(back.QueuedSongs).UniqueId);

            // A list's order is a known property, so the list reader reports it as read.
            var reader = new JsonTextReader(new StringReader("{\"Order\":3}"));
            // The first Read moves onto the object start and the second onto the Order property
            // name, so the reader sits on that name when it is passed in.
            reader.Read();
            reader.Read();
            Assert.True(BaseSerializationService.DeserializeSongListProperty(reader, new SerializableSongListF(true), "Order"));
        }

        [Fact]
        public void EverySettingIsPersisted()
        {
            // SettingsF is opt-in: a setting without JsonProperty would not reach config.json.
            var unsaved = typeof(Settings).GetProperties().Where(p => p.GetCustomAttribute<JsonPropertyAttribute>() == null);
            Assert.Empty(unsaved);

            var settings = new Settings(true) { CurrentPlaylist = "tmp", FetchLimit = 25, AppTheme = 2, AccentColor = new SystemColor { A = 255, R = 10 }, SeperatePlaybackSettings = true };
            // Plain JsonConvert is used, so this check rests on the JsonProperty marks alone and
            // not on SerializationService.
            var back = JsonConvert.DeserializeObject<Settings>(JsonConvert.SerializeObject(settings));
            // Shuffle is never assigned here but is expected true after the round trip, along with
            // the values that were set.
            Assert.Equal((25, 2, 10, true, true, "tmp"), (back.FetchLimit, back.AppTheme, back.AccentColor.R, back.SeperatePlaybackSettings, back.Shuffle, back.CurrentPlaylist));
        }
    }
}
