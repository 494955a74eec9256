/*
 * Code-behind for an account information page; its constructor only loads the XAML layout.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.Resources;
using Jalnerel.Mobile.Models.Settings;
using Jalnerel.Mobile.Services;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.Account
{
	public partial class InfoPage : ContentPage
	{
        public InfoPage()
		{
            InitializeComponent();
        }
    }
}
