using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    /// <summary>
    /// The line under a field of the account forms.
    /// </summary>
    public class MyBoxView : BoxView
    {
    }
}
