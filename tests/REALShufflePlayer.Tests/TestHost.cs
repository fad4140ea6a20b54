using System.Text.RegularExpressions;
using AndroidHost;

namespace REALShufflePlayer.Tests
{
    /// <summary>The steps the job tests share: a first start through the setup onto the /Music playlist, and quitting.</summary>
    internal static class TestHost
    {
        /// <summary>First start: the setup checks the Music folder, then its playlist is picked; the screen once it shows the text.</summary>
        public static string StartOnMusic(string[] args, string shows)
        {
            Host.Start(args);
            Host.WaitFor("Step 1/2", 30);
            Host.Command("expand 1");
            Host.Command("node 2");
            Host.Command("tap NEXT");
            Host.Command("tap DONE");
            // The folder playlist is added while the setup closes.
            Host.Command("select PlaylistBox " + Regex.Match(Host.WaitFor(" /Music", 30), @"(\d+) /Music\b").Groups[1].Value);
            return Host.WaitFor(shows, 30);
        }

        public static void Quit()
        {
            if (Host.Running)
                Host.Command("quit");
        }
    }
}
