/*
 * Collects the program's diagnostics. Log writes straight to the console. Report and Track resolve
 * an IPlatformReporter from DependencyManager and print to the console when none is returned.
 * Report extends Exception, which lets TaskExtensions.Forget send a faulted task's exception to
 * it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Shared.Helpers
{
    /// <summary>
    /// Logging, error reports and usage events. Reports and events go to the registered
    /// IPlatformReporter, or to the console while none is registered.
    /// </summary>
    public static class DebugHelper
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// The caller attributes are filled in at each call site, so a call passes only the
        /// exception and an optional message.
        /// </summary>
        public static void Report(this Exception exception, string extraMessage = null,
            [CallerFilePath] string file = "", [CallerMemberName] string member = "", [CallerLineNumber] int line = 0)
        {
            var reporter = DependencyManager.Get<IPlatformReporter>();
            if (reporter == null)
            {
                Console.WriteLine($"Error in {member} ({file}:{line}): {extraMessage} {exception}");
                return;
            }

            reporter.Report(exception, extraMessage, file, member, line);
        }

        /// <summary>
        /// With no argument, the calling member's name becomes the event name. The console fallback
        /// drops extraData.
        /// </summary>
        public static void Track([CallerMemberName] string member = "", IDictionary<string, string> extraData = null)
        {
            var reporter = DependencyManager.Get<IPlatformReporter>();
            if (reporter == null)
            {
                Console.WriteLine("Event: " + member);
                return;
            }

            reporter.Track(member, extraData);
        }
    }
}
