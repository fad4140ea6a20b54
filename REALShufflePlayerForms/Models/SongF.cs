/*
 * Extends the shared Song for the Forms app with grid-facing display and mapped properties, a
 * selection state, and per-source ways to find and reach the audio. GetFile builds a local path
 * from Token and Tree, and GetUriAndAuthToken uses it on Android. GetUriAndAuthToken turns each
 * SongListType into a playable URI, an optional auth token and a content type. IsSongPresent
 * checks that the song is still reachable; for remote sources it also refreshes the song's
 * metadata, and it turns exceptions into SongAccess results. UpdateSong reads metadata from a
 * local file. OnPropertyChanged sends notifications to the UI thread and passes changes on to the
 * derived properties.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Plugin.Connectivity;
using PCLExt.FileStorage;
using PCLExt.FileStorage.Files;
using Xamarin.Forms;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Models.Api;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Forms.Models
{
    [DataContract]
    [KnownType(typeof(SongListType))]
    [KnownType(typeof(LikeFilter))]
    [JsonObject(MemberSerialization.OptIn)]
    public class SongF : Song, ISelectable, INotifyPropertyChanged
    {
        private Selection _selection;

        public SongF()
        {
        }

        /// <summary>
        /// A null or empty Album shows as the localized Unknown text; DisplayArtist does the same
        /// for Artist.
        /// </summary>
        [JsonIgnore]
        public string DisplayAlbum => string.IsNullOrEmpty(Album)
            ? Strings.Unknown
            : Album;

        [JsonIgnore]
        public string DisplayArtist => string.IsNullOrEmpty(Artist)
            ? Strings.Unknown
            : Artist;

        /// <summary>
        /// Each Mapped property returns the song itself, so a column bound to it gets the whole
        /// object. OnPropertyChanged raises the matching Mapped name when the property behind it
        /// changes.
        /// </summary>
        [JsonIgnore]
        public Song MappedAlbum => this;

        [JsonIgnore]
        public Song MappedArtist => this;

        [JsonIgnore]
        public Song MappedBitrate => this;

        [JsonIgnore]
        public Song MappedDate => this;

        [JsonIgnore]
        public Song MappedDuration => this;

        [JsonIgnore]
        public Song MappedPath => this;

        /// <summary>
        /// Maps the Played flag to one of the two shared PlayedBool instances, so grouping on it
        /// yields at most two groups, which SongComparer orders.
        /// </summary>
        [JsonIgnore]
        public PlayedBool MappedPlayed => Played
            ? PlayedBool.Played
            : PlayedBool.Unplayed;

        [JsonIgnore]
        public Song MappedTitle => this;

        /// <summary>
        /// Selection is kept out of JSON, so it is never persisted.
        /// </summary>
        [JsonIgnore]
        public Selection Selection
        {
            get => _selection;
            set
            {
                if (value == _selection)
                {
                    return;
                }

                _selection = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        ///     Get song file.
        /// </summary>
        /// <returns>the file</returns>
        public Task<IFile> GetFile()
        {
            IFile file;

            // Remote songs, and every song on iOS, have no file path here, so the result is null;
            // on iOS, callers use the library provider instead.
            if (IsRemote || Device.RuntimePlatform == Device.iOS)
            {
                file = null;
            }
            else if (Tree is null || Tree.Count == 0)
            {
                // With no Tree segments, Token is taken as the complete file path.
                file = new FileFromPath(Token);
            }
            else
            {
                // Tree segments are joined with the platform separator and placed under Token; for
                // example, Token "/music" with Tree ["Rock", "a.mp3"] gives "/music/Rock/a.mp3" on
                // Android.
                file = new FileFromPath(
                    System.IO.Path.Combine(Token,
                        string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), Tree)));
            }

            return Task.FromResult(file);
        }

        /// <summary>
        ///     Gets the file and auth header.
        /// </summary>
        /// <returns>the file path and auth header</returns>
        public async Task<ContentUri> GetUriAndAuthToken()
        {
            // The default content type, kept by the iOS and Miscellaneous branches.
            var contentType = "audio/mpeg";
            string filePath;

            switch (Type)
            {
                case SongListType.LocalDevice:
                case SongListType.IpodLibrary:
                case SongListType.AudioBookLibrary:
                    switch (Device.RuntimePlatform)
                    {
                        case Device.Android:
                            var file = await GetFile();
                            filePath = file.Path;
                            // Adds a leading separator when the path lacks one, so "storage/a.mp3"
                            // becomes "/storage/a.mp3".
                            if (!file.Path.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                            {
                                filePath = System.IO.Path.DirectorySeparatorChar + filePath;
                            }

                            // The content type is chosen from the file extension instead of the
                            // default.
                            contentType = FileNameParser.GetContentType(System.IO.Path.GetExtension(filePath));

                            break;
                        case Device.iOS:
                            var fileProvider = DependencyService.Get<ILibraryProvider>();
                            filePath = fileProvider.GetFilePath(this);
                            break;
                        default:
                            // Local library types are only handled on Android and iOS; any other
                            // platform throws.
                            throw new ArgumentOutOfRangeException();
                    }

                    // Local files are returned with no auth token.
                    return new ContentUri(filePath, null, contentType);

                case SongListType.OneDrive:
                    // Login must finish before the item lookup, which uses Token and the drive id.
                    await OneDriveService.Login();
                    var item = await OneDriveService.GetItemById(Token, GetDriveIdWithFallback(), true);
                    // The download URL comes from the item's additional data under the
                    // "@microsoft.graph.downloadUrl" key and is read as a JSON string element.
                    var url = (System.Text.Json.JsonElement)item.AdditionalData["@microsoft.graph.downloadUrl"];

                    // As a side effect, ThumbnailUri takes the large URL of the first thumbnail
                    // when one exists.
                    if (item.Thumbnails != null && item.Thumbnails.Count > 0)
                    {
                        if (item.Thumbnails[0].Large?.Url != null)
                        {
                            ThumbnailUri = item.Thumbnails[0].Large.Url;
                        }
                    }

                    contentType = "audio/mpeg";
                    return new ContentUri(url.GetString(), null, contentType);

                case SongListType.GoogleDrive:
                    var gToken = await GoogleDriveService.Login();

                    var gItem = await GoogleDriveService.GetFileById(Token);

                    contentType = "audio/mpeg";

                    // Google Drive is the only source here that returns an access token with the
                    // link.
                    return new ContentUri(gItem.DownloadLink, gToken.AccessToken, contentType);

                case SongListType.YouTube:
                    // YouTube supplies both the audio URI and its own content type.
                    var audio = await YouTubeService.GetAudioUri(UniqueId);
                    return new ContentUri(audio.Uri, null, audio.ContentType);

                case SongListType.Miscellaneous:
                    // Miscellaneous songs play straight from Path as "audio/mpeg".
                    return new ContentUri(Path, null, contentType);
            }

            // Source types that no case lists end here and throw.
            throw new ArgumentOutOfRangeException();
        }

        public async Task<SongAccess> IsSongPresent(object cachedMediaItemsObject = null)
        {
            try
            {
                switch (Type)
                {
                    case SongListType.LocalDevice:
                    case SongListType.IpodLibrary:
                    case SongListType.AudioBookLibrary:
                        // On iOS the library provider makes the check, and any cached media items
                        // are passed through to it.
                        if (Device.RuntimePlatform == Device.iOS) // Check for iOS library
                        {
                            return await DependencyService.Get<ILibraryProvider>().IsSongPresent(this,
                                cachedMediaItemsObject);
                        }

                        // On other platforms the check is whether the file built by GetFile
                        // exists.
                        var fileExists = (await GetFile()).Exists;

                        return fileExists
                            ? SongAccess.Present
                            : SongAccess.NotPresent;

                    case SongListType.OneDrive:
                        await OneDriveService.Login();
                        // This check looks up the item by Path, while GetUriAndAuthToken looks it
                        // up by Token.
                        var result = await OneDriveService.GetItemByPath(Path, GetDriveIdWithFallback());

                        // Present only when the item has audio data and the song was updated from
                        // it; otherwise NotFound.
                        return result.Audio != null
                            ? SongHelper.SetSongFromOneDrive(result, this)
                                ? SongAccess.Present
                                : SongAccess.NotFound
                            : SongAccess.NotFound;

                    case SongListType.GoogleDrive:
                        await GoogleDriveService.Login();

                        var gResult = await GoogleDriveService.GetFileById(Token);

                        return gResult?.DownloadLink != null
                            ? SongHelper.SetSongFromGoogle(gResult, this)
                                ? SongAccess.Present
                                : SongAccess.NotFound
                            : SongAccess.NotFound;

                    case SongListType.YouTube:
                        var video = await YouTubeService.GetSingleVideo(UniqueId);
                        if (video != null)
                        {
                            var audio = await YouTubeService.GetAudioUri(UniqueId);
                            // The bitrate of the resolved audio stream is copied onto the video
                            // before the song is updated from it.
                            video.Bitrate = audio.Bitrate;
                            return SongHelper.SetSongFromYouTube(video, this)
                                ? SongAccess.Present
                                : SongAccess.NotFound;
                        }

                        return SongAccess.NotFound;

                    case SongListType.Miscellaneous:
                        // Miscellaneous songs are reported present without any check.
                        return SongAccess.Present;

                    default:
                        // This throw is caught below and becomes NotFound, because Miscellaneous
                        // is not one of the local types.
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception e)
            {
                DebugHelper.Log(e);
                // Only remote songs can give NotFoundIOError: either a web or HTTP request
                // exception, the listed HResult, or a lost connection.
                if (IsRemote)
                {
                    if (
                        e is System.Net.WebException
                        || e.HResult == -2147012889
                        || e is System.Net.Http.HttpRequestException
                        || !CrossConnectivity.Current.IsConnected
                    )
                    {
                        return SongAccess.NotFoundIOError;
                    }
                }

                // Any other failure gives NotPresent for the local types and NotFound for the
                // rest.
                return Type == SongListType.IpodLibrary
                       || Type == SongListType.LocalDevice
                       || Type == SongListType.AudioBookLibrary
                    ? SongAccess.NotPresent
                    : SongAccess.NotFound;
            }
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // While changes are prevented, neither the notification nor the dependent names below
            // are raised.
            if (PropertyChangesPrevented)
            {
                return;
            }

            // The base notification is sent to the UI thread first.
            Helper.RunUi(() => base.OnPropertyChanged(propertyName));

            // Each cascaded name goes back through this method, and because none of those names
            // matches a case, the recursion stops after one level.
            switch (propertyName)
            {
                case "Title":
                    OnPropertyChanged("MappedTitle");
                    break;
                case "Artist":
                    OnPropertyChanged("DisplayArtist");
                    OnPropertyChanged("MappedArtist");
                    break;
                case "Album":
                    OnPropertyChanged("DisplayAlbum");
                    OnPropertyChanged("MappedAlbum");
                    break;
                case "Bitrate":
                    OnPropertyChanged("MappedBitrate");
                    break;
                case "Played":
                    OnPropertyChanged("MappedPlayed");
                    break;
            }
        }

        /// <summary>
        ///     Update the song.
        /// </summary>
        /// <param name="file">the file</param>
        /// <returns>true if successful; false if unknown file type</returns>
        public async Task<bool> UpdateSong(IFile file)
        {
            // A null file, or any iOS device, returns false without reading anything.
            if (file is null || Device.RuntimePlatform == Device.iOS)
            {
                return false;
            }

            // The actual metadata read is left to the platform's SongHelper dependency, which
            // updates this song in place.
            return await Dependencies.SongHelper.SetSongFromFile(file, this);
        }

    }
}
