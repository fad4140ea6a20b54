/*
 * Wraps a CancellationToken as a Task<T> that can only end as canceled, so it can be awaited next
 * to other tasks. If the token is already canceled, the task starts canceled and no callback is
 * registered. Otherwise a registration cancels the task when the token fires, and Dispose removes
 * that registration.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Helpers
{
    public sealed class CancellationTokenTaskSource<T> : IDisposable 
    {
        readonly IDisposable _registration;

        public CancellationTokenTaskSource(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                Task = System.Threading.Tasks.Task.FromCanceled<T>(cancellationToken);
            else {
                var tcs = new TaskCompletionSource<T>();
                _registration = cancellationToken.Register(() => tcs.TrySetCanceled(cancellationToken));
                Task = tcs.Task;
            }
        }

        public Task<T> Task { get; private set; }

        public void Dispose()
        {
            // The registration is null when the token was already canceled at construction, so
            // there is nothing to remove.
            if (_registration != null) _registration.Dispose();
        }
    }
}
