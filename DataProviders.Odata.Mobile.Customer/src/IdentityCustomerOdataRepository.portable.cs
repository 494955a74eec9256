/*
 * Customer-side identity actions over OData: registration by card or by phone or email, SMS and
 * email checks during registration, phone, email and social login, logout, and password change.
 * Every method posts a parameter object to one named service action through helpers inherited via
 * IdentitySharedOdataRepository, which receives the OData client from the constructor. Methods
 * that return an Identity use the single-type-argument Post, while the check and request steps use
 * PostForString with a string value.
 */
using Contracts.Shared.Results;

namespace DataProviders.Odata.Mobile.Customer
{
    using System;

    using Contracts.Customer;
    using Contracts.Customer.Parameters;

    using Contracts.Shared.Parameters;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;

    /// <summary>
    /// The identity customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class IdentityCustomerOdataRepository : IdentitySharedOdataRepository, IIdentityCustomerRepository, IIdentitySharedRepository
    {
        #region Constructors and Destructors

        public IdentityCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        #endregion
        
        #region Public Methods

        public BaseResult<Contracts.Shared.Identity, ResultInfo> Register(string username, string cardNumber, string password)
        {
            // Register is the only method here that builds its own parameter. The password goes
            // into CodeWord, and Ip is filled with a new random GUID string, so each call sends a
            // different Ip value.
            var parameter = new RegistrationInputParameter
            {
                Username = username,
                CardNumber = cardNumber,
                CodeWord = password,
                Ip = Guid.NewGuid().ToString()
            };

            // The single-type-argument Post returns BaseResult<Identity, ResultInfo> for this
            // parameter type.
            return this.Post<RegistrationInputParameter>(parameter, "Register");
        }

        public BaseResult<string, ResultInfo> RequestAdvancedPhoneEmailRegistration(AdvancedPhoneEmailRegistrationInputParameter parameter)
        {
            return this.PostForString<AdvancedPhoneEmailRegistrationInputParameter, string>(parameter, "RequestAdvancedPhoneEmailRegistration");
        }

        public BaseResult<string, ResultInfo> RequestMobilePhoneVerification(MobilePhoneVerificationInputParameter parameter)
        {
            return this.PostForString<MobilePhoneVerificationInputParameter, string>(parameter, "RequestMobilePhoneVerification");
        }

        public BaseResult<Contracts.Shared.Identity, ResultInfo> AdvancedPhoneEmailRegister(PhoneEmailRegisterInputParameter parameter)
        {
            return this.Post<PhoneEmailRegisterInputParameter>(parameter, "AdvancedPhoneEmailRegister");
        }

        public BaseResult<Contracts.Shared.Identity, ResultInfo> AdvancedPhoneEmailLogin(PhoneOrEmailLoginInputParameter parameter)
        {
            return this.Post<PhoneOrEmailLoginInputParameter>(parameter, "AdvancedPhoneEmailLogin");
        }

        public BaseResult<Contracts.Shared.Identity, ResultInfo> AdvancedSocialLogin(SocialLoginInputParameter parameter)
        {
            return this.Post<SocialLoginInputParameter>(parameter, "AdvancedSocialLogin");
        }

        public void Logout(LogoutInputParameter parameter)
        {
            // The result of Post is discarded, so the caller learns nothing about how the logout
            // went.
            this.Post<LogoutInputParameter>(parameter, "Logout");
        }

        public BaseResult<Contracts.Shared.Identity, ResultInfo> UpdatePassword(UpdatePasswordInputParameter parameter)
        {
            return this.Post<UpdatePasswordInputParameter>(parameter, "UpdatePassword");
        }

        public BaseResult<string, ResultInfo> CheckEmailForRegistration(TokenInputParameter parameter)
        {
            // Takes the same TokenInputParameter used for confirming a contact's email; the action
            // name selects the registration check.
            return this.PostForString<TokenInputParameter, string>(parameter, "CheckEmailForRegistration");
        }

        public BaseResult<string, ResultInfo> CheckSmsForRegistration(ConfirmMobilePhoneInputParameter parameter)
        {
            // Takes ConfirmMobilePhoneInputParameter, the same type
            // ContactCustomerOdataRepository.ConfirmMobilePhone uses, but posts to the
            // registration check action.
            return this.PostForString<ConfirmMobilePhoneInputParameter, string>(parameter, "CheckSmsForRegistration");
        }
        #endregion
    }
}
