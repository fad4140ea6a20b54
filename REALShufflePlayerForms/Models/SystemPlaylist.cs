namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// A playlist of the device's music library.
    /// </summary>
    public class SystemPlaylist
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
