/*
 * View model for a recipes screen that keeps bindable state (a menu of name/colour pairs, a group
 * colour, the current recipe list and the recipe group list), each stored through the base class's
 * SetObservableProperty. Setting MenuList also raises RecipeMenuLoaded. TapCommand pushes a detail
 * page for the tapped recipe. ExecuteLoadCommand runs its initialization once, guarded by
 * IsInitialized, and sets IsLoading and IsBusy around it.
 */
using Jalnerel.Mobile.Pages;
using Jalnerel.MobileXF.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.Pages.Common;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.ViewModels.Recipes;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Localize.Resx;
using Jalnerel.Mobile.Theme;
using Jalnerel.Mobile.Extensions;

namespace Jalnerel.Mobile.ViewModels
{
    public class RecipesVewModel : BaseViewModel
    {
        private ObservableCollection<Tuple<string, Color>> _menuList;
        private Color _groupColor;
        private string _demoItem;
        private ObservableCollection<RecipeExt> _currentRecipeGroup;
        private ObservableCollection<RecipeGroupViewModel> _recipeGroupList;

        public RecipesVewModel(INavigation navigation)
            : base(navigation)
        {
            // Starts with an empty collection rather than null, so bindings have a list before
            // anything is loaded.
            RecipeGroupList = Enumerable.Empty<RecipeGroupViewModel>().ToObservableCollection();
        }


        public ObservableCollection<Tuple<string, Color>> MenuList
        {
            get { return _menuList; }
            set
            {
                SetObservableProperty(ref _menuList, value);
                // Raised after the new value is stored, so handlers that read MenuList see the new
                // list; it runs on every set, whatever SetObservableProperty decides.
                RecipeMenuLoaded(this, new EventArgs());
            }
        }

        public event EventHandler RecipeMenuLoaded;

        public Color ColorGroup
        {
            get { return _groupColor; }
            set { SetObservableProperty(ref _groupColor, value); }
        }

        public string DemoItem
        {
            get { return _demoItem; }
            set { SetObservableProperty(ref _demoItem, value); }
        }

        public ObservableCollection<RecipeExt> CurrentRecipeList
        {
            get { return _currentRecipeGroup; }
            set { SetObservableProperty(ref _currentRecipeGroup, value); }
        }

        public ObservableCollection<RecipeGroupViewModel> RecipeGroupList
        {
            get { return _recipeGroupList; }
            set { SetObservableProperty(ref _recipeGroupList, value); }
        }

        public Tuple<string, Color> CurrentGroup { get; set;}

        public ICommand BindCommand
        {
            get
            {
                return new Command(o =>
                {
                });
            }
        }

        /// <summary>
        /// Each read of this getter builds a new Command instance.
        /// </summary>
        public Command TapCommand
        {
            get 
            {
                return new Command(async o =>
                {
                    // The parameter is cast with as, so anything that is not a RecipeExt reaches
                    // the page factory as null.
                    await Navigation.PushAsync(PlatfromPageFactory.GetRecipeDetailPage(o as RecipeExt));
                });
            }
        }

        /// <summary>
        /// Runs its body only while IsInitialized is false, whatever refresh is; after the first
        /// completed run, later calls return at once.
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            if (!IsInitialized)
            {
                IsLoading = IsBusy = true;

				var initializeTask = Task.Factory.StartNew(() =>
				{
					Device.BeginInvokeOnMainThread(() =>
					{
					});
				});
			    await initializeTask;

                // Set only after the awaited task finishes, so a call made while that task runs
                // starts it again.
                IsInitialized = true;
                IsLoading = IsBusy = false;
            }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or observe when the flags are cleared.
        /// </summary>
        public async void LoadRecipeList(Guid recipeGroupId, Color groupColor)
        {
            IsLoading = IsBusy = true;

            await Task.Delay(0);
            IsLoading = IsBusy = false;
        }
    }
}
