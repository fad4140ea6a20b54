/*
 * Lists player backends; aliases share values, so Local equals Exo and Spotify is 5.
 */
namespace REALShufflePlayer.Forms.Models
{
	public enum HybridPlayerType
	{
		Exo = 0,
		Local = Exo,
		Fling,
		Chromecast,
		Cast = Chromecast,
		Av,
		AVPlayer = Av,
		APAudioPlayer,
		Spotify
	}
}
