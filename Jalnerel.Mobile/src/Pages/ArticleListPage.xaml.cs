/*
 * The view model is built from the given products and this page's Navigation. A tapped row's
 * detail page also receives that same view model.
 */
using System.Collections.Generic;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
    /// <summary>
    /// The products of one group; a tapped product opens its detail page.
    /// </summary>
    public partial class ArticleListPage : ArticleListPageXaml
    {
        public ArticleListPage(IEnumerable<Product> list)
        {
            InitializeComponent();
            BindingContext = new ArticleListViewModel(Navigation, list);
        }

        /// <summary>
        /// Clearing the selection removes the row highlight. Every item must be an
        /// ExtendedProductDetailModel, or the cast throws.
        /// </summary>
        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            Navigation.PushAsync(new ArticleDetailPage((ExtendedProductDetailModel)e.Item, ViewModel));
        }
    }

    public abstract class ArticleListPageXaml : ModelBoundContentPage<ArticleListViewModel>
    {
    }
}
