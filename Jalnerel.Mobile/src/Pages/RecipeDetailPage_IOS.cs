namespace Jalnerel.Mobile.Pages
{
    /// <summary>
    /// The iOS recipe page: the same screen as RecipeDetailPage.
    /// </summary>
    public class RecipeDetailPage_IOS : RecipeDetailPage
    {
        public RecipeDetailPage_IOS(RecipeSimple recipe) : base(recipe)
        {
        }
    }
}
