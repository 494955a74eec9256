/*
 * Exposes a RecipeGroup and a bindable RecipeList whose setter raises change notification through
 * SetObservableProperty; ExecuteLoadCommand completes without doing anything.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.ViewModels.Base;

namespace Jalnerel.Mobile.ViewModels.Recipes
{
    public class RecipeGroupViewModel : BaseViewModel
    {
        private ObservableCollection<RecipeExt> _recipeList;

        /// <summary>
        /// Passes null to the base constructor, so no INavigation is supplied.
        /// </summary>
        public RecipeGroupViewModel() : base(null)
        {
        }

        public ObservableCollection<RecipeExt> RecipeList
        {
            get { return _recipeList; }
            set
            {
                SetObservableProperty(ref _recipeList, value);
            }
        }

        public RecipeGroup RecipeGroup { get; set; }


        public override async Task ExecuteLoadCommand(bool refresh)
        {
        }
    }
}
