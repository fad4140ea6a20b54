/*
 * Turns ExoPlayer events into the app's playback notifications. For the main player, errors and
 * state changes go to the owning HybridExoPlayer's service and to the static HybridPlayerService
 * callback. A listener flagged as transition player forwards nothing. Other events are only
 * written to the console. The last reported state is kept on the HybridExoPlayer and read back
 * here to drop repeats.
 */
using System;
using Android.Media.Session;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Abstractions.EventArguments;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    public class ExoPlayerListener : Java.Lang.Object, IPlayerEventListener
    {
        private readonly HybridExoPlayer _hybridExoPlayer;
        /// <summary>
        /// The playWhenReady value last passed on; it is compared only while the state is ready, to
        /// let pause and resume through. It starts false.
        /// </summary>
        private bool _lastPlayWhenReady;

        public ExoPlayerListener(HybridExoPlayer hybridExoPlayer, bool isTransitionPlayer)
        {
            _hybridExoPlayer = hybridExoPlayer;
            IsTransitionPlayer = isTransitionPlayer;
        }

        /// <summary>
        /// Has a public setter, so a listener can be switched between silent and forwarding after
        /// it is created.
        /// </summary>
        public bool IsTransitionPlayer { get; set; }

        public void OnIsPlayingChanged(bool isPlaying)
        {
            Console.WriteLine("OnIsPlayingChanged");
        }

        public void OnLoadingChanged(bool isLoading)
        {
            Console.WriteLine("Loading changed");
        }

        public void OnPlaybackParametersChanged(PlaybackParameters p0)
        {
            Console.WriteLine("OnPlaybackParametersChanged");
        }

        public void OnPlaybackSuppressionReasonChanged(int playbackSuppressionReason)
        {
            Console.WriteLine("OnPlaybackSuppressionReasonChanged");
        }

        public void OnPlayerError(ExoPlaybackException p0)
        {
            // Errors from the transition player are dropped. A main-player error is sent both as a
            // service event and to the static callback, with the exception's string as the
            // message.
            if (!IsTransitionPlayer)
            {
                _hybridExoPlayer.Service?.OnMediaFailed(new MediaFailedEventArgs(p0.ToString(), p0));
                HybridPlayerService.Callback?.MediaFailed(p0.ToString(), p0);
            }
        }

        public void OnPlayerStateChanged(bool playWhenReady, int state)
        {
            if (!IsTransitionPlayer)
            {
                // A repeated state is ignored, so MediaFinished is never re-sent; only while ready
                // a playWhenReady change (pause, resume) is passed on.
                if (state == _hybridExoPlayer.LastPlayState && (state != IPlayer.StateReady || playWhenReady == _lastPlayWhenReady))
                {
                    return;
                }

                // Both values are stored before anything is forwarded, so a later call with the
                // same state is dropped. For example, ready/true then ready/false passes, but
                // buffering followed by buffering stops at the second call.
                _lastPlayWhenReady = playWhenReady;

                // LastPlayState lives on the HybridExoPlayer rather than here, so its value is
                // shared with that class.
                _hybridExoPlayer.LastPlayState = state;
                // The ExoPlayer integer state is mapped to a status and then to a compat value.
                // The media session receives that value with the player's current position.
                var status = _hybridExoPlayer.GetStatusByIntValue(state);
                var statusValue = HybridExoPlayer.GetCompatValueByStatus(status);
                _hybridExoPlayer.Service?.SessionManager?.UpdatePlaybackState(statusValue, _hybridExoPlayer.Position, "");

                HybridPlayerService.Callback?.StatusChanged(status);

                // StateEnded is treated as end of track. CurrentFile is read at this point, so it
                // must still name the finished file.
                if (state == IPlayer.StateEnded)
                {
                    _hybridExoPlayer.Service?.OnMediaFinished(new MediaFinishedEventArgs(_hybridExoPlayer.Service?.CurrentFile, false));
                    HybridPlayerService.Callback?.MediaFinished(_hybridExoPlayer.Service?.CurrentFile, false);
                }
            }
        }

        public void OnPositionDiscontinuity(int p0)
        {
            Console.WriteLine("OnPositionDiscontinuity: " + p0);
        }

        public void OnRepeatModeChanged(int p0)
        {
            Console.WriteLine("OnRepeatModeChanged");
        }

        public void OnSeekProcessed()
        {
            Console.WriteLine("OnSeekProcessed");
        }

        public void OnShuffleModeEnabledChanged(bool p0)
        {
            Console.WriteLine("OnShuffleModeEnabledChanged");
        }

        public void OnTimelineChanged(Timeline timeline, int reason)
        {
            Console.WriteLine("OnTimelineChanged");
        }

        public void OnTracksChanged(TrackGroupArray p0, TrackSelectionArray p1)
        {
            Console.WriteLine("OnTracksChanged");
        }
    }
}
