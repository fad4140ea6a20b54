/*
 * Bridges player events from a cast player to the app's playback service and to the static
 * HybridPlayerService callback. Errors and state changes are forwarded only when the listener is
 * not flagged as a transition player; every other callback just writes a log line. Reported state
 * is read from the current cast session's RemoteMediaClient rather than from the callback
 * argument. It is compared with LastPlayState held on the shared HybridCastPlayer, then mapped to
 * a MediaPlayerStatus and on to a compat value for the media session.
 */
using System;
using Android.Gms.Cast;
using Android.Gms.Cast.Framework.Media;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Plugin.MediaManager.Abstractions.EventArguments;
using Plugin.MediaManager.Abstractions.Enums;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    /// <summary>
    /// Implements the Cast player listener.
    /// </summary>
    public class CastPlayerListener : Java.Lang.Object, IPlayerEventListener
    {
        /// <summary>
        /// Shared player whose Service, CastContext, Position and LastPlayState are read here;
        /// LastPlayState is also written by OnPlayerStateChanged.
        /// </summary>
        private readonly HybridCastPlayer _hybridCastPlayer;

        /// <summary>
        /// When true, OnPlayerError and OnPlayerStateChanged return without doing anything; the
        /// flag is settable, so it can change after construction.
        /// </summary>
        public bool IsTransitionPlayer { get; set; }


        public CastPlayerListener(HybridCastPlayer hybridCastPlayer, bool isTransitionPlayer)
        {
            _hybridCastPlayer = hybridCastPlayer;
            this.IsTransitionPlayer = isTransitionPlayer;
        }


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
            if (!IsTransitionPlayer)
            {
                // The error goes out twice, as a service event and through the static callback,
                // and either target may be null and skipped.
                _hybridCastPlayer.Service?.OnMediaFailed(new MediaFailedEventArgs(p0.ToString(), p0));
                HybridPlayerService.Callback?.MediaFailed(p0.ToString(), p0);
            }
        }

        public void OnPlayerStateChanged(bool playWhenReady, int state)
        {
            if (!IsTransitionPlayer)
            {
                // A null at any link of this chain (no cast context, session manager, session or
                // client) leads to the else branch, which reports Stopped.
                RemoteMediaClient remoteMediaClient = _hybridCastPlayer?.CastContext?.SessionManager?.CurrentCastSession?.RemoteMediaClient;
                if (remoteMediaClient != null)
                {
                    // The remote client's state drives the reported status; the playWhenReady and
                    // state arguments are not used for it.
                    int playerState = remoteMediaClient.PlayerState;

                    // Only a change in remote state is acted on, so the end checks below sit
                    // inside this guard: if the remote state stays Paused while state becomes
                    // StateEnded, no finish is raised.
                    if (playerState != _hybridCastPlayer.LastPlayState)
                    {
                        _hybridCastPlayer.LastPlayState = playerState;
                        MediaPlayerStatus status = GetStatusByIntValue(playerState);

                        // Two mappings in a row: the remote int becomes a MediaPlayerStatus here,
                        // and HybridExoPlayer turns that into the value the session manager
                        // expects.
                        int compatStatus = HybridExoPlayer.GetCompatValueByStatus(status);
                        _hybridCastPlayer.Service?.SessionManager?.UpdatePlaybackState(compatStatus, _hybridCastPlayer.Position, "");
                        HybridPlayerService.Callback?.StatusChanged(status);

                        // Completion is taken from the callback's state argument: either ended, or
                        // idle while the remote client reports its idle reason as finished; both
                        // branches raise the same notifications.
                        if (state == IExoPlayerConstants.StateEnded)
                        {
                            _hybridCastPlayer.Service?.OnMediaFinished(new MediaFinishedEventArgs(_hybridCastPlayer.Service?.CurrentFile, false));
                            HybridPlayerService.Callback?.MediaFinished(_hybridCastPlayer.Service?.CurrentFile, false);
                        }
                        else if (state == IExoPlayerConstants.StateIdle && remoteMediaClient.IdleReason == MediaStatus.IdleReasonFinished)
                        {
                            _hybridCastPlayer.Service?.OnMediaFinished(new MediaFinishedEventArgs(_hybridCastPlayer.Service?.CurrentFile, false));
                            HybridPlayerService.Callback?.MediaFinished(_hybridCastPlayer.Service?.CurrentFile, false);
                        }
                    }
                }
                else
                {
                    // Runs on every call with no remote client and leaves LastPlayState unchanged,
                    // so Stopped may be reported repeatedly.
                    _hybridCastPlayer.Service?.SessionManager?.UpdatePlaybackState(HybridExoPlayer.GetCompatValueByStatus(MediaPlayerStatus.Stopped), _hybridCastPlayer.Position, "");
                    HybridPlayerService.Callback?.StatusChanged(MediaPlayerStatus.Stopped);
                }
            }
        }

        public void OnPositionDiscontinuity(int p0)
        {
            DebugHelper.Log("OnPositionDiscontinuity: " + p0);
        }

        public void OnRepeatModeChanged(int p0)
        {
            DebugHelper.Log("OnRepeatModeChanged");
        }

        public void OnSeekProcessed()
        {
            DebugHelper.Log("OnSeekProcessed");
        }

        public void OnShuffleModeEnabledChanged(bool p0)
        {
            DebugHelper.Log("OnShuffleModeEnabledChanged");
        }

        public void OnTimelineChanged(Timeline timeline, int reason)
        {
            DebugHelper.Log("OnTimelineChanged");
        }

        public void OnTracksChanged(TrackGroupArray p0, TrackSelectionArray p1)
        {
            DebugHelper.Log("OnTracksChanged");
        }

        /// <summary>
        /// Returns the player state that belongs to the given int value.
        /// </summary>
        /// <param name="remoteMediaClientState">The state of the remote player as int.</param>
        /// <returns>The player state as enum value, or Failed if the mapping fails.</returns>
        internal MediaPlayerStatus GetStatusByIntValue(int remoteMediaClientState)
        {
            // Any remote state not listed below, including an unknown value, maps to Failed, and
            // that status is still passed on to the session and callback.
            switch (remoteMediaClientState)
            {
                case MediaStatus.PlayerStateIdle:
                    return MediaPlayerStatus.Stopped;
                case MediaStatus.PlayerStatePlaying:
                    return MediaPlayerStatus.Playing;
                case MediaStatus.PlayerStateBuffering:
                    return MediaPlayerStatus.Buffering;
                case MediaStatus.PlayerStatePaused:
                    return MediaPlayerStatus.Paused;
                default:
                    return MediaPlayerStatus.Failed;
            }
        }
    }
}
