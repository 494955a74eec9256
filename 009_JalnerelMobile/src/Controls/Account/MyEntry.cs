using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    /// <summary>
    /// The entry of the account forms; the platform renderers style it.
    /// </summary>
    public class MyEntry : Entry
    {
    }
}
