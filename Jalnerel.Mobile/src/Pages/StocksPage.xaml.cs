/*
 * Builds the stocks page from its compiled XAML, then binds it to a new stocks view model given
 * this page's navigation.
 */
using Jalnerel.Mobile.Controls;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StocksPage : StocksPageXaml
    {
        public StocksPage()
        {
            InitializeComponent();

            // Each page instance creates its own view model.
            BindingContext = new StocksViewModel(Navigation);
        }
    }
}
