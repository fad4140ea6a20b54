using System;
using System.Collections.Generic;

namespace REALShufflePlayer.Shared.Interfaces
{
    /// <summary>
    /// Error reports and usage events of the platform.
    /// </summary>
    public interface IPlatformReporter
    {
        void Report(Exception exception, string extraMessage, string file, string member, int line);

        void Track(string member, IDictionary<string, string> extraData);
    }
}
