/*
 * Exposes the screen width and height as get-only values.
 */
using Android.Content;
using Android.Locations;
using Android.Telephony;

namespace Jalnerel.Mobile.Droid.Renderers
{
    public class DeviceInfo
    {
        public double ScreenWidth { get; }

        public double ScreenHeight { get; }
    }
}
