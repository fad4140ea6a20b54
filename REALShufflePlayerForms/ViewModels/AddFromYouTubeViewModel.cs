/*
 * This view model drives a tree dialog for choosing YouTube videos, channels and playlists to add
 * to the player. In search mode, Search first tries to read the term as a direct video, channel or
 * playlist id, and falls back to free-text searches. It stores the hits in _currentSearchResult
 * and rebuilds the root folders, whose children are then drawn from that cache on demand. In
 * library mode, channel and playlist children come from the signed-in account instead. On confirm,
 * Done splits the checked items into videos and containers, adds each container through MainView,
 * and turns the videos into songs for the chosen playlist. Confirming completes
 * TaskCompletionSource with true; cancelling completes it with false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Views;
using REALShufflePlayer.Shared;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using REALShufflePlayer.Shared.Models.Api;
using REALShufflePlayer.Shared.Services;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.ViewModels
{
	public class AddFromYouTubeViewModel : BaseStorageTreeViewModel<string, YouTubeContent>, IWaitableViewModel<bool>
	{
		/// <summary>
		/// These ids are the Container keys of the root folders, and GetOnDemandChildren switches
		/// on them to decide where a folder's children come from.
		/// </summary>
		private const string ChannelsId = "channels";
		private const string PlaylistsId = "playlists";
		private const string VideosId = "videos";

		/// <summary>
		/// The order matters: IsSearchMode treats index 0 as search, so the search entry must stay
		/// first.
		/// </summary>
		public List<string> AddModes { get; set; } = new List<string>
		{
			Strings.SearchWithSymbol, Strings.YourLibrary,
		};

		public AddFromYouTubeViewModel()
		{
		}

		/// <summary>
		/// NewPlaylistMeta is added first so it heads the list, and incoming playlists are
		/// de-duplicated by GetIdWithFallback. For example, two entries sharing an id keep only the
		/// first. GrantAccess then loads the initial roots.
		/// </summary>
		public AddFromYouTubeViewModel(MainView mainView,
			IList<SongListMeta> addablePlaylists, SongListMeta selectedPlaylist)
		{
			_mainView = mainView;

			SearchCommand = new Command(Search);

			AddPlaylists.Add(NewPlaylistMeta);
			SelectedAddPlaylist = selectedPlaylist;

			foreach (SongListMeta playlist in addablePlaylists)
			{
				if (AddPlaylists.All(p => p.GetIdWithFallback() != playlist.GetIdWithFallback()))
				{
					AddPlaylists.Add(playlist);
				}
			}

			GrantAccess();
		}

		public string Title => string.Format(Strings.AddFrom_, "YouTube");

		public bool IsSearchMode => SelectedModeIndex == 0;

		private MainView _mainView;


		private ICommand _searchCommand;

		private string _searchTerm;

		private List<string> _searchSuggestions;
		private string _selectedSuggestion;
		private int _selectedModeIndex;

		/// <summary>
		/// Leaving search mode clears StorageAccessGranted, so on-demand loading stays blocked
		/// until GrantAccess sets it again. The roots are rebuilt and the checked items are cleared
		/// on every mode change.
		/// </summary>
		public int SelectedModeIndex
		{
			get => _selectedModeIndex;
			set
			{
				if (Equals(value, _selectedModeIndex))
				{
					return;
				}

				_selectedModeIndex = value;
				if (!IsSearchMode)
				{
					StorageAccessGranted = false;
				}
				ResetRootFolders();
				OnPropertyChanged();
				OnPropertyChanged(nameof(IsSearchMode));
				GrantAccess();
			}
		}

		public ICommand SearchCommand
		{
			get => _searchCommand;
			set
			{
				if (Equals(value, _searchCommand))
				{
					return;
				}

				_searchCommand = value;
				OnPropertyChanged();
			}
		}

		public string SearchTerm
		{
			get => _searchTerm;
			set
			{
				if (value == _searchTerm)
				{
					return;
				}

				_searchTerm = value;
				OnSearchTermChanged();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Selecting a different suggestion starts a search at once.
		/// </summary>
		public string SelectedSuggestion
		{
			get => _selectedSuggestion;
			set
			{
				if (value == _selectedSuggestion)
				{
					return;
				}

				_selectedSuggestion = value;
				OnPropertyChanged();
				Search();
			}
		}

		/// <summary>
		/// An empty term produces an empty list rather than null. A failed lookup is only logged
		/// and also leaves the list empty.
		/// </summary>
		private async void OnSearchTermChanged()
		{
			var suggestions = new List<string>();

			string currentTerm = SearchTerm;

			if (!string.IsNullOrEmpty(currentTerm))
			{
				try
				{
					var termSuggestions = await YouTubeService.GetAutoCompleteSuggestions(currentTerm);
					suggestions.AddRange(termSuggestions);
				}
				catch (Exception e)
				{
					DebugHelper.Log(e);
				}
				
			}

			SearchSuggestions = suggestions;
		}

		public List<string> SearchSuggestions
		{
			get => _searchSuggestions;
			set
			{
				if (Equals(value, _searchSuggestions))
				{
					return;
				}

				_searchSuggestions = value;
				OnPropertyChanged();
			}
		}

		public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

		public void Cancelled()
		{
			Cancel();
		}

		/// <summary>
		/// Done also calls this when a service call fails. Once the result has already been set,
		/// TrySetResult(false) has no effect.
		/// </summary>
		protected override void Cancel()
		{
			TaskCompletionSource.TrySetResult(false);
			_mainView = null;
		}

		/// <summary>
		/// A folder loads children only if it is a container, and only while in search mode or
		/// after library access has been granted.
		/// </summary>
		protected override bool CanExecuteOnDemandLoading(TreeViewItem<string, YouTubeContent> treeViewItem)
		{
			return treeViewItem.IsContainer && (IsSearchMode || StorageAccessGranted);
		}

		/// <summary>
		/// The view is captured locally because _mainView is cleared at once. The result is set to
		/// true before any adding happens, so an awaiting caller resumes while content is still
		/// being added.
		/// </summary>
		protected override async void Done()
		{
			MainView view = _mainView;
			_mainView = null;

			TaskCompletionSource.TrySetResult(true);

			var selectedYouTubeContent = new List<YouTubeContent>();
			var selectedYouTubeVideos = new List<YouTubeContent>();

			foreach (object checkedItem in CheckedItems)
			{
				if (checkedItem is TreeViewItem<string, YouTubeContent> treeViewItem &&
				    treeViewItem.IsItem)
				{
					// A checked item counts as a video if it carries VideoInfo, as direct-link
					// results do, or if its type is a video. Every other item is treated as a
					// container.
					if (treeViewItem.Item.VideoInfo != null || treeViewItem.Item.Type == "youtube#video")
					{
						selectedYouTubeVideos.Add(treeViewItem.Item);
					}
					else
					{
						selectedYouTubeContent.Add(treeViewItem.Item);
					}
				}
			}

			SongListF lastSongList = null;
			SongListMeta selectedPlayList = SelectedAddPlaylist;
			bool createdNewPlaylist = false;

			foreach (var content in selectedYouTubeContent)
			{
				// A channel without an uploads playlist id is fetched in full first. If that fetch
				// fails, the remaining content and all videos are skipped.
				if (content.Type == "youtube#channel" && string.IsNullOrEmpty(content.UploadsPlaylistId))
				{
					try
					{
						var fullChannel = await YouTubeService.GetChannelInfoFromChannelId(content.Id);
						lastSongList = await view.AddSingleYouTubeContent(fullChannel);
					}
					catch (Exception e)
					{
						DebugHelper.Report(e);
						Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
						Cancel();
						return;
					}
				}
				else
				{
					lastSongList = await view.AddSingleYouTubeContent(content);
				}

				// Each added container is treated as a new playlist, so the combo box gets
				// refreshed afterwards.
				createdNewPlaylist = true;
			}

			if (selectedYouTubeVideos.Count > 0)
			{

				// A new playlist is created only when the new-playlist entry is the selected
				// target.
				if (selectedPlayList.Id == NewPlaylistMeta.Id)
				{
					// create new list
					var newPlaylist = await view.CreateNewNormalPlaylist();
					createdNewPlaylist = true;
					selectedPlayList = newPlaylist.GetMeta();
				}
				

				// Autoplay happens only when exactly one video and no containers were chosen.
				bool autoPlaySingleTrack = selectedYouTubeVideos.Count == 1 && selectedYouTubeContent.Count == 0;


				var selectedSongs = new List<SongF>();
				var selectedVideoInfos = new List<YouTubeVideoInfo>();

				
				var contentIdsToGetInfoFor = new List<string>();

				// Videos that already have VideoInfo reuse it. The rest are collected so their
				// info can be fetched in a single batch call.
				foreach (var selectedYouTubeVideo in selectedYouTubeVideos)
				{
					if (selectedYouTubeVideo.VideoInfo != null)
					{
						selectedVideoInfos.Add(selectedYouTubeVideo.VideoInfo);
					}
					else
					{
						contentIdsToGetInfoFor.Add(selectedYouTubeVideo.Id);
					}
				}

				if (contentIdsToGetInfoFor.Any())
				{
					try
					{
						var videoInfos = await YouTubeService.GetYoutubeVideoInfos(contentIdsToGetInfoFor);
						selectedVideoInfos.AddRange(videoInfos);
					}
					catch (Exception e)
					{
						DebugHelper.Report(e);
						Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
						Cancel();
						return;
					}
				}

				foreach (var videoInfo in selectedVideoInfos)
				{
					var songF = new SongF();
					// The song is filled inside the PreventPropertyUpdates scope, which ends when
					// the using block disposes it.
					using (songF.PreventPropertyUpdates())
					{
						SongHelper.SetSongFromYouTube(videoInfo, songF);
					}

					selectedSongs.Add(songF);
				}

				await view.AddSongsToPlaylist(selectedSongs, selectedPlayList, autoPlaySingleTrack);
			}

			if (createdNewPlaylist)
			{
				await view.RefreshPlaylistComboBox();
			}

			// For example, one checked playlist and no videos switches to the list returned for
			// it. Videos only, as in the next block, switch to the target playlist. Mixed
			// selections leave the current playlist unchanged.
			if (selectedYouTubeContent.Count == 1 && selectedYouTubeVideos.Count == 0) // only a single playlist/channel/whatever
			{
				view.SetCurrentPlaylist(lastSongList);
			}

			if (selectedYouTubeContent.Count == 0 && selectedYouTubeVideos.Count > 0) // only videos
			{
				view.SetCurrentPlaylist(selectedPlayList);
			}
		}

		/// <summary>
		/// The videos folder has children only in search mode. Channels and playlists come from the
		/// search cache or from the account. A service error shows a toast and returns whatever had
		/// been collected so far.
		/// </summary>
		protected override async Task<IList<TreeViewItem<string, YouTubeContent>>> GetOnDemandChildren(
			TreeViewItem<string, YouTubeContent> treeViewItem)
		{
			IList<TreeViewItem<string, YouTubeContent>> displayFolders =
				new List<TreeViewItem<string, YouTubeContent>>();

			switch (treeViewItem.Container)
			{
				case VideosId:
					if (IsSearchMode)
					{
						foreach (YouTubeContent ytc in _currentSearchResult
						                               .Where(sc => sc.Type == "youtube#video").ToList())
						{
							displayFolders.Add(new TreeViewItem<string, YouTubeContent>(ytc,
								ytc.Title, ytc.Owner, ytc.ThumbnailUri, ytc.ThumbnailUri));
						}
					}

					break;
				
				case ChannelsId:
					try
					{
						var contents = IsSearchMode
							? _currentSearchResult.Where(sc => sc.Type == "youtube#channel").ToList()
							: await YouTubeService.GetMyChannels();

						foreach (YouTubeContent ytc in contents)
						{
							displayFolders.Add(new TreeViewItem<string, YouTubeContent>(
								ytc, ytc.Title, ytc.Owner, ytc.ThumbnailUri, ytc.ThumbnailUri));
						}
					}
					catch (Exception e)
					{
						DebugHelper.Report(e);
						Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
					}

					break;

				case PlaylistsId:
					try
					{
						var contents = IsSearchMode
							? _currentSearchResult.Where(sc => sc.Type == "youtube#playlist").ToList()
							: await YouTubeService.GetMyPlaylists();

						foreach (YouTubeContent ytc in contents)
						{
							displayFolders.Add(new TreeViewItem<string, YouTubeContent>(
								ytc, ytc.Title, ytc.Owner, ytc.ThumbnailUri, ytc.ThumbnailUri));
						}
					}
					catch (Exception e)
					{
						DebugHelper.Report(e);
						Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
					}

					break;
			}

			return displayFolders;
		}

		/// <summary>
		/// The videos root exists only in search mode, so library mode shows just channels and
		/// playlists.
		/// </summary>
		protected override Task<ObservableCollection<TreeViewItem<string, YouTubeContent>>>
			GetRootFolders()
		{
			var rootFolders = new ObservableCollection<TreeViewItem<string, YouTubeContent>>();
			if (IsSearchMode)
			{
				rootFolders.Add(new TreeViewItem<string, YouTubeContent>(VideosId, Strings.Videos,
					null, "youtube.png", "youtubewhite.png", false));
			}

			rootFolders.Add(new TreeViewItem<string, YouTubeContent>(ChannelsId, Strings.Channels,
				null, "artistblack.png", "artist.png", false));
			rootFolders.Add(new TreeViewItem<string, YouTubeContent>(PlaylistsId, Strings.Playlists,
				null, "playlist.png", "playlistwhite.png", false));

			return Task.FromResult(rootFolders);
		}

		/// <summary>
		/// Search mode counts as granted even without a token. IsLoaded is set whether the login
		/// succeeds or fails.
		/// </summary>
		protected override async void GrantAccess()
		{
			try
			{
				var token = await YouTubeService.Login(!IsSearchMode);
				StorageAccessGranted = token != null || IsSearchMode;

				RootFolders = await GetRootFolders();
			}
			catch (Exception e)
			{
				DebugHelper.Report(e);
				StorageAccessGranted = false;
			}

			IsLoaded = true;
		}

		/// <summary>
		/// RootFolders is nulled first so the bound tree drops the old items. Callers do not await
		/// this async void reset.
		/// </summary>
		private async void ResetRootFolders()
		{
			RootFolders = null;
			CheckedItems.Clear();
			RootFolders = await GetRootFolders();
		}

		/// <summary>
		/// Each direct lookup has its own try block, so one failure does not stop the others. The
		/// three free-text searches run only when no direct lookup produced a result. For example,
		/// a term that TryGetVideoId resolves yields one video, and the free-text searches are
		/// skipped.
		/// </summary>
		private async void Search()
		{
			if (string.IsNullOrEmpty(SearchTerm))
			{
				return;
			}

			var searchResult = new List<YouTubeContent>();

			var videoId = YouTubeService.TryGetVideoId(SearchTerm);
			var channelId = YouTubeService.TryGetChannelId(SearchTerm);
			var playlistId = YouTubeService.TryGetPlaylistId(SearchTerm);

			try
			{
				if (!string.IsNullOrEmpty(videoId))
				{
					var video = await YouTubeService.GetSingleVideo(videoId);
					var newContent = new YouTubeContent
					{
						Type = "youtube#video",
						Id = video.Id,
						Title = video.Title,
						VideoInfo = video,
						Owner = video.Owner,
						ThumbnailUri = video.ThumbnailUri,
					};
					searchResult.Add(newContent);
				}
			}
			catch (Exception e)
			{
				DebugHelper.Report(e);
				Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
			}

			try
			{
				if (!string.IsNullOrEmpty(channelId))
				{
					var channel = await YouTubeService.GetChannelInfoFromChannelId(channelId);
					searchResult.Add(channel);
				}
			}
			catch (Exception e)
			{
				DebugHelper.Report(e);
				Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
			}

			try
			{
				if (!string.IsNullOrEmpty(playlistId))
				{
					var playlist = await YouTubeService.GetPlaylistInfoFromId(playlistId);
					searchResult.Add(playlist);
				}
			}
			catch (Exception e)
			{
				DebugHelper.Report(e);
				Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
			}

			if (searchResult.Count == 0)
			{
				try
				{
					var videosSearchResult = await YouTubeService.SearchForVideos(SearchTerm);
					var channelsSearchResult = await YouTubeService.SearchForChannels(SearchTerm);
					var playlistSearchResult = await YouTubeService.SearchForPlaylists(SearchTerm);

					searchResult.AddRange(videosSearchResult);
					searchResult.AddRange(channelsSearchResult);
					searchResult.AddRange(playlistSearchResult);
				}
				catch (Exception e)
				{
					DebugHelper.Report(e);
					Helper.ShowToast(string.Format(Strings.ErrorUsingService, "YouTube", e.Message));
				}
			}

			// The cache is replaced even when every lookup failed, which clears the previous
			// results before the tree is rebuilt.
			_currentSearchResult.Clear();
			_currentSearchResult.AddRange(searchResult);
			ResetRootFolders();
		}

		/// <summary>
		/// This list holds the latest search hits. GetOnDemandChildren filters it by type when
		/// filling the search-mode folders.
		/// </summary>
		private readonly List<YouTubeContent> _currentSearchResult = new List<YouTubeContent>();
	}
}
