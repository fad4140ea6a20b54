/*
 * Turns objects to and from JSON on a background task. Song lists get a token-by-token reader and
 * writer that pass shared list and song properties to BaseSerializationService and handle the two
 * song arrays here. Every other type goes through Newtonsoft's default serializer.
 */
using Newtonsoft.Json;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Services;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Services
{
    /// <summary>
    /// A service used for serialization related methods
    /// </summary>
    public static class SerializationService
    {
        #region Methods

        /// <summary> Deserialize JSON from the <paramref name="stream"/> to an object of the type specified by <typeparamref name="T"/> </summary>
        public static async Task<T> DeserializeAsync<T>(Stream stream) => await Task.Run(() =>
        {
            // A song list request uses the hand-written reader, and its SerializableSongListF
            // result is converted with From before the cast to T.
            if (typeof(T) == typeof(SongListF))
            {
                return (T)(object)SerializableSongListF.From(DeserializeSongList(stream));
            }

            // For any other T the stream is read directly by JsonSerializer, and disposing the
            // readers also disposes the caller's stream.
            using (var sr = new StreamReader(stream))
            {
                using (var reader = new JsonTextReader(sr))
                {
                    var serializer = new JsonSerializer();
                    return serializer.Deserialize<T>(reader);
                }
            }
        });

        /// <summary> Serializes the <paramref name="item"/> to JSON format </summary>
        public static async Task<string> SerializeAsync<T>(T item) => await Task.Run(() =>
        {
            // A SongListF is wrapped in SerializableSongListF so that SerializeSongList controls
            // its layout; all other items use JsonConvert defaults.
            if (item is SongListF list)
            {
                return SerializeSongList(new SerializableSongListF(list));
            }

            return JsonConvert.SerializeObject(item);
        });

        /// <summary> Deserialized a <see cref="SerializableSongListF"/> from the <paramref name="stream"/> </summary>
        /// <returns>The deserialized list, or null if the list couldn't be deserialized</returns>
        private static SerializableSongListF DeserializeSongList(Stream stream)
        {
            using (var sr = new StreamReader(stream))
            {
                using (var reader = new JsonTextReader(sr))
                {
                    var deserializedList = new SerializableSongListF(true);

                    // Reads every token in the stream. The base service gets the first chance at
                    // each property name, and if it returns true the name is handled. Names that
                    // neither it nor the switch below knows are skipped one token at a time.
                    while (reader.Read())
                    {
                        if (reader.TokenType == JsonToken.PropertyName)
                        {
                            var propertyName = (string)reader.Value;
                            if (BaseSerializationService.DeserializeSongListProperty(reader, deserializedList, propertyName))
                            {
                                continue;
                            }

                            switch (propertyName)
                            {
                                case nameof(SerializableSongListF.QueuedSongs):
                                    {
                                        // QueuedSongs keeps the plain list returned by
                                        // DeserializeSongs, while Songs below is copied into a new
                                        // List.
                                        deserializedList.QueuedSongs = DeserializeSongs(reader);
                                        break;
                                    }
                                case nameof(SerializableSongListF.Songs):
                                    {
                                        deserializedList.Songs = new List<SongF>(DeserializeSongs(reader));
                                        break;
                                    }
                            }
                        }
                    }

                    // A missing or empty SaveFilename marks the whole document as unusable, so the
                    // method returns null instead of a partial list.
                    if (string.IsNullOrEmpty(deserializedList.SaveFilename))
                    {
                        DebugHelper.Log("SongList Deserialization failed, not VALID!");
                        return null;
                    }

                    // The queue holds the list's own songs, so a queued song that plays is marked in the list.
                    deserializedList.QueuedSongs = deserializedList.QueuedSongs.Select(q => deserializedList.Songs.FirstOrDefault(s => s.UniqueId == q.UniqueId) ?? q).ToList();
                    // A queued song whose UniqueId matches none of Songs keeps its own
                    // deserialized instance.
                    return deserializedList;
                }
            }
        }

        /// <summary> Deserializes an array of songs </summary>
        private static List<SongF> DeserializeSongs(JsonReader reader)
        {
            var songs = new List<SongF>();
            // The reader enters here positioned on the property name. The first Read lands on
            // StartArray, which is not StartObject and so is passed over, and the loop ends at the
            // array's EndArray.
            while (reader.Read() && reader.TokenType != JsonToken.EndArray) // each song in the array
            {
                if (reader.TokenType == JsonToken.StartObject) // a new song
                {
                    var song = new SongF();

                    // Property updates on the song are held back while its fields are filled in
                    // from JSON, and the song is added to the list inside that scope.
                    using (song.PreventPropertyUpdates())
                    {
                        while (reader.Read() && reader.TokenType != JsonToken.EndObject) // all song properties
                        {
                            if (reader.TokenType == JsonToken.PropertyName)
                            {
                                var propertyName = (string)reader.Value;
                                // Every song property is read by the shared base service, so this
                                // format and the base format use the same song fields.
                                BaseSerializationService.DeserializeSongProperty(reader, song, propertyName);
                            }
                        }
                        songs.Add(song);
                    }
                }
            }

            return songs;
        }

        /// <summary> Serializes a song into the <paramref name="writer"/> <paramref name="song"/> properties </summary>
        private static void SerializeSong(SongF song, JsonTextWriter writer)
        {
            // Each song becomes one JSON object, for example {...} inside the Songs array.
            writer.WriteStartObject();
            BaseSerializationService.WriteSongProperties(song, writer);
            writer.WriteEndObject();
        }

        /// <summary> Serializes a <see cref="SerializableSongListF"/> </summary>
        private static string SerializeSongList(SerializableSongListF list)
        {
            using (StringWriter stringWriter = new StringWriter())
            {
                using (JsonTextWriter writer = new JsonTextWriter(stringWriter))
                {
                    // Properties are written in this order: Songs, then QueuedSongs, then the
                    // common list properties. A two-song list with one queued song gives
                    // {"Songs":[{..},{..}],"QueuedSongs":[{..}],...}.
                    writer.WriteStartObject();

                    WriteSongsProperty(writer, list.Songs, nameof(SerializableSongListF.Songs));
                    WriteSongsProperty(writer, list.QueuedSongs, nameof(SerializableSongListF.QueuedSongs));

                    // Write common properties
                    BaseSerializationService.WriteSongListProperties(writer, list);

                    writer.WriteEndObject();

                    return stringWriter.ToString();
                }
            }
        }

        /// <summary> Writes the array property for the <paramref name="songs"/> </summary>
        private static void WriteSongsProperty(JsonTextWriter writer, IEnumerable<SongF> songs, string propertyName)
        {
            // A null collection omits its property entirely, so on reading the list keeps whatever
            // value the constructor gave it.
            if (songs != null)
            {
                writer.WritePropertyName(propertyName);
                writer.WriteStartArray();
                foreach (var song in songs)
                {
                    SerializeSong(song, writer);
                }
                writer.WriteEndArray();
            }
        }

        #endregion
    }
}
