/*
 * A tabbed personal discount page turns AnonymAccessEnable off before loading its XAML. It then
 * binds a PersonalDiscountViewModel built with the page's navigation. Selecting a coupon clears
 * the selection at once, and selecting a club news item forwards it to the view model's tap
 * command.
 */
using Jalnerel.Data.Models;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
	public abstract class PersonalDiscountPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundTabbedPage<Jalnerel.Mobile.ViewModels.PersonalDiscountViewModel>
	{	
	}


	public partial class PersonalDiscountPage : PersonalDiscountPageXaml
	{
		public PersonalDiscountPage()
		{
		    AnonymAccessEnable = false;
			InitializeComponent();
			
			BindingContext = new PersonalDiscountViewModel(Navigation);
		}

		void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var listView = sender as ListView;
			// Only CouponModel items are cleared, and clearing raises the event again with a null
			// item, which this check skips.
			if (listView.SelectedItem != null && listView.SelectedItem is CouponModel)
			{
				listView.SelectedItem = null;
			}
		}

		void clubNews_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var listView = sender as ListView;
			// The item runs only if the command exists and CanExecute allows it.
			if (listView.SelectedItem != null && ViewModel.TapClubNewsCommand != null && ViewModel.TapClubNewsCommand.CanExecute(listView.SelectedItem))
			{
				ViewModel.TapClubNewsCommand.Execute(listView.SelectedItem);
			}
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}
	}
}
