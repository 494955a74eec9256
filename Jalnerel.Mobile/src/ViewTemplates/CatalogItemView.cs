/*
 * Code-behind for a reusable XAML content view, with no added logic.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewTemplates
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class CatalogItemView : ContentView
	{
		public CatalogItemView()
		{
			// Builds the child views declared in the XAML markup.
			InitializeComponent();
		}
	}
}
