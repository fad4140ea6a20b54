/*
 * Implements Spotify's IJsonMapper by handing serialization to a GsonMapper.
 */
using System;
using REALShufflePlayer.Shared.Models;
using Com.Spotify.Protocol.Mappers;
using Com.Spotify.Protocol.Mappers.Gson;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    /// <summary>
    /// Preserve keeps every member from being removed by the linker, including the constructor the
    /// runtime calls with a Java reference.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class SpotifyJsonMapper : Java.Lang.Object, IJsonMapper
    {
        readonly GsonMapper _mapper;

        public SpotifyJsonMapper() => _mapper = GsonMapper.Create();

        public SpotifyJsonMapper(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string ToJson(Java.Lang.Object p0) => _mapper.ToJson(p0);

        public IJsonArray ToJsonArray(string p0) => _mapper.ToJsonArray(p0);
    }
}
