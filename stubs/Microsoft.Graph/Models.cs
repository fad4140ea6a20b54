// Stand-in for Microsoft.Graph v4's drive models: the fields the app reads, filled from Graph's
// JSON; fields with no property here land in AdditionalData as System.Text.Json.JsonElement values.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Microsoft.Graph
{
    public class Drive
    {
        public string Id { get; set; }
    }

    public class DriveItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public DateTimeOffset? CreatedDateTime { get; set; }
        public ItemReference ParentReference { get; set; }
        public Audio Audio { get; set; }
        public Folder Folder { get; set; }
        public List<ThumbnailSet> Thumbnails { get; set; }

        [JsonExtensionData]
        public IDictionary<string, object> AdditionalData { get; set; }
    }

    public class ItemReference
    {
        public string DriveId { get; set; }
        public string Path { get; set; }
    }

    public class Audio
    {
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        /// <summary>In milliseconds.</summary>
        public long? Duration { get; set; }
        public long? Bitrate { get; set; }
    }

    /// <summary>
    /// Present on an item that is a folder.
    /// </summary>
    public class Folder
    {
    }

    public class ThumbnailSet
    {
        public Thumbnail Large { get; set; }
    }

    public class Thumbnail
    {
        public string Url { get; set; }
    }
}
