/*
 * Handles the main view's playback controls, album art, playlist saving and song filtering. Saving
 * either asks for a name and writes the current songs as a new playlist, or hands off to the
 * playback controller. Songs that can't be reached are fixed through file or folder pickers and a
 * subfolder search for moved files. The field _blockTimeSlider keeps position updates from turning
 * into seeks. The field _hidden defers album art through _albumArtDirty. Search and filter changes
 * go through _searchFilterQueue, guarded by _isProcessingSearch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using PCLExt.FileStorage;
using Plugin.MediaManager.Abstractions.Enums;
using REALShufflePlayer.Forms.Extensions;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Button = Xamarin.Forms.Button;
using Color = Xamarin.Forms.Color;
using Application = Xamarin.Forms.Application;
using Image = Xamarin.Forms.Image;
using Slider = Xamarin.Forms.Slider;
using TextAlignment = Xamarin.Forms.TextAlignment;

namespace REALShufflePlayer.Forms.Views
{
	public partial class MainView
	{
		private async void OnSaveBoxClicked()
		{
			DebugHelper.Track(nameof(OnSaveBoxClicked));
			// When the first entry of Playlists is selected, the user is asked for a name and the
			// songs are written under it. Then "tmp.jrsp" is overwritten with an empty list, and
			// the combo box is reloaded and reselected. Any other selection is saved in place
			// through the playback controller.
			if (Context.SelectedPlaylist == Playlists[0])
			{
				var result = await UserDialogs.Instance.PromptAsync(new PromptConfig
				{
					CancelText = Strings.Cancel,
					InputType = InputType.Url,
					IsCancellable = true,
					Title = Strings.SaveBox_ToolTipService_ToolTip,
					Placeholder = Strings.SaveTextBox_PlaceholderText,
				});
				// A cancelled or dismissed prompt ends here without writing anything.
				if (result == null || !result.Ok) return;
				// An empty name, or one rejected by PlaylistHelper.IsValidPlaylistName, aborts
				// silently with no message.
				if (string.IsNullOrEmpty(result.Text) || !PlaylistHelper.IsValidPlaylistName(result.Text)) return;
				Songs.Name = result.Text;
				await FileSystemHelper.WritePlaylistToAppData(Songs);
				await FileSystemHelper.WritePlaylistToAppData(new SongListF("tmp.jrsp") {UnknownString = Strings.Unknown}); // reset temp playlist
				// This must run before the reselect below, because the lookup searches the
				// reloaded Playlists. If no filename matches, SelectedPlaylist becomes null.
				await RefreshPlaylistComboBox();
				Context.SelectedPlaylist = Playlists.FirstOrDefault(i => i.Filename == Songs.GetMeta().Filename);
			}
			else
			{
				await PlaybackController.Instance.Save();
			}
		}

		/// <summary>
		/// For each file with a ".backup" extension, strips that suffix and renames the file back
		/// only when no file with the stripped name is in the set. Existing originals are left
		/// untouched. A null argument scans the whole app folder. The work runs inside Task.Run.
		/// </summary>
		private async Task RestoreBackups(IEnumerable<IFile> files = null)
		{
			await Task.Run(async delegate
			{
				if (files == null)
				{
					files = await FileSystemHelper.AppFolder.GetFilesAsync();
				}

				// The files are materialized once, so the All check below walks an array instead
				// of re-enumerating the source for every backup.
				IFile[] filesArray = files as IFile[] ?? files.ToArray();

				foreach (IFile fileToCheck in filesArray)
				{
					if (fileToCheck.GetExtension() == ".backup")
					{
						// For example, "songs.jrsp.backup" has 17 characters; removing the last 7
						// leaves "songs.jrsp".
						string originalName = fileToCheck.Name.Remove(fileToCheck.Name.Length - ".backup".Length, ".backup".Length);
						if (filesArray.All(f => f.Name != originalName)) // original file doesn't exist
							fileToCheck.Rename(originalName, NameCollisionOption.ReplaceExisting);
					}
				}
			});
		}

		/// <summary>
		/// Returns true when the song's location was updated, false on cancel, no selection, no
		/// match or any exception (which is reported). A song without a Tree is fixed by picking
		/// the file itself. A song with a Tree first tries ResolveMovedSong, then asks for the
		/// parent folder, retargets the old token and searches again.
		/// </summary>
		internal async Task<bool> ResolveFileAccessError(SongF song)
		{
		
			try
			{
				if (song.Tree == null || song.Tree.Count == 0)
				{
					if (await UserDialogs.Instance.ConfirmAsync(string.Format(Strings.AccesFileErrorMessage, song, song.Path), Strings.Couldn_t_access_file, Strings.Open, Strings.Cancel))
					{
						IFile file = await FileSystemHelper.ShowFilePicker();
						if (file != null)
						{
							string path = file.Path;
							if (!string.IsNullOrEmpty(path))
							{
								// Token, UniqueId and Path all take the picked file's path, so
								// later comparisons by UniqueId see the new location.
								song.Token = path;
								song.UniqueId = file.Path;
								song.Path = file.Path;
								return true;
							}
						}
					}
				}
				else
				{
					if (await ResolveMovedSong(song)) return true;	// if song has moved, restore it from its saved attributes
					string dirPath = song.Path; 
					// Strips each Tree entry plus one separator from the end of the path to reach
					// the folder the Tree is relative to. Example: "/m/a/b.mp3" with Tree
					// ["a","b.mp3"] loses "/b.mp3", then "/a", leaving "/m".
					foreach (string dirName in song.Tree.Reverse())
					{
						dirPath = dirPath.Remove(dirPath.Length - dirName.Length - 1, dirName.Length + 1);
					}
					if (await UserDialogs.Instance.ConfirmAsync(string.Format(Strings.AccessFolderErrorMessage, song, dirPath), Strings.Couldn_t_access_parent_folder, Strings.Open, Strings.Cancel))
					{
						IFolder folder = await FileSystemHelper.ShowFolderPicker();
						if (folder != null)
						{
							string oldToken = song.Token;
							string newToken = folder.Path;
							if (!string.IsNullOrEmpty(newToken))
							{
								// The new folder replaces the old token on every song that uses
								// it, on the playlist's folder token and path, and in the linked
								// folder tokens. One pick thus repoints every song stored under
								// that folder.
								await Task.Run(delegate	// enumerates Songs.Songs
								{
									foreach (Song rangeSong in Songs.Songs)
									{
										if (string.Equals(rangeSong.Token, oldToken))
											rangeSong.Token = newToken;
									}
									if (!string.IsNullOrEmpty(Songs.FolderToken) &&	Songs.FolderToken == oldToken)
									{
										Songs.FolderToken = newToken;
										Songs.FolderPath = folder.Path;
									}
									if (Songs.LinkedData?.FolderTokens != null &&
										Songs.LinkedData.FolderTokens.Contains(oldToken))
									{
										Songs.LinkedData.FolderTokens.Remove(oldToken);
										Songs.LinkedData.FolderTokens.Add(newToken);
									}
								});
								// The search is rerun under the new folder. Only this song's Path
								// and Tree are rewritten here; other songs keep theirs.
								return await ResolveMovedSong(song);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DebugHelper.Report(ex);
			}
			return false;
		}
		/// <summary>
		/// Returns true without changes when the song has no Tree or Token, or when IsSongPresent
		/// reports anything but FileMissing. Otherwise it searches every subfolder of the Token
		/// folder for the last Tree entry's name and uses the first hit. It returns false when
		/// nothing usable is found or an exception occurs.
		/// </summary>
		private async Task<bool> ResolveMovedSong(SongF song)
		{
			try
			{
				bool foldersAvailable = song?.Tree != null && song.Tree.Any() && !string.IsNullOrEmpty(song.Token);
				if (foldersAvailable) foldersAvailable = await song.IsSongPresent() == SongAccess.FileMissing;
				if (foldersAvailable)
				{
					var parentFolder = new PCLExt.FileStorage.Folders.FolderFromPath(song.Token);
					string searchName = song.Tree.Last();
					if (!string.IsNullOrEmpty(searchName))
					{
						List<IFile> files = (await parentFolder.GetFilesAsync(searchName, FolderSearchOption.AllFolders)).ToList();
						if (files.Count > 0) //filter for first result
						{
							IFile foundFile = files[0];
							List<string> normalizedFileTree =
								foundFile.Path.Split(Path.DirectorySeparatorChar).ToList();
							// Example: "/m/x/a/b.mp3" splits into "", "m", "x", "a", "b.mp3". With
							// a parent folder named "x", removing up to and including "x" leaves
							// Tree ["a","b.mp3"]. If "x" never occurs, every segment is removed
							// and the hit is rejected.
							while (normalizedFileTree.Count > 0 &&
							       normalizedFileTree[0] != parentFolder.Name)
								normalizedFileTree.RemoveAt(0); //remove all items up to the selected parent folder
							if (normalizedFileTree.Count > 0)
								normalizedFileTree.RemoveAt(0); //remove also the selected parent folder
							if (normalizedFileTree.Count > 0)
							{
								//minimum one items left
								song.Tree = normalizedFileTree;
								song.UniqueId = foundFile.Path;
								song.Path = foundFile.Path;
								return true;
							}
						}
					}
					return false;
				}

				// Nothing needed resolving, so the caller may treat the song as usable.
				return true;
			}
			catch (Exception ex)
			{
				DebugHelper.Report(ex);
				return false;
			}
		}

		internal void ClearSelection()
		{
			// Only a GridSelectionController is cleared; any other controller type, or a null
			// grid, leaves the selection as is.
			var selectionController = SongsListView?.SelectionController as GridSelectionController;
			selectionController?.ClearSelection();
		}

		private void RefreshSmoothTransition()
		{
			if (Settings == null) return;
			// Smooth transition is off while hot/not mode is active or when the offset is zero or
			// negative. The offset is still passed in both cases.
			bool enabled = !PlaybackController.Instance.IsHotNotModeEnabled() && Settings.SmoothTransitionOffset > 0;
			PlatformService?.SetSmoothTransition(enabled, Settings.SmoothTransitionOffset);
		}

		/// <summary>
		/// Nothing is updated while _hidden is set. A duration over 100 ms, a position before the
		/// end and a current song drive the slider in milliseconds. Any other input resets the
		/// slider and the text to zero.
		/// </summary>
		internal void PlayingChanged(TimeSpan position, TimeSpan duration)
		{
			try
			{
				if (_hidden) return;
				if (duration.TotalMilliseconds > 100 && position < duration && CurrentSong != null)
				{
					Helper.RunUi(() =>
					{
						try
						{
							// The flag is raised around programmatic writes so
							// TimeSlider_OnValueChanged does not treat them as a user seek.
							_blockTimeSlider = true;
							// Maximum is set before Value so a position past the previous maximum
							// is not clamped by the slider.
							TimeSlider.Maximum = duration.TotalMilliseconds;
							TimeSlider.Value = position.TotalMilliseconds;
							_blockTimeSlider = false;
							TimeText.Text = position.FormattedTime() + @" / " + duration.FormattedTime();
						}
						catch (Exception ex)
						{
							DebugHelper.Log("TIMER Exception: " + ex);
						}
					});
				}
				else
				{
					Helper.RunUi(() =>
					{
						try
						{
							_blockTimeSlider = true;
							TimeSlider.Value = TimeSlider.Minimum;
							_blockTimeSlider = false;
							TimeText.Text = @"00:00 / 00:00";
						}
						catch (Exception ex)
						{
							DebugHelper.Log("TIMER Exception: " + ex);
						}
					});
				}
			}
			catch (Exception ex)
			{
				DebugHelper.Log("TIMER Exception: " + ex);
			}
		}

		internal async Task ResetPlaybackViews()
		{
			// Passing null clears the art, hides the art area and closes the full-size overlay if
			// it is open.
			await SetAlbumImage(null);
			_blockTimeSlider = true;
			TimeSlider.Value = TimeSlider.Minimum;
			_blockTimeSlider = false;
			TimeText.Text = @"00:00 / 00:00";
			RefreshLikeBox();
			await RefreshFavoriteBox();
		}


		private async Task RestorePlayPosition(bool autoPlay)
		{
			// When other audio is playing and the setting forbids interrupting it, nothing is
			// restored.
			if(!await CanInterruptMusic())
			{
				DebugHelper.Log("Prevented interrupting music.");
				return;
			}
			// Resumes the stored token at the stored position. If that fails and autoPlay is set,
			// it advances to the next song instead.
			if (!await PlaybackController.Instance.PlaySong(Songs.LastToken, TimeSpan.FromMilliseconds(Songs.LastPosition), false, false, autoPlay))
			{
				if (autoPlay) await PlaybackController.Instance.PlayNext(false, true);
			}
		}

		private async Task<bool> CanInterruptMusic()
		{
			if (!Settings.DoNotInterruptMusic)
				// feature is not enabled
				return true;
			// Only reached when DoNotInterruptMusic is on. Any status other than Playing allows
			// interrupting.
			var status = await CurrentPlayer.GetStatus();
			return status != MediaPlayerStatus.Playing; // playing and don't interrupt -> return false; otherwise return true
		}

		private async void TimeSlider_OnValueChanged(object sender, ValueChangedEventArgs e)
		{
			// Changes of 3000 ms or less never seek. For example, 10000 to 12500 is ignored, while
			// 10000 to 14000 seeks to 14000.
			if (_blockTimeSlider || CurrentSong == null || Math.Abs(e.OldValue - e.NewValue) <= 3000) return;
			DebugHelper.Log($@"TimeSlider: Seek to {e.NewValue}");
			await CurrentPlayer.Seek(TimeSpan.FromMilliseconds(e.NewValue));
		}

		private async void SongsListView_OnItemTapped(object sender, GridTappedEventArgs e)
		{
			DebugHelper.Log("Tapped");

			object rowData = e.RowData;
			// Taps are ignored while editing and on the song already playing, compared by
			// UniqueId.
			if (Context.IsEditing) return;
			if (rowData == null) return;
			var tappedSong = rowData as SongF;
			if ((tappedSong != null && CurrentSong == null) || (CurrentSong != null && tappedSong != null && CurrentSong.UniqueId != tappedSong.UniqueId))
			{
				// If the search leaves exactly one displayed song, that search is cleared before
				// playing so the full list returns.
				if ((await PlaybackController.Instance.GetDisplayedSongs()).Count == 1 &&
				    !string.IsNullOrEmpty(SearchTextBox.Text))
				{
					//got 1 song left (tapped -> play it and kill the search filter)
					SearchTextBox.Text = string.Empty;
					// The handler reads only SearchTextBox.Text and Songs.Filter, so passing null
					// event args is enough to queue the cleared search.
					SearchTextBox_TextChanged(SearchTextBox, null);
				}
				// The rating result is reset to RegularOrBetter before a manual pick starts
				// playing.
				PlaybackController.Instance.RatingResult = LikeFilter.RegularOrBetter;
				await PlaybackController.Instance.PlaySong(tappedSong);
			}
		}





		private async void PreviousBox_OnClicked(object sender, EventArgs e)
		{
			await PlaybackController.Instance.PlayPrevious();
		}

		private async void PlayBox_OnClicked(object sender, EventArgs e)
		{
			await PlaybackController.Instance.PlayPause();
		}

		private async void NextBox_OnClicked(object sender, EventArgs e)
		{
			await PlaybackController.Instance.PlayNext();
		}

		private async void SmartShuffleBox_OnClicked(object sender, EventArgs e)
		{
			if (Settings == null) return;
			DebugHelper.Track(nameof(SmartShuffleBox_OnClicked));
			// The toggle is applied to Settings, the layout is refreshed to show it, and then it
			// is persisted through the controller.
			Settings.SmartShuffle = !Settings.SmartShuffle;
			RefreshLayout();
			await PlaybackController.Instance.Save();
		}

		private async void ShuffleBox_OnClicked(object sender, EventArgs e)
		{
			DebugHelper.Track(nameof(ShuffleBox_OnClicked));
			PlaybackController.Instance.ToggleShuffle();
			RefreshLayout();
			await PlaybackController.Instance.Save();
		}

		/// <summary>
		/// While hidden, only the song is recorded and _albumArtDirty is set for later. The flag is
		/// cleared on every visible call. A null song or compact layout clears the art. With the
		/// overlay open, the art goes to both the inline and overlay views. A song without art
		/// shows "cover.png" inline and closes the overlay.
		/// </summary>
		internal async Task SetAlbumImage(SongF song)
		{
			if (_hidden)
			{
				_albumArtDirty = true;
				_albumArtDirtySong = song;
				return;
			}
			_albumArtDirty = false;
			if (song != null && !IsCompact())
			{
				try
				{
					if (Context.ExtraAlbumArtVisible)
					{
						if (await SetImageSourceToAlbumArt(song, AlbumImageView, ExtraAlbumImageView,
							ExtraAlbumImageViewBackground))
						{
							ShowHideAlbumArt(true);
							RefreshMaxHeights();
						}
						else
						{
							AlbumImageView.Source = "cover.png";
							ShowHideAlbumArt(false);
							RefreshMaxHeights();
							await HideExtraAlbumArt();
						}
					}
					else
					{
						if (await SetImageSourceToAlbumArt(song, AlbumImageView))
						{
							ShowHideAlbumArt(true);
							RefreshMaxHeights();
						}
						else
						{
							AlbumImageView.Source = "cover.png";
							ShowHideAlbumArt(false);
							RefreshMaxHeights();
						}
					}
				}
				catch (Exception ex)
				{
					// On failure the inline image is emptied rather than set to the placeholder,
					// and the overlay is closed.
					DebugHelper.Log(ex);
					AlbumImageView.Source = null;
					ShowHideAlbumArt(false);
					RefreshMaxHeights();
					if (Context.ExtraAlbumArtVisible) await HideExtraAlbumArt();
				}
			}
			else
			{
				if (AlbumImageView != null) AlbumImageView.Source = null;
				ShowHideAlbumArt(false);
				RefreshMaxHeights();
				if (Context != null && Context.ExtraAlbumArtVisible) await HideExtraAlbumArt();
			}
		}


		/// <summary>
		/// Tapping toggles the full-size overlay, which opens only when the view is taller than 90.
		/// Both new images start at opacity 0 with a 90-unit bottom margin. The background is added
		/// first so the foreground image sits above it. They fade in only when art was found;
		/// otherwise they stay attached but invisible until hidden.
		/// </summary>
		private async void OnAlbumArtTapped(object sender, EventArgs e)
		{
			try
			{
				if (Context.ExtraAlbumArtVisible)
				{
					await HideExtraAlbumArt();
				}
				else
				{
					if (Height > 90)
					{
						Context.ExtraAlbumArtVisible = true;
						ExtraAlbumImageView = new CachedImage { Aspect = Aspect.AspectFit};
						ExtraAlbumImageViewBackground = new CachedImage { Aspect = Aspect.Fill };

						await Task.WhenAll(
							ExtraAlbumImageView.FadeTo(0, 0),
							ExtraAlbumImageViewBackground.FadeTo(0, 0));
						ExtraAlbumImageView.VerticalOptions = LayoutOptions.Fill;
						ExtraAlbumImageView.HorizontalOptions = LayoutOptions.Fill;
						ExtraAlbumImageViewBackground.VerticalOptions = LayoutOptions.Fill;
						ExtraAlbumImageViewBackground.HorizontalOptions = LayoutOptions.Fill;

						ExtraAlbumImageView.Margin = new Thickness(0, 0, 0, 90);
						ExtraAlbumImageViewBackground.Margin = new Thickness(0, 0, 0, 90);

						RootLayout.Children.Add(ExtraAlbumImageViewBackground);
						RootLayout.Children.Add(ExtraAlbumImageView);
						if (await SetImageSourceToAlbumArt(CurrentSong, ExtraAlbumImageView,
							ExtraAlbumImageViewBackground))
						{
							await Task.WhenAll(
								ExtraAlbumImageView.FadeTo(1, 150),
								ExtraAlbumImageViewBackground.FadeTo(0.8, 3000));
						}
					}
				}
			}
			catch (Exception ex)
			{
				DebugHelper.Report(ex);
			}
		}

		/// <summary>
		/// The visible flag is cleared before the 150 ms fade, so a second call during the fade
		/// does nothing. Sources are cleared, both views are removed from RootLayout and the
		/// references are dropped. The next open therefore builds new views.
		/// </summary>
		private async Task HideExtraAlbumArt()
		{
			if (Context != null && Context.ExtraAlbumArtVisible)
			{
				Context.ExtraAlbumArtVisible = false;
				if (ExtraAlbumImageView != null && ExtraAlbumImageViewBackground != null)
				{
					await Task.WhenAll(
						ExtraAlbumImageView.FadeTo(0, 150),
						ExtraAlbumImageViewBackground.FadeTo(0, 150));
					ExtraAlbumImageView.Source = null;
					ExtraAlbumImageViewBackground.Source = null;

					RootLayout.Children.Remove(ExtraAlbumImageView);
					RootLayout.Children.Remove(ExtraAlbumImageViewBackground);
				}
				ExtraAlbumImageView = null;
				ExtraAlbumImageViewBackground = null;
			}
		}

		/// <summary>
		/// The art stream is copied into a byte array so the ImageSource factory can hand out a
		/// fresh stream on each request. If no art is found, ThumbnailUri is used. Image and
		/// CachedImage views get the source; null views and other types are skipped. It returns
		/// true only when a source was found.
		/// </summary>
		private async Task<bool> SetImageSourceToAlbumArt(SongF song, params View[] images)
		{
			try
			{
				ImageSource imageSource = null;
				MemoryStream stream = await DependencyService.Get<IAlbumArtHelper>().GetAlbumArt(song);
				if (stream != null)
				{
					stream.Position = 0;
					byte[] byteArray = stream.ToArray();
					stream.Dispose();
					imageSource = ImageSource.FromStream(() => new MemoryStream(byteArray));
				}
				if (imageSource == null && !string.IsNullOrEmpty(song.ThumbnailUri))
				{
					// The string converts implicitly to an ImageSource.
					imageSource = song.ThumbnailUri;
				}
				if (imageSource != null)
				{
					foreach (View v in images)
					{
						if (v == null) continue;
						var image = v as Image;
						if (image != null)
						{
							image.Source = imageSource;
							continue;
						}
						var cImage = v as CachedImage;
						if (cImage != null)
						{
							cImage.Source = imageSource;
						}
					}
					return true;
				}
			}
			catch (Exception ex)
			{
				DebugHelper.Log(ex);
			}
			return false;
		}
		
		private void FilterBox_OnClicked(object sender, EventArgs e)
		{
			DebugHelper.Track(nameof(FilterBox_OnClicked));
			// The controls are synced from the stored filter before the panel toggles, so an
			// opening panel shows the playlist's current filter.
			RefreshFilterViews();
			Context.FiltersOpen = !Context.FiltersOpen;
		}

		private void RefreshFilterViews()
		{
			// Each control is written only when it differs from the stored filter. The enum values
			// are used directly as combo box indexes.
			SongFilter theFilter = Songs?.Filter;
			if (theFilter == null) return;
			if (SearchTextBox.Text != theFilter.SearchString)
			{
				SearchTextBox.Text = theFilter.SearchString ?? string.Empty;
			}
			if (FilterLikedComboBox.SelectedIndex != (int)theFilter.LikeFilter)
			{
				FilterLikedComboBox.SelectedIndex = (int)theFilter.LikeFilter;
			}

			if (FilterNewMusicComboBox.SelectedIndex != (int)theFilter.TimeFilter)
			{
				FilterNewMusicComboBox.SelectedIndex = (int)theFilter.TimeFilter;
			}

			if (FilterDurationComboBox.SelectedIndex != (int)theFilter.DurationFilter)
			{
				FilterDurationComboBox.SelectedIndex = (int)theFilter.DurationFilter;
			}
		}

		private async Task ProcessSearch()
		{
			// Applies the first queued filter to Songs and reapplies the grid filter, layout and
			// selection. The entry is removed only after it has been applied. If Songs is null,
			// the queued filters stay in place.
			while (!_isProcessingSearch && _searchFilterQueue.Count > 0)
			{
				_isProcessingSearch = true;
				if (Songs != null)
				{
					Songs.SetFilter(_searchFilterQueue[0]);
					RefreshFilter();
					_searchFilterQueue.RemoveAt(0);
					RefreshLayout();
					await RefreshSelection();
				}
			}
			_isProcessingSearch = false;
		}

		private void ResetFilterBox_OnClicked(object sender, EventArgs e)
		{
			ResetFilters();
		}

		internal void ResetFilters()
		{
			// Only the controls are reset here; Songs.Filter itself is not changed by this method.
			SearchTextBox.Text = string.Empty;
			FilterLikedComboBox.SelectedIndex = 0;
			FilterNewMusicComboBox.SelectedIndex = 0;
			FilterDurationComboBox.SelectedIndex = 0;
		}

		internal void RefreshFilter()
		{
			try
			{
				// StaticFilter.FilterPredicate is installed only when Songs.IsFiltered();
				// otherwise the filter is removed. RefreshFilter runs in both cases so the grid
				// re-evaluates every row.
				if (SongsListView?.View == null) return;
				if (Songs.IsFiltered())
				{
					SongsListView.View.Filter =
						StaticFilter.FilterPredicate;
					SongsListView.View.RefreshFilter();
				}
				else
				{
					SongsListView.View.Filter = null;
					SongsListView.View.RefreshFilter();
				}
			}
			catch (Exception ex)
			{
				DebugHelper.Report(ex);
			}
		}

		private async void SearchTextBox_OnCompleted(object sender, EventArgs e)
		{
			// Completing a search plays the first displayed song, then clears the search and
			// closes the filter panel. With no matches, nothing changes.
			List<SongF> displayedSongs = await PlaybackController.Instance.GetDisplayedSongs(true, true, false);
			if (displayedSongs.Count > 0)
			{
				await PlaybackController.Instance.PlaySong(displayedSongs[0]);
				SearchTextBox.Text = String.Empty;
				SearchTextBox_TextChanged(SearchTextBox, null);
				Context.FiltersOpen = false;
			}
		}

		private async void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			// The queued filter is a snapshot that combines the current text with the playlist's
			// existing like, time and duration filters.
			_searchFilterQueue.Add(new SongFilter(SearchTextBox.Text, Songs.Filter.LikeFilter, Songs.Filter.TimeFilter, Songs.Filter.DurationFilter));
			await ProcessSearch();
		}
		
		private void SettingsBox_OnClicked(object sender, EventArgs e)
		{
			OnSettingsBoxClicked();
		}

		private void OnSettingsBoxClicked()
		{
			DebugHelper.Track(nameof(OnSettingsBoxClicked));
			Helper.RunUi(delegate
			{
				// The toggle runs through Helper.RunUi because SettingsVisible is a bound UI state
				// on Context.
				if (Context != null) Context.SettingsVisible = !Context.SettingsVisible;
			});
		}

		internal void ResetPlayedSongsButtonClick(object sender, EventArgs e)
		{
			// The played-songs state is reset on the current playlist, and the layout is refreshed
			// to reflect it.
			Songs.ResetPlayedSongs();
			RefreshLayout();
		}

		internal async void HotNotSwitch_OnToggled(object sender, ToggledEventArgs e)
		{
			Switch switcher = (Switch)sender;
			// Switching on is undone immediately and an upgrade dialog is shown instead, so this
			// handler never leaves the switch on.
			if (switcher.IsToggled)
			{
				switcher.IsToggled = false;
				await ShowUpgradeProDialog("");
			}
		}
	}
}
