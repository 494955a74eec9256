/*
 * Covers changes to a contact's profile: reading and updating the contact, changing or verifying
 * its mobile phone and email address, and binding cards, an address, social accounts, an org unit,
 * product articles, interests and children. Most operations take one parameter object and return a
 * BaseResult typed with ResultInfo, while a few return only a nullable key.
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ContactCustomerOdataRepository.
    /// </summary>
    public interface IContactCustomerRepository : IGetOneRepository<Contact, Guid>, IUpdateRepository<Contact, Guid>
    {
        BaseResult<string, ResultInfo> RequestMobilePhoneUpdate(RequestSmsInputParameter parameter);
        BaseResult<string, ResultInfo> ResendSmsForMobilePhoneUpdate(ResendSmsInputParameter parameter);
        BaseResult<string, ResultInfo> UpdateEmailAddress(UpdateEmailAddressInputParameter parameter);
        /// <summary>
        /// BindProductArticle and UnbindProductArticle take the same parameter type and return a
        /// bare nullable Guid, with no ResultInfo for the caller to inspect.
        /// </summary>
        Guid? BindProductArticle(BindProductArticleInputParameter parameter);
        Guid? UnbindProductArticle(BindProductArticleInputParameter parameter);
        /// <summary>
        /// Update, inherited from IUpdateRepository, takes the contact entity and returns Guid?;
        /// this method instead takes an EntityInputParameter&lt;Contact&gt; and returns the key
        /// inside a BaseResult.
        /// </summary>
        BaseResult<Guid, ResultInfo> UpdateResulted(EntityInputParameter<Contact> parameter);
        BaseResult<string, ResultInfo> UpdateMobilePhone(UpdateMobilePhoneInputParameter parameter);
        BaseResult<string, ResultInfo> SendSmsForMobilePhoneVerification(SendSmsForMobilePhoneVerificationInputParameter parameter);
        BaseResult<Guid, ResultInfo> VerifyMobilePhone(VerifyMobilePhoneInputParameter parameter);
        BaseResult<string, ResultInfo> RequestEmailAddressUpdate(RequestEmailAddressUpdateInputParameter parameter);
        /// <summary>
        /// ResendEmailForEmailAddressUpdate, ConfirmEmailAddress and VerifyEmailAddress all take a
        /// TokenInputParameter.
        /// </summary>
        BaseResult<string, ResultInfo> ResendEmailForEmailAddressUpdate(TokenInputParameter parameter);
        BaseResult<Guid, ResultInfo> ConfirmEmailAddress(TokenInputParameter parameter);
        BaseResult<Guid, ResultInfo> ConfirmMobilePhone(ConfirmMobilePhoneInputParameter parameter);
        Guid? BindOrgUnit(BindOrgUnitInputParameter parameter);
        BaseResult<Guid, ResultInfo> BindCard(BindContactCardInputParameter parameter);
        BaseResult<Guid, ResultInfo> BlockCard(BlockCardInputParameter parameter);
        Guid? UpdateInterests(UpdateInterestsInputParameter parameter);
        BaseResult<string, ResultInfo> SendEmailForEmailAddressVerification(SendTokenForEmailEmailAddressVerification parameter);
        BaseResult<Guid, ResultInfo> UpdateChildren(ContactUpdateChildrenInputParameter parameter);
        BaseResult<Guid, ResultInfo> BindAddress(BindAddressInputParameter parameter);
        BaseResult<Guid, ResultInfo> VerifyEmailAddress(TokenInputParameter parameter);
        BaseResult<Guid, ResultInfo> BindSocialAccount(BindSocialAccountInputParameter parameter);
        BaseResult<Guid, ResultInfo> UnbindSocialAccount(UnbindSocialAccountInputParameter parameter);
    }
}
