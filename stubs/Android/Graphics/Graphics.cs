// Stand-in for Mono.Android: Android.Graphics Color and Bitmap/BitmapFactory as used (a bitmap keeps its encoded image; nothing draws here).
using System.IO;
using System.Linq;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;

        public Color(int argb)
        {
            _argb = argb;
        }

        public int ToArgb() => _argb;
    }

    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] data, int resourceId)
        {
            Data = data;
            ResourceId = resourceId;
        }

        internal byte[] Data { get; }

        internal int ResourceId { get; }
    }

    public static class BitmapFactory
    {
        static readonly byte[][] _signatures = { new byte[] { 0x89, 0x50, 0x4E, 0x47 }, new byte[] { 0xFF, 0xD8, 0xFF }, new byte[] { 0x47, 0x49, 0x46 }, new byte[] { 0x42, 0x4D }, new byte[] { 0x52, 0x49, 0x46, 0x46 } };

        /// <summary>Null when the bytes are no PNG, JPEG, GIF, BMP or WebP image.</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                var data = copy.ToArray();
                return _signatures.Any(s => data.Take(s.Length).SequenceEqual(s)) ? new Bitmap(data, 0) : null;
            }
        }

        /// <summary>The app's drawable with that id (its image file is not packaged here, so only the id is kept).</summary>
        public static Bitmap DecodeResource(Resources res, int id)
        {
            return new Bitmap(null, id);
        }
    }
}
