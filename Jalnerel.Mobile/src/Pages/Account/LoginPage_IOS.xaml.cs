using System;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Account
{
    /// <summary>
    /// Sign-in page over LoginViewModel, shown modally; with isReg it opens phone registration on
    /// its first appearance.
    /// </summary>
    public partial class LoginPage_IOS : LoginPage_IOSXaml
    {
        bool _isReg;

        public LoginPage_IOS(bool isReg)
        {
            InitializeComponent();
            BindingContext = new LoginViewModel { Navigation = Navigation };
            _isReg = isReg;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_isReg)
            {
                _isReg = false;
                ViewModel.RegisterCommand.Execute(null);
            }
        }

        /// <summary>
        /// Closes the modal login and leaves the user signed out.
        /// </summary>
        void OnCancelClicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }
    }

    public abstract class LoginPage_IOSXaml : ModelBoundContentPage<LoginViewModel> { }
}
