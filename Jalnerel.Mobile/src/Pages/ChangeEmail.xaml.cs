/*
 * Page for entering a new e-mail address; its view model gets this page's navigation so that a
 * successful change can pop the page.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
namespace Jalnerel.Mobile.Pages
{
    public partial class ChangeEmail : ChangeEmailXaml
    {
        public ChangeEmail()
        {
            InitializeComponent();
            BindingContext = new ChangeEmailViewModel(this.Navigation);
        }
    }

    public abstract class ChangeEmailXaml : ModelBoundContentPage<ChangeEmailViewModel> 
    {

    }
}
