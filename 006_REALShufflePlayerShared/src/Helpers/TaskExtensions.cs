using System.Threading.Tasks;

namespace REALShufflePlayer.Shared.Helpers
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
