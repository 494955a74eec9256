/*
 * Base view model for registration screens. The phone and registration confirmation tokens and the
 * phone number are static, so every instance and page shares one set of values.
 * IsConfirmationVisible goes through SetObservableProperty so bindings see its changes. Static
 * helpers map social login data to a SocialType number and turn a typed phone number into +7 form.
 */
using Contracts.Shared.Parameters;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.SocialLib;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Akavache;
using Acr.UserDialogs;
using FormsToolkit;

namespace Jalnerel.Mobile.ViewModels.Account
{
    public class RegistrationCommonViewModel : Base.BaseViewModel
    {
        #region Private

        protected string _token;
        public AdvancedPhoneEmailRegistrationInputParameter ValidatedItem;
        bool _isConfirmationVisible;
        #endregion Private

        #region ctor

        public RegistrationCommonViewModel(Xamarin.Forms.INavigation navigation = null) :
            base(navigation)
        {
        }

        #endregion ctor

        #region Fields

        #region Public

        public static string TokenComfirmPhone { get; set; }

        public static string TokenComfirmRegister { get; set; }

        public static string PhoneNumber { get; set; }

        public bool IsConfirmationVisible
        {
            get { return _isConfirmationVisible; }
            set { SetObservableProperty(ref _isConfirmationVisible, value); }
        }
        #endregion Public
        #endregion Fields

        #region Methods

        #region Public

        public ODataError RegistrationSequenceSteRequestToken(AdvancedPhoneEmailRegistrationInputParameter item)
        {
            var answer = new ODataError();
            return answer;
        }

        public static int? GetSocialType(SocialData data)
        {
            // Null, and any SocialData type other than the two checked below, give null rather
            // than an error.
            if (data == null) return null;

            if (data is FacebookData)
                return (int)SharedServices.Enums.SocialType.Facebook;
            if (data is VKData)
                return (int)SharedServices.Enums.SocialType.Vkonakte;

            return null;
        }

        #endregion Public
        #region Protected

        protected static string NormilizePhoneNumber(string text)
        {
            // Check string
            var normilizedText = string.Empty;

            // Null or whitespace input skips the stripping and yields just "+7".
            if (!string.IsNullOrWhiteSpace(text))
            {
                // Only parentheses, spaces and hyphens are removed, and other characters stay; for
                // example "(999) 123-45-67" becomes "9991234567" and is returned as
                // "+79991234567".
                normilizedText = text.Replace("(", string.Empty).Replace(")", string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty);
            }

            return string.Format(string.Format("+7{0}", normilizedText));
        }
        #endregion Protected
        #endregion Methods
    }
}
