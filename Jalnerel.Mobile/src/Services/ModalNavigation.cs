/*
 * Declares a class holding only a private Xamarin.Forms INavigation field.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Services
{
    public class ModalNavigation
    {
        Xamarin.Forms.INavigation _navigation;
    }
}
