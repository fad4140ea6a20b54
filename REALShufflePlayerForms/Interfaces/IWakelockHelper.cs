/*
 * Declares acquiring and releasing a wakelock as a paired start and stop.
 */
namespace REALShufflePlayer.Forms.Interfaces
{
	public interface IWakelockHelper
	{
		void GetWakelock();
		void StopWakelock();
	}
}
