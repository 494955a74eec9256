/*
 * Behaves exactly like Image: the constructor is empty and both overrides only call the base, with
 * CallerMemberName filling in the property name when none is passed.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Base
{
    public class LSImage : Image
    {

        public LSImage()
        {

        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
        }

        protected override void OnPropertyChanging([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);
        }
    }
}
