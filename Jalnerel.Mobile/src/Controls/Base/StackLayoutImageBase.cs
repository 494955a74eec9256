/*
 * Lays children out left to right, packed at the horizontal start and centred vertically in the
 * parent.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Base
{
    public class StackLayoutImageBase : StackLayout
    {
        public StackLayoutImageBase()
        {
            this.Orientation = StackOrientation.Horizontal;
            this.HorizontalOptions = LayoutOptions.Start;
            this.VerticalOptions = LayoutOptions.Center;
        }
    }
}
