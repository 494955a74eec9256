/*
 * A RadioGroup subclass that adds nothing beyond passing the context to the base constructor.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Widget;

namespace Jalnerel.Mobile.Droid.Renderers
{
    public class RadioButtonEx : RadioGroup
    {
        public RadioButtonEx(Context context) : base(context)
        {
        }
    }
}
