/*
 * Abstract base page bound to a FeedbackViewModel obtained from ViewModelLocator.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
    public abstract class FeedbackPage_IOSXaml : ModelBoundContentPage<FeedbackViewModel>
    {
        protected FeedbackPage_IOSXaml()
        {
        }

    }
}
