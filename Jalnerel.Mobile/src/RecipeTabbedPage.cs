/*
 * Tabbed page subclass with an empty constructor and no members of its own.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile {
	public class RecipeTabbedPage : TabbedPage 
	{
		public RecipeTabbedPage ()
		{
		}
	}
}
