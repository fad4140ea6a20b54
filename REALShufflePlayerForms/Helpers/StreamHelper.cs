/*
 * Copies the contents of a stream into a byte array, in one step for a MemoryStream or by reading
 * in blocks otherwise.
 */
using System.IO;

namespace REALShufflePlayer.Forms.Helpers
{
	public static class StreamHelper
	{
		public static byte[] ReadFully(Stream input)
		{
			byte[] buffer = new byte[16384];
			using (MemoryStream ms = new MemoryStream())
			{
				int read;
				// Reads in 16 KB blocks from the current position until Read returns 0.
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, read);
				}
				return ms.ToArray();
			}
		}

		public static byte[] StreamToByteArray(this Stream stream)
		{
			if (stream is MemoryStream memoryStream)
			{
				// ToArray returns the whole buffer whatever the stream's current Position is.
				return memoryStream.ToArray();
			}
			return ReadFully(stream);
		}
	}
}
