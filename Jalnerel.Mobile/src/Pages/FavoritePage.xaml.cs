/*
 * Code-behind for the tabbed favorites page: after loading its XAML it binds a new
 * FavoriteViewModel holding this page's Navigation, over a non-generic abstract base.
 */
using Jalnerel.Mobile.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    public partial class FavoritePage : FavoritePageXaml
    {
        public FavoritePage()
        {
            InitializeComponent();

            BindingContext = new FavoriteViewModel { Navigation = Navigation };
            
        }
    }

    public abstract class FavoritePageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundTabbedPage<Jalnerel.Mobile.ViewModels.FavoriteViewModel>
    {
    }
}
