/*
 * Adds strike-through to ExtendedLabel by changing the native TextView's paint flags. UpdateUi
 * runs when the element is attached and again after every property change, so the flag follows
 * IsStrikeThrough over time.
 */
using Jalnerel.Mobile.Controls.Purchases;
using Jalnerel.Mobile.Droid.Renderers;
using System.Net.Mail;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Net.Wifi;
using Android.Text;
using Android.Widget;
using Jalnerel.Mobile.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ExtendedLabel), typeof(ExtendedLabelRender))]
namespace Jalnerel.Mobile.Droid.Renderers
{
	public class ExtendedLabelRender : LabelRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
		    base.OnElementChanged(e);
		    // The cast relies on the export attribute, which binds this renderer to ExtendedLabel
		    // only.
		    var view = (ExtendedLabel) Element;
		    var control = Control;

		    UpdateUi(view, control);
		}
		

		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
            var view = (ExtendedLabel)Element;
            var control = Control;

            UpdateUi(view, control);
        }

		void UpdateUi(ExtendedLabel view, TextView control)
		{
		    if (view.IsStrikeThrough)
		    {
		        // ORs the flag in, keeping any flags already set.
		        control.PaintFlags |= PaintFlags.StrikeThruText;
		    }
		    else
		    {
		        // Replaces the whole flag set with antialiasing, kerning and embedded-bitmap
		        // flags, which drops the strike flag along with any other flag not in this list.
		        control.PaintFlags = PaintFlags.AntiAlias | PaintFlags.DevKernText | PaintFlags.EmbeddedBitmapText;
            }
		}
	}
}
