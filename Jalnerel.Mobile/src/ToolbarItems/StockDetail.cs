/*
 * Toolbar share button for a stock detail item. Tapping it shows an action sheet of social
 * networks. On iOS the choice pushes a modal sharing page; on other platforms it calls the
 * ISocialSharing dependency service. Both paths pass the item's title and description, joined by a
 * newline, and its image URL.
 */
using System;
using System.Collections.Generic;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages.Recipes;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ToolbarItems
{
	public class StockDetail : ToolbarItem
	{
		readonly StockDetailViewModel _viewModel;
		readonly INavigation _navigation;
		readonly ContentPage _currentPage;

		/// <summary>
		/// The list order fixes the switch cases: index 0 is VK and index 1 is FB.
		/// </summary>
		readonly List<string> _testDictionary = new List<string>
		{
			AppResources.TextVK,
			AppResources.TextFB
		};

		public StockDetail(StockDetailViewModel viewModel, INavigation navigation, ContentPage currentPage)
		{
			Icon = new FileImageSource {File = "share.png"};
			_viewModel = viewModel;
			_navigation = navigation;
			_currentPage = currentPage;

			Command = new Command(async o =>
			{
				string action = await _currentPage.DisplayActionSheet(AppResources.SharePromoVia, AppResources.TextCancel, null,
					_testDictionary.ToArray());
				// Cancel or dismissal returns text not in the list, so IndexOf gives -1 and no
				// case runs.
				switch (_testDictionary.IndexOf(action))
				{
					case 0: //VK
						if (Device.OS == TargetPlatform.iOS)
						{
							// _viewModel.Item is read at tap time, so the current item is shared,
							// not the one present at construction.
							_navigation.PushModalAsync(new VKSharingPage($"{_viewModel.Item.Title}\n{_viewModel.Item.Description}", _viewModel.Item.ImageURL));
						}
						else
						{
							DependencyService.Get<ISocialSharing>().SharingVK($"{_viewModel.Item.Title}\n{_viewModel.Item.Description}", _viewModel.Item.ImageURL);
						}
						break;
					case 1: //FB

						if (Device.OS == TargetPlatform.iOS)
						{
							_navigation.PushModalAsync(new FBSharingPage($"{_viewModel.Item.Title}\n{_viewModel.Item.Description}", _viewModel.Item.ImageURL));
						}
						else
						{
							DependencyService.Get<ISocialSharing>().SharingFB($"{_viewModel.Item.Title}\n{_viewModel.Item.Description}", _viewModel.Item.ImageURL);
						}
						break;
				}
			});
		}
	}
}
