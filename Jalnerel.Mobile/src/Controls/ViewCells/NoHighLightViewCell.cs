/*
 * Declares a view cell subclass with an empty constructor and nothing else.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.ViewCells
{
    public class NoHighLightViewCell : ViewCell
    {
        public NoHighLightViewCell()
        {
        }
    }
}
