/*
 * Declares the contract for a player backend that reports buffered, total and current time and its
 * backend kind, and exposes async transport, seek and volume control, progress-timer control and a
 * synchronous status query.
 */
using Plugin.MediaManager.Abstractions;
using REALShufflePlayer.Forms.Models;
using System;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface IHybridPlayerPlayer
    {
        TimeSpan Buffered { get; }
        TimeSpan Duration { get; }
        TimeSpan Position { get; }
		HybridPlayerType Type { get; }

		Task Pause(bool manual = false);
		/// <summary>
		/// The media file defaults to null, so callers can start at a position without passing one.
		/// </summary>
		Task Play(bool autoPlay, TimeSpan position, IMediaFile mediaFile = null);
		Task<bool> Seek (TimeSpan position);
		Task<bool> SetMediaPlayerDataSource(bool autoPlay, bool smooth, TimeSpan position);
		void StartTimer();
		Task Stop ();
		void StopTimer();
		Task SetVolume (float leftVolume, float rightVolume);
		Plugin.MediaManager.Abstractions.Enums.MediaPlayerStatus GetPlaybackStatus();
    }
}
