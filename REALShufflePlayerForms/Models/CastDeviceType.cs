/*
 * Lists cast target kinds; Amazon shares Fling's value, so Spotify is 3.
 */
namespace REALShufflePlayer.Forms.Models
{
    public enum CastDeviceType
    {
        None = 0,
        Chromecast,
        Fling,
        Amazon = Fling,
        Spotify
	}
}
