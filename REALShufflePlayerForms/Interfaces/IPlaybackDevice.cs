/*
 * Declares a device that plays songs, adding playback control, position, duration, a status query,
 * a callback target and a background flag to the remote-device identity.
 */
using System;
using System.Threading.Tasks;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using REALShufflePlayer.Forms.Models;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface IPlaybackDevice : IRemoteDevice
    {
		IPlaybackCallback Callback { set; }
		TimeSpan Duration { get; }
        bool IsBackground { set; }
        TimeSpan Position { get; }

		Task<MediaPlayerStatus> GetStatus();
		Task Pause();
		Task Play();
		/// <summary>
		/// Unlike the parameterless Play, this one returns a success flag, and smooth defaults to
		/// false.
		/// </summary>
		Task<bool> Play(bool autoPlay, SongF song, TimeSpan position, bool smooth = false);
		void ResetTimer(MediaPlayerStatus status);
		Task Seek(TimeSpan position);
		Task Stop();
		void UpdateCallbacks(IPlaybackCallback pageCallback);
    }
}
