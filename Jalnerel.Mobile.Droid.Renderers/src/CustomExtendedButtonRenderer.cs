/*
 * Restyles every Xamarin.Forms Button as a flat white box with a thin gray border, no padding and
 * left-aligned, vertically centred text. The plain white background colour set first is then
 * replaced by a single-state StateListDrawable holding the bordered shape.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Jalnerel.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Button), typeof(CustomExtendedButtonRenderer))]
namespace Jalnerel.Mobile.Droid.Renderers
{
    public class CustomExtendedButtonRenderer : ButtonRenderer
    {
        GradientDrawable _normal;

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            Control?.SetPadding(0, 0, 0, 0);
            Control?.SetBackgroundColor(Color.White.ToAndroid());

            ((Android.Widget.TextView) Control).Gravity = GravityFlags.Center | GravityFlags.Left;
            // A 1-pixel gray stroke with corner radius 1 gives a near-square outline; _normal is
            // rebuilt on each element change.
            _normal = new GradientDrawable();
            _normal.SetColor(Color.White.ToAndroid());
            _normal.SetStroke(1, Android.Graphics.Color.Gray);
            _normal.SetCornerRadius(1);

            var button = e.NewElement;
            Control.TextAlignment = Android.Views.TextAlignment.ViewStart;
            var states = new StateListDrawable();
            // An empty state array matches every state, so pressed and focused look the same as
            // normal.
            states.AddState(new int[0],  _normal);

            Control.SetBackgroundDrawable(states);
        }
    }
}
