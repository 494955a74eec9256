/*
 * Creates an InquiryIdentity from an inquiry token. CreateByInquiryToken posts the
 * TokenInputParameter to the matching service action through the single-type-argument Post of
 * BaseOdataRepository, which returns the result as a BaseResult with ResultInfo. The constructor
 * only hands the OData client to that base.
 */
using System;
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Questionary;
using Contracts.Shared.Results;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Odata.Mobile.Shared.Repositories;
using Interfaces.Customer;

namespace DataProviders.Odata.Mobile.Customer
{
    /// <summary>
    /// The inquiry identity customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class InquiryIdentityCustomerOdataRepository : BaseOdataRepository<InquiryIdentity, Guid>, IInquiryIdentityCustomerRepository
    {
        #region Constructors and Destructors

        public InquiryIdentityCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }
        #endregion

        public BaseResult<InquiryIdentity, ResultInfo> CreateByInquiryToken(TokenInputParameter parameter)
        {
            return Post<TokenInputParameter>(parameter, "CreateByInquiryToken");
        }
    }
}
