/*
 * Wraps a bool as a value object that can be compared, checked for equality and hashed, and that
 * prints as an indented localized caption; Played and Unplayed are the shared instances.
 */
using System;
using System.ComponentModel;
using REALShufflePlayer.Forms.Localization;

namespace REALShufflePlayer.Forms.Models
{
    public class PlayedBool : IEquatable<PlayedBool>, IComparable
    {
        public static readonly PlayedBool Played = new PlayedBool(true);
        public static readonly PlayedBool Unplayed = new PlayedBool(false);
        public readonly bool Value;

        public PlayedBool(bool played)
        {
            Value = played;
        }

        public int CompareTo(object obj)
        {
            // Comparing with anything that is not a PlayedBool counts as a tie (0); otherwise
            // false sorts before true.
            return obj is PlayedBool other
                ? Value.CompareTo(other.Value)
                : 0;
        }

        public bool Equals(PlayedBool other)
        {
            return !(other is null) &&
                   Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            return obj is PlayedBool other
                   && Equals(other);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        [Localizable(false)]
        public override string ToString()
        {
            // A false value gives the Playing_songs caption and a true value gives
            // PlayedSongs_Text, each after three leading spaces.
            return !Value
                ? $"   {Strings.Playing_songs}"
                : $"   {Strings.PlayedSongs_Text}";
        }
    }
}
