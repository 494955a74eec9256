/*
 * Replaces the Android typeface of every Xamarin.Forms Button with a font bundled in the app's
 * assets. The FontAttributes switch runs first and always sets a typeface; the FontFamily switch
 * then overrides it only when the family names one of the two known fonts.
 */
using Jalnerel.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof (Button), typeof (CustomButtonRenderer_Droid))]

namespace Jalnerel.Mobile.Droid.Renderers
{
    public class CustomButtonRenderer_Droid : ButtonRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            
            base.OnElementChanged(e);

            // Nothing to style when the element is being detached or the native view doesn't exist
            // yet.
            if (e.NewElement == null || Control == null)
                return;

            switch (e.NewElement.FontAttributes)
            {
                case FontAttributes.Bold:
                    Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets,
                        "Roboto-Bold.ttf");
                    break;
                case FontAttributes.None:
                // Italic and any other non-bold value fall back to the regular font.
                default:
                    Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets,
                        "Roboto-Regular.ttf");
                    break;
            }

            // Runs second, so an explicit family wins: a bold button with family "Roboto-Regular"
            // ends up regular.
            switch (e.NewElement.FontFamily)
            {
                case "Roboto-Regular":
                    Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets,
                        "Roboto-Regular.ttf");
                    break;
                case "Roboto-Bold":
                    Control.Typeface = Android.Graphics.Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets,
                       "Roboto-Bold.ttf");
                    break;
                // Unknown or null families keep the typeface picked from FontAttributes.
                default:
                    break;
            }
        }
    }
}
