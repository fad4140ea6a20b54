/*
 * Converts song lists and songs to and from JSON one property at a time, using a streaming
 * Newtonsoft reader and writer. The two Write methods emit name/value pairs into a JSON object
 * that must already be open. The two Deserialize methods are handed one property name at a time,
 * read that property's value, and report through their bool result whether they recognised the
 * name. Optional parts (string lists, LinkedData, Filter and a song's Tree) are left out when null
 * on write, and are left untouched on read when they are absent. The private helpers read and
 * write the two array shapes used: a list of strings and a list of string lists.
 */
using Newtonsoft.Json;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using System;
using System.Collections.Generic;

namespace REALShufflePlayer.Shared.Services
{
    /// <summary>
    /// Handles serialization and deserialization of song lists.
    /// </summary>
    public static class BaseSerializationService
    {
        /// <summary>
        /// Deserializes a song list property. Static in order to avoid instantiating the class on every call.
        /// </summary>
        public static bool DeserializeSongListProperty(JsonTextReader reader, SerializableSongList list, string propertyName)
        {
            // Matching is by the bare property name, and a matched case reads that property's
            // value from the reader. WriteSongListProperties puts FolderTokens through
            // SpotifyContentTypeIds inside a LinkedData object and SearchString through
            // DurationFilter inside a Filter object. Those cases therefore only run when the inner
            // names are passed here; LinkedData and Filter themselves are not matched.
            switch (propertyName)
            {
                case "SortingMode":
                    // ReadAsInt32 gives null for a JSON null, and GetValueOrDefault turns that
                    // into 0, the enum's zero value. The same null-to-default rule holds for every
                    // numeric and boolean case below. Integers are cast without a range check, so
                    // 99 becomes (SortingMode)99.
                    list.SortingMode = (SortingMode)reader.ReadAsInt32().GetValueOrDefault();
                    break;
                case "SaveFilename":
                    list.SaveFilename = reader.ReadAsString();
                    break;
                case "UnknownString":
                    list.UnknownString = reader.ReadAsString();
                    break;
                case "SystemPlaylistId":
                    list.SystemPlaylistId = reader.ReadAsString();
                    break;
                case "YoutubePlaylistId":
                    list.YoutubePlaylistId = reader.ReadAsString();
                    break;
                case "SpotifyIdWithType":
                    list.SpotifyIdWithType = reader.ReadAsString();
                    break;
                case "OneDrivePath":
                    // Reads a JSON array of strings; a JSON null value gives a null list rather
                    // than an empty one.
                    list.OneDrivePath = DeserializeStringList(reader);
                    break;
                case "GoogleDriveParentId":
                    list.GoogleDriveParentId = reader.ReadAsString();
                    break;
                case "FolderPath":
                    list.FolderPath = reader.ReadAsString();
                    break;
                case "FolderToken":
                    list.FolderToken = reader.ReadAsString();
                    break;
                case "InvertSorting":
                    list.InvertSorting = reader.ReadAsBoolean().GetValueOrDefault();
                    break;
                case "Name":
                    list.Name = reader.ReadAsString();
                    break;
                case "LastPosition":
                    list.LastPosition = reader.ReadAsDouble().GetValueOrDefault();
                    break;
                case "Order":
                    // Order is read as a decimal and cast to long. The cast drops any fraction
                    // (12.7 becomes 12) and throws OverflowException for values outside the long
                    // range; a null becomes 0.
                    list.Order = (long)reader.ReadAsDecimal().GetValueOrDefault();
                    break;
                case "HotNotMode":
                    list.HotNotMode = reader.ReadAsBoolean().GetValueOrDefault();
                    break;
                case "Shuffle":
                    list.Shuffle = reader.ReadAsBoolean().GetValueOrDefault();
                    break;
                case "SmartShuffle":
                    list.SmartShuffle = reader.ReadAsBoolean().GetValueOrDefault();
                    break;
                case "LastToken":
                    list.LastToken = reader.ReadAsString();
                    break;
                case "FolderTokens":
                    // LinkedData is created only when the first linked property arrives. A list
                    // with none of these keeps LinkedData null, and WriteSongListProperties then
                    // leaves the LinkedData object out entirely.
                    if (list.LinkedData == null)
                        list.LinkedData = new LinkedData();
                    list.LinkedData.FolderTokens = DeserializeStringList(reader);
                    break;
                case "SystemPlaylistsIds":
                    if (list.LinkedData == null)
                        list.LinkedData = new LinkedData();
                    list.LinkedData.SystemPlaylistsIds = DeserializeStringList(reader);
                    break;
                case "YoutubePlaylistsIds":
                    if (list.LinkedData == null)
                        list.LinkedData = new LinkedData();
                    list.LinkedData.YoutubePlaylistsIds = DeserializeStringList(reader);
                    break;
                case "OneDrivePaths":
                    if (list.LinkedData == null)
                        list.LinkedData = new LinkedData();
                    // This is the only case that reads an array of arrays. A JSON null value here
                    // comes back from DeserializeStringListList as an empty list, not null.
                    list.LinkedData.OneDrivePaths = DeserializeStringListList(reader);
                    break;
                case "GoogleDriveParentIds":
                    if (list.LinkedData == null)
                        list.LinkedData = new LinkedData();
                    list.LinkedData.GoogleDriveParentIds = DeserializeStringList(reader);
                    break;
                case "SpotifyContentTypeIds":
                    if (list.LinkedData == null)
                        list.LinkedData = new LinkedData();
                    list.LinkedData.SpotifyContentTypeIds = DeserializeStringList(reader);
                    break;
                case "SearchString":
                    // Filter fields are assigned on the list's existing Filter instance; no Filter
                    // is created here.
                    list.Filter.SearchString = reader.ReadAsString();
                    break;
                case "LikeFilter":
                    list.Filter.LikeFilter = (LikeFilter)reader.ReadAsInt32().GetValueOrDefault();
                    break;
                case "TimeFilter":
                    list.Filter.TimeFilter = (TimeFilter)reader.ReadAsInt32().GetValueOrDefault();
                    break;
                case "DurationFilter":
                    list.Filter.DurationFilter = (DurationFilter)reader.ReadAsInt32().GetValueOrDefault();
                    break;
                default:
                    // An unknown name returns false without reading, so the reader still sits on
                    // the property name and the caller decides what to do with its value.
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Deserializes a song property. Static in order to avoid instantiating the class on every call.
        /// </summary>
        public static bool DeserializeSongProperty(JsonReader reader, Song song, string propertyName)
        {
            // Same contract as DeserializeSongListProperty: true when the name was recognised and
            // its value read, false with nothing read otherwise. It accepts any JsonReader, not
            // only a JsonTextReader.
            switch (propertyName)
            {
                case "Title":
                    song.Title = reader.ReadAsString();
                    break;
                case "Artist":
                    song.Artist = reader.ReadAsString();
                    break;
                case "Duration":
                    // Duration is stored as the string produced by TimeSpanConverter.ToXsdDuration
                    // in WriteSongProperties, so it is parsed back with the matching
                    // FromXsdDuration.
                    song.Duration = TimeSpanConverter.FromXsdDuration(reader.ReadAsString());
                    break;
                case "Album":
                    song.Album = reader.ReadAsString();
                    break;
                case "Bitrate":
                    song.Bitrate = reader.ReadAsInt32().GetValueOrDefault();
                    break;
                case "Rating":
                    // Rating is stored as a LikeFilter value, the same enum the list filter uses,
                    // and is written as its integer value.
                    song.Rating = (LikeFilter)reader.ReadAsInt32().GetValueOrDefault();
                    break;
                case "Token":
                    song.Token = reader.ReadAsString();
                    break;
                case "UniqueId":
                    song.UniqueId = reader.ReadAsString();
                    break;
                case "Tree":
                    // Tree is only written when it was non-null. When it is absent this case never
                    // runs and song.Tree keeps its existing value.
                    song.Tree = DeserializeStringList(reader);
                    break;
                case "Path":
                    song.Path = reader.ReadAsString();
                    break;
                case "DriveId":
                    song.DriveId = reader.ReadAsString();
                    break;
                case "ThumbnailUri":
                    song.ThumbnailUri = reader.ReadAsString();
                    break;
                case "Date":
                    // A null date falls back to default(DateTime), which is DateTime.MinValue.
                    song.Date = reader.ReadAsDateTime().GetValueOrDefault();
                    break;
                case "Type":
                    song.Type = (SongListType)reader.ReadAsInt32().GetValueOrDefault();
                    break;
                case "Played":
                    song.Played = reader.ReadAsBoolean().GetValueOrDefault();
                    break;
                case "Order":
                    // Same decimal-to-long conversion as the list's Order: fractions are truncated
                    // and out-of-range values throw.
                    song.Order = (long)reader.ReadAsDecimal().GetValueOrDefault();
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Writes all the properties about a song list to a JSON file.
        /// </summary>
        public static void WriteSongListProperties(JsonTextWriter writer, SerializableSongList list)
        {
            // Only property/value pairs are written, with no WriteStartObject, so the writer must
            // already be inside an open JSON object that the caller closes. Enums are written as
            // their int values so DeserializeSongListProperty can read them back with ReadAsInt32
            // and a cast. Property order here does not matter to the reader, which matches by
            // name.
            writer.WritePropertyName("SortingMode");
            writer.WriteValue((int)list.SortingMode);
            writer.WritePropertyName("InvertSorting");
            writer.WriteValue(list.InvertSorting);
            writer.WritePropertyName("Name");
            writer.WriteValue(list.Name);
            writer.WritePropertyName("LastPosition");
            writer.WriteValue(list.LastPosition);
            writer.WritePropertyName("Order");
            writer.WriteValue(list.Order);
            writer.WritePropertyName("HotNotMode");
            writer.WriteValue(list.HotNotMode);
            writer.WritePropertyName("Shuffle");
            writer.WriteValue(list.Shuffle);
            writer.WritePropertyName("SmartShuffle");
            writer.WriteValue(list.SmartShuffle);
            writer.WritePropertyName("LastToken");
            writer.WriteValue(list.LastToken);
            writer.WritePropertyName("FolderPath");
            writer.WriteValue(list.FolderPath);
            writer.WritePropertyName("FolderToken");
            writer.WriteValue(list.FolderToken);
            writer.WritePropertyName("GoogleDriveParentId");
            writer.WriteValue(list.GoogleDriveParentId);
            writer.WritePropertyName("SpotifyIdWithType");
            writer.WriteValue(list.SpotifyIdWithType);
            // A null OneDrivePath is left out entirely rather than written as null.
            if (list.OneDrivePath != null)
            {
                writer.WritePropertyName("OneDrivePath");
                SerializeStringList(writer, list.OneDrivePath);
            }
            writer.WritePropertyName("YoutubePlaylistId");
            writer.WriteValue(list.YoutubePlaylistId);
            writer.WritePropertyName("SystemPlaylistId");
            writer.WriteValue(list.SystemPlaylistId);

            // LinkedData and Filter are written as nested objects. Their inner property names
            // (FolderTokens, SearchString and so on) are the names DeserializeSongListProperty
            // switches on.
            if (list.LinkedData != null)
            {
                writer.WritePropertyName("LinkedData");
                writer.WriteStartObject();

                if (list.LinkedData.FolderTokens != null)
                {
                    writer.WritePropertyName("FolderTokens");
                    SerializeStringList(writer, list.LinkedData.FolderTokens);
                }

                if (list.LinkedData.SystemPlaylistsIds != null)
                {
                    writer.WritePropertyName("SystemPlaylistsIds");
                    SerializeStringList(writer, list.LinkedData.SystemPlaylistsIds);
                }

                if (list.LinkedData.YoutubePlaylistsIds != null)
                {
                    writer.WritePropertyName("YoutubePlaylistsIds");
                    SerializeStringList(writer, list.LinkedData.YoutubePlaylistsIds);
                }

                if (list.LinkedData.OneDrivePaths != null)
                {
                    writer.WritePropertyName("OneDrivePaths");
                    // OneDrivePaths is written as an array of arrays, e.g. [["a","b"],["c"]].
                    SerializeStringListList(writer, list.LinkedData.OneDrivePaths);
                }

                if (list.LinkedData.GoogleDriveParentIds != null)
                {
                    writer.WritePropertyName("GoogleDriveParentIds");
                    SerializeStringList(writer, list.LinkedData.GoogleDriveParentIds);
                }

                if (list.LinkedData.SpotifyContentTypeIds != null)
                {
                    writer.WritePropertyName("SpotifyContentTypeIds");
                    SerializeStringList(writer, list.LinkedData.SpotifyContentTypeIds);
                }

                writer.WriteEndObject();
            }

            writer.WritePropertyName("UnknownString");
            writer.WriteValue(list.UnknownString);
            writer.WritePropertyName("SaveFilename");
            writer.WriteValue(list.SaveFilename);

            // Filter is written only when non-null. When it is written, all four of its fields are
            // included, with the enums as ints.
            if (list.Filter != null)
            {
                writer.WritePropertyName("Filter");
                writer.WriteStartObject();

                writer.WritePropertyName("SearchString");
                writer.WriteValue(list.Filter.SearchString);
                writer.WritePropertyName("LikeFilter");
                writer.WriteValue((int)list.Filter.LikeFilter);
                writer.WritePropertyName("TimeFilter");
                writer.WriteValue((int)list.Filter.TimeFilter);
                writer.WritePropertyName("DurationFilter");
                writer.WriteValue((int)list.Filter.DurationFilter);

                writer.WriteEndObject();
            }
        }

        /// <summary>
        /// Writes all the properties about a song to a JSON file.
        /// </summary>
        public static void WriteSongProperties(Song song, JsonTextWriter writer)
        {
            // Like WriteSongListProperties, this writes pairs into an object the caller has opened
            // and must close, but it takes the song first and the writer second.
            writer.WritePropertyName("Title");
            writer.WriteValue(song.Title);
            writer.WritePropertyName("Artist");
            writer.WriteValue(song.Artist);
            writer.WritePropertyName("Duration");
            // Duration goes out as a string from TimeSpanConverter rather than a raw TimeSpan,
            // matching FromXsdDuration on the read side.
            writer.WriteValue(TimeSpanConverter.ToXsdDuration(song.Duration));
            writer.WritePropertyName("Album");
            writer.WriteValue(song.Album);
            writer.WritePropertyName("Bitrate");
            writer.WriteValue(song.Bitrate);
            writer.WritePropertyName("Rating");
            writer.WriteValue((int)song.Rating);
            writer.WritePropertyName("Token");
            writer.WriteValue(song.Token);
            writer.WritePropertyName("UniqueId");
            writer.WriteValue(song.UniqueId);

            // A null Tree is skipped, so on read the song's Tree is left untouched instead of
            // being set to null.
            if (song.Tree != null)
            {
                writer.WritePropertyName("Tree");
                SerializeStringList(writer, song.Tree);
            }

            writer.WritePropertyName("Path");
            writer.WriteValue(song.Path);
            writer.WritePropertyName("DriveId");
            writer.WriteValue(song.DriveId);
            writer.WritePropertyName("ThumbnailUri");
            writer.WriteValue(song.ThumbnailUri);
            writer.WritePropertyName("Date");
            writer.WriteValue(song.Date);
            writer.WritePropertyName("Type");
            writer.WriteValue((int)song.Type);
            writer.WritePropertyName("Played");
            writer.WriteValue(song.Played);
            writer.WritePropertyName("Order");
            // Order is written as a long and read back through ReadAsDecimal.
            writer.WriteValue(song.Order);
        }

        /// <summary>
        /// Called with the reader on a property name, or, from DeserializeStringListList, on an
        /// inner StartArray. Each Read advances one token until EndArray or the end of input. For
        /// ["a",7,"b"] the tokens are StartArray, String, Integer, String, EndArray, which gives
        /// ["a","b"], because StartArray and non-string tokens are skipped.
        /// </summary>
        private static List<string> DeserializeStringList(JsonReader reader)
        {
            List<string> list = new List<string>();

            while (reader.Read() && reader.TokenType != JsonToken.EndArray)
            {
                // A Null token makes the whole result null. As the property's value this means a
                // JSON null, and a null element inside the array, e.g. ["a",null], also ends the
                // read here with null.
                if (reader.TokenType == JsonToken.Null)
                    return null;

                if (reader.TokenType == JsonToken.String)
                    list.Add((string)reader.Value);
            }

            return list;
        }

        /// <summary>
        /// Reads an array of string arrays and returns one list per inner array.
        /// </summary>
        private static List<List<string>> DeserializeStringListList(JsonReader reader)
        {
            List<List<string>> list = new List<List<string>>();

            // This tests the token the reader is on when called, before any Read. From
            // DeserializeSongListProperty that token is the property name, so a JSON null value
            // falls through to the next check and yields an empty list.
            if (reader.TokenType == JsonToken.Null)
                return null;

            // Moves onto the value; anything other than an array start gives an empty list.
            if (!reader.Read() || reader.TokenType != JsonToken.StartArray)
                return list;

            // Each pass starts on an inner StartArray, and DeserializeStringList stops on that
            // inner EndArray, so the next Read lands on the following inner array or on the outer
            // EndArray, which ends the loop. For [["a"],["b","c"]], ["a"] is read, then ["b","c"],
            // then the outer EndArray stops the loop, giving two lists; [] gives an empty list.
            while (reader.Read() && reader.TokenType == JsonToken.StartArray)
            {
                list.Add(DeserializeStringList(reader));
            }

            return list;
        }

        /// <summary>
        /// Writes the strings as one JSON array in list order. The callers in
        /// WriteSongListProperties and WriteSongProperties test for null before writing the
        /// property name, so a null list is left out instead.
        /// </summary>
        private static void SerializeStringList(JsonWriter writer, IList<string> list)
        {
            writer.WriteStartArray();
            foreach (string str in list)
            {
                writer.WriteValue(str);
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Writes an outer array whose elements are the inner lists' arrays, the shape
        /// DeserializeStringListList reads back.
        /// </summary>
        private static void SerializeStringListList(JsonWriter writer, List<List<string>> list)
        {
            writer.WriteStartArray();
            foreach (List<string> stringList in list)
            {
                SerializeStringList(writer, stringList);
            }
            writer.WriteEndArray();
        }
    }
}
