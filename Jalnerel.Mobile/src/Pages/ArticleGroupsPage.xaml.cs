using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.SharedServices.ArticleGroup;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
    /// <summary>
    /// The product groups of one catalogue, two per row; a tapped group opens its products.
    /// </summary>
    public partial class ArticleGroupsPage : ArticleGroupsPageXaml
    {
        public ArticleGroupsPage(ProductCatalogModel item)
        {
            InitializeComponent();
            BindingContext = new ArticleGroupsViewModel(Navigation, item);
        }
    }

    public abstract class ArticleGroupsPageXaml : ModelBoundContentPage<ArticleGroupsViewModel>
    {
    }
}
