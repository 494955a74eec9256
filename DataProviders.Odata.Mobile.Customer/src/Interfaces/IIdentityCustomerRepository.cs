/*
 * Adds registration, advanced phone, email and social logins, a password update and registration
 * checks to the shared login and logout. Register, the advanced register and login methods and
 * UpdatePassword return a fully qualified Contracts.Shared.Identity, and the requests and checks
 * return a string inside their result.
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using Interfaces.Shared;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by IdentityCustomerOdataRepository.
    /// </summary>
    public interface IIdentityCustomerRepository : IIdentitySharedRepository
    {
        /// <summary>
        /// Takes the username, card number and password as plain strings and takes no session id.
        /// </summary>
        BaseResult<Contracts.Shared.Identity, ResultInfo> Register(string username, string cardNumber, string password);
        BaseResult<string, ResultInfo> RequestAdvancedPhoneEmailRegistration(AdvancedPhoneEmailRegistrationInputParameter parameter);
        BaseResult<string, ResultInfo> RequestMobilePhoneVerification(MobilePhoneVerificationInputParameter parameter);
        BaseResult<Contracts.Shared.Identity, ResultInfo> AdvancedPhoneEmailRegister(PhoneEmailRegisterInputParameter parameter);
        BaseResult<Contracts.Shared.Identity, ResultInfo> AdvancedPhoneEmailLogin(PhoneOrEmailLoginInputParameter parameter);
        BaseResult<Contracts.Shared.Identity, ResultInfo> AdvancedSocialLogin(SocialLoginInputParameter parameter);
        /// <summary>
        /// The user repository declares an UpdatePassword as well, but that one returns a User
        /// rather than an Identity.
        /// </summary>
        BaseResult<Contracts.Shared.Identity, ResultInfo> UpdatePassword(UpdatePasswordInputParameter parameter);
        BaseResult<string, ResultInfo> CheckEmailForRegistration(TokenInputParameter parameter);
        BaseResult<string, ResultInfo> CheckSmsForRegistration(ConfirmMobilePhoneInputParameter parameter);
    }
}
