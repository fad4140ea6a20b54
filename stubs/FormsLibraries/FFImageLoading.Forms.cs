// Stand-in for FFImageLoading.Forms: CachedImage is a plain Xamarin.Forms Image (no caching).
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
