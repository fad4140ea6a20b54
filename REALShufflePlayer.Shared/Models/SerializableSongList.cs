/*
 * Holds the saved settings of a song list as plain properties: sorting, shuffle modes, last
 * position, source ids, filter and save file name. The constructor taking a SongList snapshots all
 * twenty properties from it, and SetFromCopy writes the same twenty back onto a SongList. A
 * property added here therefore needs a line in both to survive a round trip.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using REALShufflePlayer.Shared.Services;
using System;
using System.Collections.Generic;

namespace REALShufflePlayer.Shared.Models
{
    public class SerializableSongList
    {
        public string FolderPath { get; set; }
        public string FolderToken { get; set; }
        /// <summary>
        /// Starts with a filter built from null and None values, so an instance whose Filter is
        /// never assigned still has one.
        /// </summary>
        public SongFilter Filter { get; set; } = new SongFilter(null, LikeFilter.None, TimeFilter.None, DurationFilter.None);
        public bool HotNotMode { get; set; }
        public bool InvertSorting { get; set; }
        public double LastPosition { get; set; }
        public string LastToken { get; set; }
        public LinkedData LinkedData { get; set; }
        public string Name { get; set; }
        public long Order { get; set; }
        public List<string> OneDrivePath { get; set; }
        public string GoogleDriveParentId { get;  set; }
        public string SpotifyIdWithType { get;  set; }
        public string SaveFilename { get; set; }
        public bool Shuffle { get; set; }
        public bool SmartShuffle { get; set; }
        public SortingMode SortingMode { get; set; }
        public string UnknownString { get; set; }
        public string YoutubePlaylistId { get; set; }
        public string SystemPlaylistId { get; set; }

        /// <summary>
        /// Leaves every property at its default, SaveFilename included.
        /// </summary>
        protected SerializableSongList() { }

        /// <summary>
        /// The flag is not read. The list gets a fresh random GUID in "D" form, 36 characters with
        /// hyphens, as its save file name.
        /// </summary>
        protected SerializableSongList(bool init)
        {
            SaveFilename = Guid.NewGuid().ToString("D");
        }
        /// <summary>
        /// OneDrivePath and LinkedData are copied by reference, so the snapshot and the SongList
        /// share the same list and LinkedData objects, and a change through one shows in the other.
        /// </summary>
        protected SerializableSongList(SongList songList)
        {
            SortingMode = songList.SortingMode;
            InvertSorting = songList.InvertSorting;
            Name = songList.Name;
            LastPosition = songList.LastPosition;
            HotNotMode = songList.HotNotMode;
            Shuffle = songList.Shuffle;
            SmartShuffle = songList.SmartShuffle;
            LastToken = songList.LastToken;
            FolderPath = songList.FolderPath;
            FolderToken = songList.FolderToken;
            OneDrivePath = songList.OneDrivePath;
            YoutubePlaylistId = songList.YoutubePlaylistId;
            LinkedData = songList.LinkedData;
            UnknownString = songList.UnknownString;
            SaveFilename = songList.SaveFilename;
            Filter = songList.Filter;
            GoogleDriveParentId = songList.GoogleDriveParentId;
            SpotifyIdWithType = songList.SpotifyIdWithType;
            Order = songList.Order;
            SystemPlaylistId = songList.SystemPlaylistId;
        }

        /// <summary>
        /// Overwrites all twenty properties on newList, SaveFilename included, so newList takes
        /// over the copy's save file name. Reference properties end up shared, as in the
        /// constructor.
        /// </summary>
        protected static void SetFromCopy(SerializableSongList copy, SongList newList)
        {
            newList.SortingMode = copy.SortingMode;
            newList.InvertSorting = copy.InvertSorting;
            newList.Name = copy.Name;
            newList.LastPosition = copy.LastPosition;
            newList.HotNotMode = copy.HotNotMode;
            newList.Shuffle = copy.Shuffle;
            newList.SmartShuffle = copy.SmartShuffle;
            newList.LastToken = copy.LastToken;
            newList.FolderPath = copy.FolderPath;
            newList.FolderToken = copy.FolderToken;
            newList.OneDrivePath = copy.OneDrivePath;
            newList.YoutubePlaylistId = copy.YoutubePlaylistId;
            newList.LinkedData = copy.LinkedData;
            newList.UnknownString = copy.UnknownString;
            newList.SaveFilename = copy.SaveFilename;
            newList.Filter = copy.Filter;
            newList.GoogleDriveParentId = copy.GoogleDriveParentId;
            newList.SpotifyIdWithType = copy.SpotifyIdWithType;
            newList.Order = copy.Order;
            newList.SystemPlaylistId = copy.SystemPlaylistId;
        }
    }
}
