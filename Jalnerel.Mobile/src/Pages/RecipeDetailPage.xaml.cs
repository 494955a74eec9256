/*
 * Shows one recipe. The constructor seeds a RecipeDetailVewModel with the recipe, titles the page
 * with the recipe's name and adds a RecipeDetail toolbar item. While the page is visible, it
 * handles DISPLAY_SHEET messages by showing an action sheet and handing any chosen button except
 * Cancel to the message's action.
 */
using System;
using System.Runtime.CompilerServices;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.ToolbarItems;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
	public partial class RecipeDetailPage : RecipeDetailPageXaml
	{
		public RecipeDetailPage (RecipeSimple recipe)
		{
			InitializeComponent ();
            BindingContext = new RecipeDetailVewModel(Navigation) {Item = recipe};
            Title = recipe.Name;
            ToolbarItems.Add(new RecipeDetail(ViewModel, Navigation, this));
		}

        protected override void OnAppearing()
        {
            MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async sender =>
            {
                if (sender == null) { return; }

                var source = sender;
                var btn = await DisplayActionSheet(source.Title, source.Cancel, source.Destruction, source.Buttons);

                // A null result or the Cancel text means nothing was picked, so Action is not
                // called.
                if (btn != null && !btn.Equals(source.Cancel))
                {
                    source.Action?.Invoke(btn);
                }
            }, null);
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<DisplayAlertParams>(this, "DISPLAY_SHEET");
            base.OnDisappearing();
        }
	}
}
