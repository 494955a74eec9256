/*
 * Renders CustomRadioButton as an AppCompatRadioButton and keeps Checked and Text synchronised
 * both ways: native taps write Element.Checked, and Forms property changes update the control. The
 * property handler moves from the old element to the new one on each change, while the native
 * control is created once and reused.
 */
using Jalnerel.Mobile.Controls.RadioGroup;
using Jalnerel.Mobile.Droid.Renderers;
using System.ComponentModel;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(CustomRadioButton), typeof(RadioButtonRenderer))]
namespace Jalnerel.Mobile.Droid.Renderers
{
    public class RadioButtonRenderer : ViewRenderer<CustomRadioButton, AppCompatRadioButton>
    {
        /// <summary>
        /// Taken from a freshly created button, so a Default TextColor can restore the platform
        /// colours.
        /// </summary>
        private ColorStateList _defaultTextColor;

        protected override void OnElementChanged(ElementChangedEventArgs<CustomRadioButton> e)
        {
            base.OnElementChanged(e);

            // Unsubscribe first so a replaced element stops driving this control.
            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= ElementOnPropertyChanged;
            }

            if (e.NewElement == null)
                return;

            if (Control == null)
            {
                // Created only on first attachment, so CheckedChange is hooked exactly once.
                var radButton = new AppCompatRadioButton(Context);
                _defaultTextColor = radButton.TextColors;

                radButton.CheckedChange += radButton_CheckedChange;

                SetNativeControl(radButton);
            }

            Control.Typeface = Typeface.CreateFromAsset(Forms.Context.Assets, "Roboto-Regular.ttf");
            // Any non-default TextColor is shown as white; the element's actual colour value is
            // not used.
            if (Element.TextColor == Xamarin.Forms.Color.Default)
            {
                Control.SetTextColor(_defaultTextColor);
            }
            else
            {
                Control.SetTextColor(Android.Graphics.Color.White);
            }
            Control.Text = e.NewElement.Text;
            // When the value differs, setting Checked fires CheckedChange, which writes the same
            // value back to the element.
            Control.Checked = e.NewElement.Checked;
            Element.PropertyChanged += ElementOnPropertyChanged;
        }

        private void ElementOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only Checked and Text are tracked; later changes to TextColor or other
                // properties are ignored.
                case "Checked":
                    Control.Checked = Element.Checked;
                    break;
                case "Text":
                    Control.Text = Element.Text;
                    break;
            }
        }

        void radButton_CheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            // Writing Element.Checked raises PropertyChanged, which sets Control.Checked to the
            // value it already has.
            Element.Checked = e.IsChecked;
        }
    }
}
