/*
 * Declares a partial Xamarin.Forms ContentPage subclass whose only constructor runs no code.
 */
using Jalnerel.Mobile.Classes;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using FormsToolkit;

namespace Jalnerel.Mobile
{
    public partial class MyProfile : ContentPage
    {

        public MyProfile()
        {
        }
    }
}
