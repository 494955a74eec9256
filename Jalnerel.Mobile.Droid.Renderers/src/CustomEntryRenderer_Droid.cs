/*
 * Gives every Xamarin.Forms Entry a transparent native background, so the platform's default
 * background drawable is replaced by a clear colour.
 */
using Jalnerel.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof (Entry), typeof (CustomEntryRenderer_Droid))]

namespace Jalnerel.Mobile.Droid.Renderers
{
    public class CustomEntryRenderer_Droid : EntryRenderer
    {
        protected override void OnElementChanged(
            ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // Placed after the base call, which creates the native control; skipped when Control
            // is still null.
            Control?.SetBackgroundColor(Color.Transparent.ToAndroid());
        }
    }
}
