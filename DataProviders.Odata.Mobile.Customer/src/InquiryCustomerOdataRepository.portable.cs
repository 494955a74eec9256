/*
 * Customer-side inquiry repository that lists a contact's inquiries, generates an inquiry token,
 * marks an inquiry started or completed for a contact, and exposes a get for a single inquiry.
 * Queries use GetEntitySet and writes use PostForString, both from BaseOdataRepository<Inquiry,
 * Guid>, which receives the OData client from the constructor.
 */
using System.Collections.Generic;

using Common.Mobile;

using Contracts.Customer;

using Contracts.Questionary;
using Contracts.Questionary.Parameters;

namespace DataProviders.Odata.Mobile.Customer
{
    using System;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;

    /// <summary>
    /// The inquiry customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class InquiryCustomerOdataRepository : BaseOdataRepository<Inquiry, Guid>, IInquiryCustomerRepository
    {
        #region Constructors and Destructors

        public InquiryCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }
        #endregion

        #region Public Methods

        public IEnumerable<Inquiry> GetAllByContact(Guid? sessionId, Guid? contactId)
        {
            return this.GetEntitySet(new {sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
        }

        public Contracts.Shared.Results.BaseResult<string, Contracts.Shared.Results.ResultInfo> GenerateToken(GenerateInquiryTokenInputParameter parameter)
        {
            // Returns the token as the string value of the BaseResult.
            return this.PostForString<GenerateInquiryTokenInputParameter, string>(parameter, "GenerateToken");
        }

        public Contracts.Shared.Results.BaseResult<Guid, Contracts.Shared.Results.ResultInfo> CompleteForContact(InquiryChangeStatusInputParameter parameter)
        {
            // StartForContact and CompleteForContact share InquiryChangeStatusInputParameter; only
            // the action string tells them apart.
            return this.PostForString<InquiryChangeStatusInputParameter, Guid>(parameter, "CompleteForContact");
        }

        public Contracts.Shared.Results.BaseResult<Guid, Contracts.Shared.Results.ResultInfo> StartForContact(InquiryChangeStatusInputParameter parameter)
        {
            return this.PostForString<InquiryChangeStatusInputParameter, Guid>(parameter, "StartForContact");
        }

        Inquiry IInquiryCustomerRepository.Get(Guid? sessionId, Guid? id)
        {
            // This explicit implementation is not visible to name lookup inside the class, so
            // this.Get binds to the inherited Get rather than to itself, and no recursion occurs.
            return this.Get(sessionId, id);
        }

        #endregion
    }
}
