/*
 * Adds a grid column index and select and bind commands to RecipeSimple.
 */
using System.Windows.Input;

public class RecipeExt : Jalnerel.Mobile.RecipeSimple
{
	public RecipeExt ()
	{
	}

	public int ColumnNumber { get;set;}
	public ICommand SelectRecipeCommand  { get;set;}
	public ICommand BindCommand  { get;set;}
}
