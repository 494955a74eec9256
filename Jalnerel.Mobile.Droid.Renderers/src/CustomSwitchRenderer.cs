/*
 * Swaps the standard native switch for a SwitchCompat inflated from the CustomSwitch layout and
 * keeps its checked state in step with the Forms Switch in both directions.
 */
using Android.Support.V7.Widget;
using Jalnerel.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly:
    ExportRenderer(typeof (Switch), typeof (CustomSwitchRenderer))]
namespace Jalnerel.Mobile.Droid.Renderers
{
    public class CustomSwitchRenderer : Xamarin.Forms.Platform.Android.AppCompat.SwitchRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            // The custom control is built only on first attachment; SetNativeControl runs before
            // the base call, so the base renderer already sees a Control.
            if (Control == null)
            {
                SwitchCompat customSwitch = (SwitchCompat) Inflate(Context, Resource.Layout.CustomSwitch, null);
                if (e.NewElement != null)
                {
                    // Native to Forms: a tap on the switch writes IsToggled.
                    customSwitch.CheckedChange += (sender, args) =>
                    {
                        e.NewElement.IsToggled = ((SwitchCompat) sender).Checked;
                    };
                    // Forms to native: setting IsToggled in code moves the native switch; both
                    // handlers are bound to this first NewElement only.
                    e.NewElement.Toggled += (sender, args) =>
                    {
                        customSwitch.Checked = ((Switch) sender).IsToggled;
                    };
                }
                SetNativeControl(customSwitch);
            }
            base.OnElementChanged(e);
        }
    }
}
