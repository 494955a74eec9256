/*
 * Creates the recipes group page and binds a view model that is given this page's Navigation.
 */
using Jalnerel.Mobile.ViewModels.New;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.New
{
	public partial class RecipesGroupPage : RecipesGroupPageXaml
	{
		public RecipesGroupPage()
		{
			InitializeComponent();
			BindingContext = new RecipesGroupVewModel(Navigation);
		}

		/// <summary>
		/// Empty handler, so changes to the page collection are accepted and ignored.
		/// </summary>
		void Handle_PagesChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {}
	}
}
