/*
 * Plays tracks on a Fling receiver through IRemoteMediaPlayer, behind the same hybrid-player
 * contract as the Cast player. Each command blocks on the device future with Get() inside a pool
 * task, and failures are logged instead of thrown. Progress arrives through OnStatusChange, which
 * does several jobs: it records position, fetches duration on demand, applies a start position
 * once media is ready, and forwards progress, status, finish and error. StatusChange pushes each
 * distinct status to the session manager and callback. InitializePlayer registers the listener
 * once; Stop removes it and clears _initialized, so a later InitializePlayer registers again.
 */
using Com.Amazon.Whisperplay.Fling.Media.Service;
using Com.Amazon.Whisperplay.Fling.Media.Controller;
using Android.Media.Session;
using Plugin.MediaManager.Abstractions.Enums;
using REALShufflePlayer.Forms.Droid.Services;
using System;
using System.Threading.Tasks;
using HybridPlayerType = REALShufflePlayer.Forms.Models.HybridPlayerType;
using MediaPlayerStatus = Plugin.MediaManager.Abstractions.Enums.MediaPlayerStatus;
using FlingStatus = Com.Amazon.Whisperplay.Fling.Media.Service.MediaPlayerStatus;
using Plugin.MediaManager.Abstractions;
using REALShufflePlayer.Forms.Interfaces;
using System.Timers;
using REALShufflePlayer.Shared.Helpers;
using Newtonsoft.Json;
using System.Collections.Generic;
using PCLExt.FileStorage;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
	[System.ComponentModel.Localizable(false)]
	public class HybridFlingPlayer : Java.Lang.Object, IHybridPlayerPlayerDroid, ICustomMediaPlayerStatusListener
	{
		public HybridFlingPlayer(IRemoteMediaPlayer player)
		{
			FlingPlayer = player;
		}

		/// <summary>
		/// Reports the whole track as buffered once Duration is known.
		/// </summary>
		public TimeSpan Buffered => Duration;
		public TimeSpan Duration { get; private set; } = TimeSpan.Zero;
		public IRemoteMediaPlayer FlingPlayer { get; set; }
		public TimeSpan Position { get; private set; } = TimeSpan.Zero;
		public HybridPlayerService Service { get; set; }
		public HybridPlayerType Type => HybridPlayerType.Fling;

		/// <summary>
		/// The last status passed through StatusChange; starting at Stopped means an initial
		/// Stopped is not re-announced.
		/// </summary>
		private MediaPlayerStatus _currentStatus = MediaPlayerStatus.Stopped;
		/// <summary>
		/// Ensures only one finished notification per loaded source; SetMediaPlayerDataSource
		/// clears it.
		/// </summary>
		private bool _finishOnce;
		private bool _initialized;
		private bool _seeking;
		/// <summary>
		/// Prevents a second duration fetch while one is still running.
		/// </summary>
		private bool _settingDuration;
		/// <summary>
		/// The start position requested by SetMediaPlayerDataSource; zero means no pending seek, so
		/// a start at exactly zero never seeks.
		/// </summary>
		private TimeSpan _switchToPosition = TimeSpan.Zero;
		/// <summary>
		/// Set once an update lands within 3 seconds of the end; a Finished status is only reported
		/// after that.
		/// </summary>
		private bool _waitForFinished;

		public MediaPlayerStatus GetPlaybackStatus() => _currentStatus;

		/// <summary>
		/// Registers for status updates and asks for position updates every 1000 ms, only if not
		/// already done. On failure, Stopped is reported and _initialized stays false, so the next
		/// call retries.
		/// </summary>
		public Task InitializePlayer(HybridPlayerService service)
		{
			return Task.Run(() =>
			{
				try
				{
					if (!_initialized)
					{
						Console.WriteLine("FLINGPLAYER: AddStatusListener");
						FlingPlayer.AddStatusListener(this).Get();
						Console.WriteLine("FLINGPLAYER: SetPositionUpdateInterval");
						FlingPlayer.SetPositionUpdateInterval(1000).Get();
						_initialized = true;
					}
				}
				catch (Exception ex)
				{
					StatusChange(MediaPlayerStatus.Stopped);
					_initialized = false;

					Console.WriteLine(ex);
				}
			});
		}

		/// <summary>
		/// p1 is the position in milliseconds. The duration is fetched while Duration is under 500
		/// ms, no fetch is running, and the state is paused, playing or ready. A failed fetch
		/// leaves it zero, so the next status retries.
		/// </summary>
		public async void OnStatusChange(FlingStatus p0, long p1)
		{
			Console.WriteLine($"FLINGPLAYER: Status changed to {p0.State} at {p1}");

			Position = TimeSpan.FromMilliseconds(p1);

			if (!_settingDuration && Duration.TotalMilliseconds < 500)
			{
				if (p0.State == FlingStatus.MediaState.Paused || p0.State == FlingStatus.MediaState.Playing || p0.State == FlingStatus.MediaState.ReadyToPlay)
				{
					_settingDuration = true;

					Duration = await Task.Run(() =>
					{
						try
						{
							Console.WriteLine("FLINGPLAYER: DurationS");
							return TimeSpan.FromMilliseconds((double)FlingPlayer.Duration.Get());
						}
						catch (Exception ex)
						{
							Console.WriteLine("FLING GetDuration failed: " + ex);

							return TimeSpan.Zero;
						}
						finally
						{
							_settingDuration = false;
						}
					});
				}
			}

			// A pending start position is applied on the first ready-like status, and is then
			// cleared even if Seek returned false.
			if (!_seeking && _switchToPosition != TimeSpan.Zero)
			{
				if (p0.State == FlingStatus.MediaState.Paused || p0.State == FlingStatus.MediaState.Playing || p0.State == FlingStatus.MediaState.ReadyToPlay)
				{
					_seeking = true;

					Console.WriteLine("FLINGPLAYER: Seeking from StatusChanged");
					await Seek(_switchToPosition);
					_switchToPosition = TimeSpan.Zero;

					_seeking = false;
				}
			}

			Service?.OnPlayingChanged(new Plugin.MediaManager.Abstractions.EventArguments.PlayingChangedEventArgs(0, Position, Duration));
			HybridPlayerService.Callback?.PlayingChanged(Position, Duration);

			var status = ConvertStatus(p0);

			StatusChange(status);

			// _waitForFinished is tested before this call updates it, so it must come from an
			// earlier update. With Duration 180000 ms and position 178500 ms, 1500 is below 3000
			// and arms it. While Duration is still zero, the remainder is zero or negative, which
			// also arms it.
			if (p0.State == FlingStatus.MediaState.Finished && _waitForFinished && !_finishOnce)
			{
				_finishOnce = true;
				Console.WriteLine("FLINGPLAYER: FinishedMedia");
				Service?.OnMediaFinished(new Plugin.MediaManager.Abstractions.EventArguments.MediaFinishedEventArgs(Service.CurrentFile, false));
				HybridPlayerService.Callback?.MediaFinished(Service?.CurrentFile, false);
			}

			if (p0.State == FlingStatus.MediaState.Error)
			{
				Console.WriteLine("FLINGPLAYER: MediaError");
				Service?.OnMediaFailed(new Plugin.MediaManager.Abstractions.EventArguments.MediaFailedEventArgs("Fling media error", new Exception("Fling media error")));
				HybridPlayerService.Callback?.MediaFailed("Fling media error", new Exception("Fling media error"));
			}

			var timeTillEnd = Duration.Subtract(Position);
			if (timeTillEnd.TotalMilliseconds < 3000)
			{
				_waitForFinished = true;
			}
		}

		/// <summary>
		/// The short-circuit OR gives the same result as in the Cast player; a null Service throws
		/// inside the try and is only logged.
		/// </summary>
		public Task Pause(bool manual = false)
		{
			return Task.Run(() =>
			{
				try
				{
					Console.WriteLine("FLINGPLAYER: Pause");
					FlingPlayer.Pause().Get();
					StatusChange(MediaPlayerStatus.Paused);
					Service.ManuallyPaused = !Service.TransientPaused || manual;
				}
				catch (Exception ex)
				{
					Console.WriteLine("FLING Pause failed: " + ex);
				}
			});
		}

		/// <summary>
		/// Only autoPlay is consulted; false does nothing, and a start position is applied through
		/// SetMediaPlayerDataSource instead.
		/// </summary>
		public async Task Play(bool autoPlay, TimeSpan position, IMediaFile mediaFile = null)
		{
			if (autoPlay)
			{
				await Task.Run(() =>
				{
					try
					{
						Console.WriteLine("FLINGPLAYER: Play");
						FlingPlayer.Play().Get();
						StatusChange(MediaPlayerStatus.Playing);
					}
					catch (Exception ex)
					{
						Console.WriteLine("FLING Play failed: " + ex);
					}
				});
			}
		}

		/// <summary>
		/// Seeks in absolute mode to the truncated millisecond value; false means the device call
		/// threw.
		/// </summary>
		public Task<bool> Seek(TimeSpan position)
		{
			return Task.Run(() =>
			{
				try
				{
					Console.WriteLine("FLINGPLAYER: Seek");
					FlingPlayer.Seek(CustomMediaPlayerPlayerSeekMode.Absolute, (long)position.TotalMilliseconds).Get();
					return true;
				}
				catch (Exception ex)
				{
					Console.WriteLine("FLING Seek failed: " + ex);
					return false;
				}
			});
		}

		public Task<bool> SetMediaPlayerDataSource(bool autoPlay, bool smooth, TimeSpan position)
		{
			return Task.Run(async () =>
			{
				try
				{
					// The start position is armed and the finish flags cleared before the source
					// is sent, so status events for the new track see fresh state.
					_switchToPosition = position;
					_waitForFinished = false;
					_finishOnce = false;

					string url;
					string coverUrl = null;
					if (Service.CurrentFile.Availability != ResourceAvailability.Remote)
					{
						var isEmbeddedPicture = Service.CurrentFile.Metadata.AlbumArt != null && !Service.CurrentFile.Metadata.HasPlaceholderArt;

						(url, coverUrl) = await LocalAudioFileServer.ServeAudioFile(Service.CurrentFile.Url, isEmbeddedPicture);
					}
					else
					{
						url = Service.CurrentFile.Url;
						coverUrl = Service.CurrentFile.Metadata.AlbumArtUri;
					}

					if (string.IsNullOrEmpty(coverUrl))
					{
						coverUrl = "https://media-host.example/images/cover.jpg";
					}

					// The receiver gets a JSON object of string values; the description is built
					// as "Artist - Title".
					var customData = JsonConvert.SerializeObject(new Dictionary<string, string>
					{
						["type"] = "audio",
						["title"] = Service.CurrentFile.Metadata.Title,
						["description"] = $"{Service.CurrentFile.Metadata.Artist} - {Service.CurrentFile.Metadata.Title}",
						["poster"] = coverUrl,
						["noreplay"] = "true"
					});

					Console.WriteLine("FLINGPLAYER: SetMediaSource");
					FlingPlayer.SetMediaSource(url, customData, autoPlay, false).Get();

					// Zeroing Duration after loading makes the next ready status fetch the new
					// track's length.
					Reset();
					return true;
				}
				catch (Exception ex)
				{
					Console.WriteLine("FLING SetMediaSource failed: " + ex);
					return false;
				}
			});
		}

		public Task SetVolume(float leftVolume, float rightVolume)
		{
			return Task.Run(() =>
			{
				try
				{
					Console.WriteLine("FLINGPLAYER: SetVolume");
					// Only the left channel level is forwarded to the device.
					FlingPlayer.SetVolume(leftVolume).Get();
				}
				catch (Exception ex)
				{
					Console.WriteLine("FLING SetVolume failed: " + ex);
				}
			});
		}

		/// <summary>
		/// Progress comes from the device's one-second position updates, so there is no local timer
		/// to start or stop.
		/// </summary>
		public void StartTimer()
		{
		}

		/// <summary>
		/// Reset runs before the Stopped status, so the session manager receives a zero position.
		/// If any device call throws, the remaining steps are skipped and _initialized stays true.
		/// </summary>
		public Task Stop()
		{
			return Task.Run(() =>
			{
				try
				{
					_waitForFinished = false;

					Console.WriteLine("FLINGPLAYER: Stop");
					FlingPlayer.Stop().Get();
					Reset();
					StatusChange(MediaPlayerStatus.Stopped);
					Console.WriteLine("FLINGPLAYER: AddStatusListener");
					FlingPlayer.RemoveStatusListener(this).Get();
					_initialized = false;
				}
				catch (Exception ex)
				{
					Console.WriteLine("FLING Stop failed: " + ex);
				}
			});
		}

		public void StopTimer()
		{
		}

		/// <summary>
		/// ReadyToPlay counts as Paused and Seeking as Playing; Finished and any state not listed
		/// fall through to Stopped.
		/// </summary>
		private MediaPlayerStatus ConvertStatus(FlingStatus status)
		{
			if (status.State == FlingStatus.MediaState.Paused || status.State == FlingStatus.MediaState.ReadyToPlay)
			{
				return MediaPlayerStatus.Paused;
			}
			else if (status.State == FlingStatus.MediaState.Playing || status.State == FlingStatus.MediaState.Seeking)
			{
				return MediaPlayerStatus.Playing;
			}
			else if (status.State == FlingStatus.MediaState.PreparingMedia)
			{
				return MediaPlayerStatus.Loading;
			}
			else if (status.State == FlingStatus.MediaState.Error)
			{
				return MediaPlayerStatus.Failed;
			}

			return MediaPlayerStatus.Stopped;
		}

		/// <summary>
		/// Maps statuses to the codes passed to the session manager's playback state; an unlisted
		/// status gives None.
		/// </summary>
		private int GetCompatValueByStatus(MediaPlayerStatus state)
		{
			switch (state)
			{
				case MediaPlayerStatus.Buffering:
					return (int)PlaybackStateCode.Buffering;
				case MediaPlayerStatus.Failed:
					return (int)PlaybackStateCode.Error;
				case MediaPlayerStatus.Loading:
					return (int)PlaybackStateCode.SkippingToQueueItem;
				case MediaPlayerStatus.Paused:
					return (int)PlaybackStateCode.Paused;
				case MediaPlayerStatus.Playing:
					return (int)PlaybackStateCode.Playing;
				case MediaPlayerStatus.Stopped:
					return (int)PlaybackStateCode.Stopped;
				default:
					return (int)PlaybackStateCode.None;
			}
		}

		private void Reset()
		{
			Duration = TimeSpan.Zero;
			Position = TimeSpan.Zero;
		}

		/// <summary>
		/// Acts only on an actual change, sending the session manager the mapped state code with
		/// the current Position and an empty message.
		/// </summary>
		private void StatusChange(MediaPlayerStatus newStatus)
		{
			if (newStatus != _currentStatus)
			{
				_currentStatus = newStatus;
				var state = GetCompatValueByStatus(newStatus);
				Service?.SessionManager?.UpdatePlaybackState(state, Position, "");

				HybridPlayerService.Callback?.StatusChanged(newStatus);
			}
		}
	}
}
