/*
 * Hosts recipe group tabs. On each tab change, it treats the current child as a RecipeGroupPage
 * and loads that group's recipes through the view model on a background task. While the page is
 * visible, RECIPE_UPDATE messages reset the view model's IsInitialized flag to false.
 */
using System;
using System.Threading.Tasks;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    public partial class RecipesPage : RecipesPageXaml
    {
        public Color DefaultTabNavigationColor { get; set; } = Color.Blue;
        public string CurrentColor { get; set; } = "AAAAA";

        public RecipesPage()
        {
            InitializeComponent();
            BindingContext = new RecipesVewModel(Navigation);
        }

        private void RecipesPage_OnCurrentPageChanged(object sender, EventArgs e)
        {
            var recipesPages = (RecipesPage) sender;
            // Every child tab must be a RecipeGroupPage, because any other page type makes this
            // cast throw.
            var currentPage = (Pages.Recipes.RecipeGroupPage)recipesPages.CurrentPage;

            Task.Run(() =>
            {
                ViewModel.LoadRecipeList(currentPage.RecipeGroupId, currentPage.GroupColor);
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe<string>(this, "RECIPE_UPDATE", sender =>
            {
                ViewModel.IsInitialized = false;
            }, null);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<string>(this, "RECIPE_UPDATE");
        }
    }
}
