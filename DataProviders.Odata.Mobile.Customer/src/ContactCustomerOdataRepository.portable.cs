/*
 * Customer-side contact actions over OData: changing and verifying phone and email; binding cards,
 * addresses, org units, social accounts, product articles, interests and children; and a resulted
 * update. Each method posts its parameter object to one named service action through a base helper
 * inherited via ContactSharedOdataRepository, which receives the OData client from the
 * constructor. Most methods use PostForString and return a BaseResult with ResultInfo.
 * BindProductArticle, UnbindProductArticle, BindOrgUnit and UpdateInterests use Post instead and
 * return only a nullable Guid. The class defines no reads itself; single gets come from its base.
 */
using Contracts.Customer.Parameters;
using Contracts.Shared;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;

namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Contracts.Customer;
    using Contracts.Shared;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;
    using Interfaces.Shared.BaseRepositories;

    /// <summary>
    /// The contact customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class ContactCustomerOdataRepository : ContactSharedOdataRepository, IContactCustomerRepository, IGetOneRepository<Contact, Guid>, IUpdateRepository<Contact, Guid>
    {
        public ContactCustomerOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }

        #region Public Methods

        public BaseResult<string, ResultInfo> RequestMobilePhoneUpdate(RequestSmsInputParameter parameter)
        {
            // The BaseResult here carries a string value. Comparable steps such as
            // VerifyMobilePhone and ConfirmMobilePhone carry a Guid instead, so callers must read
            // each result by its own type.
            return this.PostForString<RequestSmsInputParameter, string>(parameter, "RequestMobilePhoneUpdate");
        }

        public BaseResult<string, ResultInfo> ResendSmsForMobilePhoneUpdate(ResendSmsInputParameter parameter)
        {
            return this.PostForString<ResendSmsInputParameter, string>(parameter, "ResendSmsForMobilePhoneUpdate");
        }

        public BaseResult<string, ResultInfo> UpdateEmailAddress(UpdateEmailAddressInputParameter parameter)
        {
            return this.PostForString<UpdateEmailAddressInputParameter, string>(parameter, "UpdateEmailAddress");
        }

        public Guid? BindProductArticle(BindProductArticleInputParameter parameter)
        {
            // Post rather than PostForString, so the caller gets a nullable Guid and no
            // ResultInfo.
            return this.Post<BindProductArticleInputParameter, Guid>(parameter, "BindProductArticle");
        }

        public Guid? UnbindProductArticle(BindProductArticleInputParameter parameter)
        {
            // Takes the same BindProductArticleInputParameter as BindProductArticle; only the
            // action name differs.
            return this.Post<BindProductArticleInputParameter, Guid>(parameter, "UnbindProductArticle");
        }

        public BaseResult<Guid, ResultInfo> UpdateResulted(EntityInputParameter<Contact> parameter)
        {
            // Sends to the service action named Update, not UpdateResulted, and wraps the contact
            // in EntityInputParameter, so the reply comes back as a BaseResult with ResultInfo.
            return this.PostForString<EntityInputParameter<Contact>, Guid>(parameter, "Update");
        }

        public BaseResult<string, ResultInfo> UpdateMobilePhone(UpdateMobilePhoneInputParameter parameter)
        {
            return this.PostForString<UpdateMobilePhoneInputParameter, string>(parameter, "UpdateMobilePhone");
        }

        public BaseResult<string, ResultInfo> SendSmsForMobilePhoneVerification(SendSmsForMobilePhoneVerificationInputParameter parameter)
        {
            return this.PostForString<SendSmsForMobilePhoneVerificationInputParameter, string>(parameter, "SendSmsForMobilePhoneVerification");
        }

        public BaseResult<Guid, ResultInfo> VerifyMobilePhone(VerifyMobilePhoneInputParameter parameter)
        {
            return this.PostForString<VerifyMobilePhoneInputParameter, Guid>(parameter, "VerifyMobilePhone");
        }

        public BaseResult<string, ResultInfo> RequestEmailAddressUpdate(RequestEmailAddressUpdateInputParameter parameter)
        {
            return this.PostForString<RequestEmailAddressUpdateInputParameter, string>(parameter, "RequestEmailAddressUpdate");
        }

        public BaseResult<string, ResultInfo> ResendEmailForEmailAddressUpdate(TokenInputParameter parameter)
        {
            // ResendEmailForEmailAddressUpdate, ConfirmEmailAddress and VerifyEmailAddress all
            // take the same TokenInputParameter, so the action string alone decides what the
            // service does with the token.
            return this.PostForString<TokenInputParameter, string>(parameter, "ResendEmailForEmailAddressUpdate");
        }

        public BaseResult<Guid, ResultInfo> ConfirmEmailAddress(TokenInputParameter parameter)
        {
            return this.PostForString<TokenInputParameter, Guid>(parameter, "ConfirmEmailAddress");
        }

        public BaseResult<Guid, ResultInfo> ConfirmMobilePhone(ConfirmMobilePhoneInputParameter parameter)
        {
            return this.PostForString<ConfirmMobilePhoneInputParameter, Guid>(parameter, "ConfirmMobilePhone");
        }

        public Guid? BindOrgUnit(BindOrgUnitInputParameter parameter)
        {
            // Returns a nullable Guid through Post, so no ResultInfo reaches the caller.
            return this.Post<BindOrgUnitInputParameter, Guid>(parameter, "BindOrgUnit");
        }

        public BaseResult<Guid, ResultInfo> BindCard(BindContactCardInputParameter parameter)
        {
            return this.PostForString<BindContactCardInputParameter, Guid>(parameter, "BindCard");
        }

        public BaseResult<Guid, ResultInfo> BlockCard(BlockCardInputParameter parameter)
        {
            return this.PostForString<BlockCardInputParameter, Guid>(parameter, "BlockCard");
        }

        public Guid? UpdateInterests(UpdateInterestsInputParameter parameter)
        {
            // Uses Post, like BindOrgUnit, and returns a nullable Guid without ResultInfo.
            return
                this.Post<UpdateInterestsInputParameter, Guid>(parameter, "UpdateInterests");
        }

        public BaseResult<string, ResultInfo> SendEmailForEmailAddressVerification(SendTokenForEmailEmailAddressVerification parameter)
        {
            // Returns a string value in its BaseResult, as its SMS counterpart
            // SendSmsForMobilePhoneVerification does.
            return this.PostForString<SendTokenForEmailEmailAddressVerification, string>(parameter, "SendEmailForEmailAddressVerification");
        }

        public BaseResult<Guid, ResultInfo> UpdateChildren(ContactUpdateChildrenInputParameter parameter)
        {
            // The children travel inside ContactUpdateChildrenInputParameter, and the result value
            // is a Guid.
            return this.PostForString<ContactUpdateChildrenInputParameter, Guid>(parameter, "UpdateChildren");
        }

        public BaseResult<Guid, ResultInfo> BindAddress(BindAddressInputParameter parameter)
        {
            return this.PostForString<BindAddressInputParameter, Guid>(parameter, "BindAddress");
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IContactCustomerRepository
        /// reference and not through the class type.
        /// </summary>
        BaseResult<Guid, ResultInfo> IContactCustomerRepository.BindSocialAccount(BindSocialAccountInputParameter parameter)
        {
            return this.PostForString<BindSocialAccountInputParameter, Guid>(parameter, "BindSocialAccount");
        }

        BaseResult<Guid, ResultInfo> IContactCustomerRepository.UnbindSocialAccount(UnbindSocialAccountInputParameter parameter)
        {
            return this.PostForString<UnbindSocialAccountInputParameter, Guid>(parameter, "UnbindSocialAccount");
        }

        /// <summary>
        /// Calls made through IContactCustomerRepository reach this explicit implementation. Calls
        /// on the class type resolve to the public VerifyEmailAddress below, which posts the same
        /// parameter to the same action, so any change must be made in both.
        /// </summary>
        BaseResult<Guid, ResultInfo> IContactCustomerRepository.VerifyEmailAddress(TokenInputParameter parameter)
        {
            return this.PostForString<TokenInputParameter, Guid>(parameter, "VerifyEmailAddress");
        }

        public BaseResult<Guid, ResultInfo> VerifyEmailAddress(TokenInputParameter parameter)
        {
            return this.PostForString<TokenInputParameter, Guid>(parameter, "VerifyEmailAddress");
        }

        #endregion
    }
}
