/*
 * Renders every Xamarin.Forms DatePicker with a transparent native background, replacing the
 * platform's default background drawable.
 */
using Jalnerel.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof (DatePicker), typeof (CustomDatePicker))]

namespace Jalnerel.Mobile.Droid.Renderers
{
    public class CustomDatePicker : DatePickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            // The null-conditional skips styling when no native control exists.
            Control?.SetBackgroundColor(Color.Transparent.ToAndroid());
        }
    }
}
