using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
    /// <summary>
    /// Closes the generic page base over ArticleDetailViewModel, giving the page a non-generic
    /// type to derive from.
    /// </summary>
    public abstract class ArticleDetailPageXaml : ModelBoundContentPage<ArticleDetailViewModel>
    {
    }
}
