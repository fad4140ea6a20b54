namespace REALShufflePlayer.Forms.Models.Api
{
    /// <summary>
    /// A Spotify collection a list syncs from: its id and type ("playlist", "album", "show",
    /// "savedTracks").
    /// </summary>
    public class SpotifyContent
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
