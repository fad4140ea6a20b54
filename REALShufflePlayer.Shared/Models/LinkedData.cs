/*
 * Records the ids of sources linked to one list, such as folder tokens, OneDrive paths, Google
 * Drive parents, playlists and Spotify ids, and condenses them into one key. Only members marked
 * JsonProperty are serialized, because the class opts in.
 */
using Newtonsoft.Json;
using REALShufflePlayer.Shared.Services;
using System;
using System.Collections.Generic;

namespace REALShufflePlayer.Shared.Models
{
    [JsonObject(MemberSerialization.OptIn)]
    public class LinkedData
    {
        [JsonProperty]
        public List<string> FolderTokens { get; set; } = new List<string>();

        /// <summary>
        /// Each inner list is one OneDrive path, turned into a single string by
        /// OneDriveService.ToStringPath when the key is built.
        /// </summary>
        [JsonProperty]
        public List<List<string>> OneDrivePaths { get; set; } = new List<List<string>>();

        [JsonProperty]
        public List<string> GoogleDriveParentIds { get; set; } = new List<string>();

        [JsonProperty]
        public List<string> YoutubePlaylistsIds { get; set; } = new List<string>();

        [JsonProperty]
        public List<string> SpotifyContentTypeIds { get; set; } = new List<string>();

        [JsonProperty]
        public List<string> SystemPlaylistsIds { get; set; } = new List<string>();

        public string GetUniqueId()
        {
            var allIds = new List<string>();

            allIds.AddRange(FolderTokens);
            foreach (var path in OneDrivePaths)
            {
                allIds.Add(OneDriveService.ToStringPath(path));
            }
            allIds.AddRange(GoogleDriveParentIds);
            allIds.AddRange(YoutubePlaylistsIds);
            allIds.AddRange(SpotifyContentTypeIds);
            allIds.AddRange(SystemPlaylistsIds);

            // Sorting makes the key independent of which list an id came from and of insertion
            // order. A folder token "b" with a playlist id "a" gives "a,b".
            allIds.Sort();
            return string.Join(",", allIds);
        }
    }
}
