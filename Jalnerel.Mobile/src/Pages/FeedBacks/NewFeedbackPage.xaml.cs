/*
 * Hands this page to both pickers through CurrentPage, then sets the binding context.
 */
using Jalnerel.Mobile.ViewModels.Feedbacks;

namespace Jalnerel.Mobile.Pages.FeedBacks
{
    public abstract class NewFeedbackPageXaml : BasePhotoPage<NewFeedbackViewModel>
    {
    }

    public partial class NewFeedbackPage : NewFeedbackPageXaml
    {
        public NewFeedbackPage()
        {
            InitializeComponent();
            choiseSubject.CurrentPage = this;
            choiseRegion.CurrentPage = this;
            BindingContext = VM;
        }
    }
}
