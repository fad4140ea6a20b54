/*
 * Attribute allowed on any target, carrying two public boolean flags.
 */
using System;

namespace REALShufflePlayer.Shared.Models
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : System.Attribute
    {
        public bool AllMembers, Conditional;
    }
}
