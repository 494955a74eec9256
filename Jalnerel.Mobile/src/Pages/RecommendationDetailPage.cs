using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
    /// <summary>
    /// A recommended list with its products, shown as a new shopping list to create from it.
    /// </summary>
    public class RecommendationDetailPage : NewPurchasePage
    {
        public RecommendationDetailPage(RecommendationDetailModel model)
            : base(new NewPurchaseViewModel(null, model, App.RecommendationService.GetAllByRecommendedList(model.Id)))
        {
            ViewModel.Navigation = Navigation;
        }
    }

    /// <summary>
    /// The iOS recommendation page: the same screen as RecommendationDetailPage.
    /// </summary>
    public class RecommendationPage_iOS : RecommendationDetailPage
    {
        public RecommendationPage_iOS(RecommendationDetailModel model) : base(model)
        {
        }
    }
}
