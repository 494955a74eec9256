/*
 * Lists rows whose third value is an image name. A tap marks one row with check.png and stores it,
 * and the button later passes that stored row to TapCommand.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;
namespace Jalnerel.Mobile.Pages.Regions
{
	public partial class RegioniOSPage : RegioniOSPageXaml
	{
		readonly RegionViewModel _viewModel;
		private object _selectedItem;
		public RegioniOSPage()
		{
			InitializeComponent();
			BindingContext = _viewModel = new RegionViewModel(Navigation);
			lv.ItemSelected += Lv_ItemSelected;
		}

		private void Lv_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing SelectedItem below raises this event again with null; this return ends that
			// nested call.
			if (null == e.SelectedItem)
			{
				return;
			}
			_selectedItem = ((ListView) sender).SelectedItem;
			((ListView)sender).SelectedItem = null;
			// Tuple == compares references, so only the tapped instance gets check.png, and every
			// row becomes a new tuple.
			_viewModel.ItemList = _viewModel.ItemList.Select(item => new Tuple<Guid, string, string>(item.Item1, item.Item2,
					item == (Tuple<Guid, string, string>)e.SelectedItem ? "check.png" : "blank44.png")).ToObservableCollection();
			OnPropertyChanged("ItemList");
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			while (_viewModel.ItemList == null || !_viewModel.ItemList.Any())
			{
				await Task.Delay(1);
			}
		}

		private void BnNe_OnClicked(object sender, EventArgs e)
		{
			if (ViewModel.TapCommand.CanExecute(_selectedItem))
			{
				ViewModel.TapCommand.Execute(_selectedItem);
			}
		}
	}
}
