namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// Kind of a song (where it comes from) and of a list (which source it syncs from). Stored as
    /// int. Several spellings of one kind are aliases of one value.
    /// </summary>
    public enum SongListType
    {
        /// <summary>
        /// A file on the device.
        /// </summary>
        LocalDevice = 0,
        Standard = LocalDevice,
        Local = LocalDevice,
        LocalFilelist = LocalDevice,
        Folder = LocalDevice,
        Downloads = LocalDevice,
        IpodLibrary = 1,
        AudioBookLibrary = 2,
        CloudFileList = 3,
        OneDrive = 4,
        Onedrive = OneDrive,
        OneDriveFileList = OneDrive,
        GoogleDrive = 5,
        GoogleDriveFileList = GoogleDrive,
        YouTube = 6,
        Youtube = YouTube,
        Spotify = 7,
        SpotifyPlaylist = Spotify,
        /// <summary>
        /// A song played from a web address (Path).
        /// </summary>
        Miscellaneous = 8,
        WebUrlCollection = Miscellaneous,
        Webdav = Miscellaneous,
        /// <summary>
        /// A list of the user's choice, with no source to sync from.
        /// </summary>
        UserList = 9,
        USER_DEF_PLAYLIST = UserList,
        MusicPlaylist = UserList,
        MUSIC_LIBRARY = 10,
        System = 11,
        Linked = 12,
        DateMode = 13,
        KindaParsedSpotifySingleTracks = 14
    }
}
