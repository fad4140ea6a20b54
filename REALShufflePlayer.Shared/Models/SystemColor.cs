namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// A colour by its 0-255 channels, kept in the settings.
    /// </summary>
    public class SystemColor
    {
        public int A { get; set; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }
}
