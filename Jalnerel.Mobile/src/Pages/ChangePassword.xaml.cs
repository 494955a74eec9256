/*
 * Password change page whose binding context is a ChangePasswordViewModel built with the page's
 * Navigation.
 */
using Jalnerel.Mobile.Pages.Base;
using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.Validators;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Services;

namespace Jalnerel.Mobile.Pages
{
    public partial class ChangePassword : ChangePasswordXaml
    {
        public ChangePassword()
        {
            InitializeComponent();
            BindingContext = new ChangePasswordViewModel(Navigation);
        }
    }

    /// <summary>
    /// Non-generic base type for the XAML, fixing the view model type.
    /// </summary>
    public abstract class ChangePasswordXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.ChangePasswordViewModel>
    {

    }
}
