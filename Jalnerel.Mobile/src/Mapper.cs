/*
 * Turns a RecipeModel into a RecipeExt for a two-column list. It copies the model's fields, adds
 * the group color and a column index, and attaches a command that opens the recipe's detail page
 * on the given navigation stack.
 */
using Jalnerel.Mobile.SharedServices.Models;
using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{

    public static class Mapper {

        /// <summary>
        /// isLeft defaults to true, which gives ColumnNumber 0; passing false gives 1.
        /// </summary>
        public static RecipeExt ProductArticleToRecipeExt(INavigation navigation, RecipeModel recipeModel, Color groupColor,  bool isLeft = true) 
        {
            return new RecipeExt { 
                CookDurationMin = recipeModel.CookDurationMin,
                IsFavorite = recipeModel.IsFavorite,
                Id = recipeModel.Id,
                IsActive = recipeModel.IsActive,
                Name = recipeModel.Name,
                Description = recipeModel.Description,
                StartDate = recipeModel.StartDate,
                EndDate = recipeModel.EndDate,
                IconUrl = recipeModel.IconUrl,
                Color = recipeModel.Color,
                ColorGroup = groupColor,
                BindCommand = new Command(_ => { }),
                SelectRecipeCommand =  new Command(async () =>
                    {
                        // The RecipeSimple is built when the command runs, from the captured
                        // recipeModel, so later changes to that model show on the detail page even
                        // though the RecipeExt keeps the values copied at mapping time.
                        var page = Pages.PlatfromPageFactory.GetRecipeDetailPage(new RecipeSimple{
                            CookDurationMin = recipeModel.CookDurationMin,
                            IsFavorite = recipeModel.IsFavorite,
                            Id = recipeModel.Id,
                            IsActive = recipeModel.IsActive,
                            Name = recipeModel.Name,
                            Description = recipeModel.Description,
                            StartDate = recipeModel.StartDate,
                            EndDate = recipeModel.EndDate,
                            IconUrl = recipeModel.IconUrl,
                            Color = recipeModel.Color,
                            ColorGroup = groupColor});
                        page.Title = recipeModel.Name;
                        await navigation.PushAsync(page);
                    }),
                ColumnNumber = isLeft ? 0 : 1
            };        
        }
    }
}
