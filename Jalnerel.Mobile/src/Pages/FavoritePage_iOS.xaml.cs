/*
 * Same setup as the tabbed favorites page, but based on a content page: after InitializeComponent
 * it binds a new FavoriteViewModel holding this page's Navigation.
 */
using Jalnerel.Mobile.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    public partial class FavoritePage_IOS : FavoritePage_IOSXaml
    {
        public FavoritePage_IOS()
        {
            InitializeComponent();

            BindingContext = new FavoriteViewModel { Navigation = Navigation };
        }
    }


    public abstract class FavoritePage_IOSXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.FavoriteViewModel>
    {
    }
}
