using System.Threading.Tasks;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Shared.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets the task run on unawaited; its failure is reported.
        /// </summary>
        public static void Forget(this Task task)
        {
            task.ContinueWith(t => t.Exception.Report(), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
