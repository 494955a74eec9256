/*
 * Shows a feedback entry's details by binding a FeedbackDetailViewModel that wraps the given
 * FeedbackModel; the parameterless constructor only loads the XAML.
 */
using Jalnerel.Mobile.SharedServices.Feedback;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackDetailPage : FeedbackDetailPageXaml
    {
        FeedbackDetailViewModel viewModel;

        public Page MainPage => Xamarin.Forms.Application.Current.MainPage;

        public FeedbackDetailPage()
        {
            InitializeComponent();
        }

        public FeedbackDetailPage(FeedbackModel model)
        {
            InitializeComponent();            
            // Navigation comes from the application's main page, not this page, so
            // Application.Current.MainPage must already be set, and the view model's navigation
            // goes onto the main page's stack.
            viewModel = new FeedbackDetailViewModel(MainPage.Navigation) { Item = model };

            BindingContext=viewModel; 
        }
    }

    public abstract class FeedbackDetailPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<FeedbackDetailViewModel>
    { }
}
