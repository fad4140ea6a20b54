/*
 * Makes test input: TempFolder gives a fresh folder with a GUID name, and Wav writes a silent PCM
 * WAV file there, then tags its title and artist with TagLib and returns its path.
 */
using System;
using System.IO;

namespace REALShufflePlayer.Tests
{
    /// <summary>Test input: temp folders and short silent WAV files tagged by TagLib.</summary>
    internal static class TestAudio
    {
        public static string TempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rsp-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>An 8 kHz 8-bit mono WAV of the given length with title and artist tags.</summary>
        public static string Wav(string folder, string title, string artist, int seconds = 3)
        {
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, title + ".wav");
            // One byte per sample at 8000 samples per second, so 5 seconds gives 40000 bytes; 128
            // is silence for unsigned 8-bit PCM.
            var samples = new byte[8000 * seconds];
            Array.Fill(samples, (byte)128);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write("RIFF"u8);
                // The RIFF size is the 36 bytes from "WAVE" through the data size field, plus the
                // samples.
                writer.Write(36 + samples.Length);
                writer.Write("WAVEfmt "u8);
                writer.Write(16);
                // PCM format, one channel, 8000 Hz, 8000 bytes per second, one-byte blocks, 8 bits
                // per sample.
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                writer.Write(8000);
                writer.Write((short)1);
                writer.Write((short)8);
                writer.Write("data"u8);
                writer.Write(samples.Length);
                writer.Write(samples);
            }
            using (var file = TagLib.File.Create(path))
            {
                file.Tag.Title = title;
                file.Tag.Performers = new[] { artist };
                file.Save();
            }
            return path;
        }
    }
}
