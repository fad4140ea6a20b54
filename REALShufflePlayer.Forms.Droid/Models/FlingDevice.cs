/*
 * Adapts an Amazon Fling remote media player to IRemoteDevice, reporting it as an Amazon-type
 * device whose icon follows Helper.IsDark on each read.
 */
using Com.Amazon.Whisperplay.Fling.Media.Controller;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Models;

namespace REALShufflePlayer.Forms.Droid.Models {
    public class FlingDevice : IRemoteDevice {
        public FlingDevice(IRemoteMediaPlayer flingPlayer) {
            // Id and Name are captured once here and are get-only, so assigning a new FlingPlayer
            // later leaves them describing the original player.
            Id = flingPlayer.UniqueIdentifier;
            Name = flingPlayer.Name;
            FlingPlayer = flingPlayer;
        }

        public IRemoteMediaPlayer FlingPlayer { get; set; }
        public string Id { get; }
        public string Name { get; }
        public CastDeviceType Type => CastDeviceType.Amazon;
        public string Icon => Helper.IsDark ? "amazonwhite.png" : "amazon.png";
    }
}
