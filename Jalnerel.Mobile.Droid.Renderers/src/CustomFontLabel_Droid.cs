/*
 * Applies the bundled Roboto fonts to every Xamarin.Forms Label with a two-step choice:
 * FontAttributes picks bold or regular, then a recognised FontFamily name overrides that pick.
 * This renderer picks the typeface only when the element changes.
 */
using Android.Graphics;
using Jalnerel.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly:
    ExportRenderer(typeof (Label), typeof (CustomFontLabel_Droid))]
namespace Jalnerel.Mobile.Droid.Renderers
{
    public class CustomFontLabel_Droid : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // Bail out when detaching or before the native TextView exists.
            if (e.NewElement == null || Control == null)
                return;
            switch (e.NewElement.FontAttributes)
            {
                case FontAttributes.Bold:
                    Control.Typeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets,
                        "Roboto-Bold.ttf");
                    break;
                case FontAttributes.None:
                // Italic and other non-bold values get the regular font.
                default:
                    Control.Typeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets,
                        "Roboto-Regular.ttf");
                    break;
            }

            // Evaluated second, so FontFamily "Roboto-Bold" on a label with FontAttributes.None
            // still yields bold.
            switch (e.NewElement.FontFamily)
            {
                case "Roboto-Regular":
                    
                    Control.Typeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, 
                        "Roboto-Regular.ttf");
                    break;
                case "Roboto-Bold":
                    Control.Typeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, 
                        "Roboto-Bold.ttf");
                    break;
                // Any other family, including null, leaves the attribute-based typeface in place.
                default:
                    break;
            }
        }
    }
}
