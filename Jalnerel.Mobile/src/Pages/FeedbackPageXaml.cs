/*
 * Closes ModelBoundContentPage over FeedbackViewModel as a non-generic abstract base for feedback
 * pages.
 */
namespace Jalnerel.Mobile.Pages
{
    using Jalnerel.Mobile.Localize;
    using Jalnerel.Mobile.Models;
    using Jalnerel.Mobile.Pages.Base;
    using Jalnerel.Mobile.ViewModels;
    using Xamarin.Forms;

    public abstract class FeedbackPageXaml : ModelBoundContentPage<FeedbackViewModel> 
    {
    }
}
