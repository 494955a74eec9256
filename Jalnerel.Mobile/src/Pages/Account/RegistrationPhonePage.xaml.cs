using System;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels.Account;

namespace Jalnerel.Mobile.Pages.Account
{
    /// <summary>
    /// Registration by phone: the phone step (isPhone) requests an SMS code, the code step checks
    /// it. The social data, if any, is already kept in RegistrationQuestionnaireViewModel.SocialInfo.
    /// </summary>
    public partial class RegistrationPhonePage : RegistrationPhonePageXaml
    {
        readonly TimeSpan? _timerTimeLeft;

        public RegistrationPhonePage(bool isPhone, SocialData data = null, TimeSpan? timerTimeLeft = null)
        {
            InitializeComponent();
            BindingContext = new RegistrationPhoneViewModel(Navigation) { IsPhone = isPhone };
            _timerTimeLeft = timerTimeLeft;
        }

        /// <summary>
        /// The code step starts the resend countdown, from the time left if the code was requested
        /// earlier.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (ViewModel.IsVisibleCode && !ViewModel.IsTimerVisible)
            {
                await ViewModel.BlockedResendCode(_timerTimeLeft);
            }
        }
    }

    public abstract class RegistrationPhonePageXaml : ModelBoundContentPage<RegistrationPhoneViewModel> { }
}
