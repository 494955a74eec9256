/*
 * Meant to map an image path for the current device; as written, every call returns an empty
 * string, whatever the input.
 */
using Jalnerel.Mobile.Constants;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    public static class PlatformImageFactory
    {
        public static string GetImageSource(string originSource)
        {
            var resultPath = originSource;
            var idiom = Device.Idiom;
            var os = Device.OS;
            return string.Empty;
        }
    }
}
