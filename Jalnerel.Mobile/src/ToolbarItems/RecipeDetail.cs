/*
 * Tapping the share button asks for a network in an action sheet and shares the recipe's name and
 * description, one per line, with its icon: on iOS through a modal sharing page, elsewhere through
 * the platform's ISocialSharing service.
 */
using System.Collections.Generic;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages.Recipes;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ToolbarItems
{
	/// <summary>
	/// Share button of the recipe page: VK or FB, as StockDetail does for a promotion.
	/// </summary>
	public class RecipeDetail : ToolbarItem
	{
		readonly List<string> _networks = new List<string> { AppResources.TextVK, AppResources.TextFB };

		public RecipeDetail(RecipeDetailVewModel viewModel, INavigation navigation, ContentPage currentPage)
		{
			Icon = new FileImageSource { File = "share.png" };

			Command = new Command(async o =>
			{
				var action = await currentPage.DisplayActionSheet(null, AppResources.TextCancel, null, _networks.ToArray());
				var text = $"{viewModel.Item.Name}\n{viewModel.Item.Description}";
				// The cases follow the list order, 0 VK and 1 FB; cancelling gives Cancel's text
				// or null, neither in the list, so IndexOf gives -1 and nothing is shared.
				switch (_networks.IndexOf(action))
				{
					case 0:
						if (Device.RuntimePlatform == Device.iOS)
							await navigation.PushModalAsync(new VKSharingPage(text, viewModel.Item.IconUrl));
						else
							DependencyService.Get<ISocialSharing>().SharingVK(text, viewModel.Item.IconUrl);
						break;
					case 1:
						if (Device.RuntimePlatform == Device.iOS)
							await navigation.PushModalAsync(new FBSharingPage(text, viewModel.Item.IconUrl));
						else
							DependencyService.Get<ISocialSharing>().SharingFB(text, viewModel.Item.IconUrl);
						break;
				}
			});
		}
	}
}
