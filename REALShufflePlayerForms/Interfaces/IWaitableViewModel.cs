/*
 * Lets a view model return a T through a completion source, or be cancelled.
 */
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface IWaitableViewModel<T>
    {
		TaskCompletionSource<T> TaskCompletionSource { get; set; }

		void Cancelled();
    }
}
