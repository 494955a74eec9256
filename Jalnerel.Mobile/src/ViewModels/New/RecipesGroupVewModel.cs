/*
 * View model holding observable lists of recipes and recipe groups for binding. Its load command
 * runs at most once per instance: the flag is set on the first call, and later calls return at
 * once. The load body defines a hex-colour parser that falls back to the default recipe colour
 * when parsing throws, then awaits an empty background task. The recipe list helper returns a new
 * empty list whatever its arguments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.DAL;
using Jalnerel.SocialLib.DataContracts;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Constants;

namespace Jalnerel.Mobile.ViewModels.New
{
	public class RecipesGroupVewModel : BaseViewModel
	{
		public RecipesGroupVewModel(INavigation navigation) : base(navigation) {
		}

		ObservableCollection<RecipeExt> _recipeList;
		public ObservableCollection<RecipeExt> RecipeList {
			get { return _recipeList; }
			set { SetObservableProperty (ref _recipeList, value); }
		}

		ObservableCollection<RecipeGroup> _recipeGroupList;
		public ObservableCollection<RecipeGroup> RecipeGroupList {
			get { return _recipeGroupList; }
			set { SetObservableProperty(ref _recipeGroupList, value); }
		}

		bool isFirst = false;

		public override async Task ExecuteLoadCommand(bool refresh)
		{
			if (isFirst == true) {
				return;
			} else {
				isFirst = true;
			}

			// Helper to parse a hex color string
			Func<string, Color> ParseColor = (c) => {
				try {
					return Color.FromHex(c);
				} catch {
					return Colors.RecipeDefaultColor;
				}
			};


			await Task.Factory.StartNew(() =>
			{
			});
		}

		List<global::RecipeExt> GetRecipeList(Guid recipeGroupId, Color groupColor)
		{
		    return new List<global::RecipeExt>();
		}

	}
}
