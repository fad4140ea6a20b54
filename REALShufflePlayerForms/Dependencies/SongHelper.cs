/*
 * Fills Song objects from three sources: a local file's tags, a filename when no tags are usable,
 * or Spotify track and episode JSON. Each method returns true or false instead of throwing, and
 * any failure is reported through DebugHelper.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PCLExt.FileStorage;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Dependencies
{
	[Localizable(false)]
	public class SongHelper : ISongHelper
	{
		/// <summary>
		/// Returns the Forms-specific song type, SongF.
		/// </summary>
		public Song CreateSong() => new SongF();

		public static async Task<bool> SetSongFromFile(IFile file, Song song, TagInfo cachedTagInfo = null)
		{
			try
			{
				// This exception falls through to the general catch below, so on iOS the file is
				// reported and the method returns false.
				if (Device.RuntimePlatform == Device.iOS)
					throw new Exception("Can't process file in iOS -> No TagLib!");

				// Uses the tags the caller passed in when there are any, and reads the file only
				// otherwise.
				var tags = cachedTagInfo ?? await DependencyService.Get<ITagHelper>().GetTagInfo(file, false);

				if (string.IsNullOrEmpty(tags.Title))
				{
					//Parse title and artist from song name
					var parser = new FileNameParser(file.Name, true);
					// When the parser finds no title, the filename without its extension is used,
					// so "Track.mp3" becomes "Track".
					var title = string.IsNullOrEmpty(parser.Title) ? Path.GetFileNameWithoutExtension(file.Name) : parser.Title;
					var artist = string.IsNullOrEmpty(parser.Artist) ? Strings.Unknown : parser.Artist;

					song.Title = title;
					song.Artist = artist;
				}
				else
				{
					song.Title = tags.Title;
					song.Artist = tags.Artist;
				}

				song.Duration = tags.Duration;
				song.Album = tags.Album;
				song.Bitrate = tags.Bitrate;
				song.Path = file.Path;
				song.Date = file.CreationTime;
				song.Type = SongListType.Standard;
				// The file path also serves as the identity, so the same file always gets the same
				// UniqueId.
				song.UniqueId = file.Path;

				return true;
			}
			catch (TagException ex)
			{
				DebugHelper.Report(ex, $"Unsupported tag: {file.Name}");

				//Parse title and artist from song name
				var parser = new FileNameParser(file.Name, true);
				var title = string.IsNullOrEmpty(parser.Title) ? Path.GetFileNameWithoutExtension(file.Name) : parser.Title;
				var artist = string.IsNullOrEmpty(parser.Artist) ? Strings.Unknown : parser.Artist;

				song.Title = title;
				song.Artist = artist;
				// Unreadable tags still count as success. The song gets a title and artist from
				// the filename, a fixed 3-minute duration and a bitrate of 192, and Album is left
				// unchanged.
				song.Duration = TimeSpan.FromMinutes(3);
				song.Bitrate = 192;
				song.Path = file.Path;
				song.Date = file.CreationTime;
				song.Type = SongListType.Standard;
				song.UniqueId = file.Path;

				return true;
			}
			catch (Exception ex)
			{
				DebugHelper.Report(ex, $"Couldn't set song from file: {file.Name}");
			}
			return false;
		}

		public static bool SetSongFromSpotifyTrack(Song song, JToken jTrack, JToken jAlbum)
		{
			try
			{
				// All JSON fields are read before any property is set, so if a field is missing or
				// has the wrong type, the song is left as it was.
				long durationInMilliseconds = jTrack.Value<long>("duration_ms");

				var id = jTrack.Value<string>("id");
				var title = jTrack.Value<string>("name");
				var path = jTrack.Value<string>("uri");
				var artists = new System.Collections.Generic.List<string>();

				var jArtists = jTrack.Value<JArray>("artists");
				foreach (var jArtist in jArtists)
				{
					artists.Add(jArtist.Value<string>("name"));
				}

				var album = jAlbum.Value<string>("name");
				string thumbnailUri = null;

				var jImages = jAlbum.Value<JArray>("images");

				if (jImages.HasValues)
					thumbnailUri = jImages[0].Value<string>("url");

				song.Type = SongListType.Spotify;
				song.UniqueId = id;
				song.ThumbnailUri = thumbnailUri;
				song.Title = title;
				// Several artists are joined into one string, so "A" and "B" become "A, B".
				song.Artist = string.Join(", ", artists);
				song.Duration = TimeSpan.FromMilliseconds(durationInMilliseconds);
				song.Album = album;
				song.Bitrate = 320;
				song.Token = id;
				song.Path = path;

				return true;
			}
			catch (Exception ex)
			{
				DebugHelper.Report(ex, "Couldn't set song from jTrack: " + jTrack);
			}

			return false;
		}
		public static bool SetSongFromSpotifyEpisode(Song song, JToken jEpisode)
		{
			try
			{
				// In this method, release_date is read after most properties have been assigned,
				// so a bad date leaves the song partly filled. Artist and Album are never set
				// here.
				long durationInMilliseconds = jEpisode.Value<long>("duration_ms");

				var id = jEpisode.Value<string>("id");
				var title = jEpisode.Value<string>("name");
				var path = jEpisode.Value<string>("uri");
				string thumbnailUri = null;

				var jImages = jEpisode.Value<JArray>("images");

				// Only the first image in the array is used as the thumbnail.
				if (jImages.HasValues)
					thumbnailUri = jImages[0].Value<string>("url");

				song.Type = SongListType.Spotify;
				song.UniqueId = id;
				song.ThumbnailUri = thumbnailUri;
				song.Title = title;
				song.Duration = TimeSpan.FromMilliseconds(durationInMilliseconds);
				song.Bitrate = 320;
				song.Token = id;
				song.Path = path;
				song.Date = jEpisode.Value<DateTime>("release_date");

				return true;
			}
			catch (Exception ex)
			{
				DebugHelper.Report(ex, "Couldn't set song from jEpisode: " + jEpisode);
			}

			return false;
		}

		/// <summary>
		/// Builds a SongF directly from the given values. UniqueId and ThumbnailUri are left unset.
		/// </summary>
		public static SongF GetSimulatorSong(string title, string artist, TimeSpan duration, string album, int bitrate, string token, string path, DateTime date, SongListType type)
		{
			return new SongF
			{
				Title = title,
				Artist = artist,
				Duration = duration,
				Album = album,
				Bitrate = bitrate,
				Token = token,
				Path = path,
				Date = date,
				Type = type
			};
		}
	}
}
