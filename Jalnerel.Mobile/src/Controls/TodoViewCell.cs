/*
 * Declares a view cell subclass that adds no members of its own.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    public class TodoViewCell : ViewCell
    {
        public TodoViewCell()
        {
        }
    }
}
