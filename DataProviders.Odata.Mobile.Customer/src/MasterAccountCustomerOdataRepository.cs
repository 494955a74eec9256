/*
 * Customer-side master account actions, each posting one parameter object to a named service
 * action through PostForString from BaseOdataRepository<MasterAccount, Guid>, which receives the
 * OData client from the constructor. The class defines no read queries of its own.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;

    using Contracts.Customer;
    using Contracts.Customer.Parameters;
    using Contracts.Shared.Results;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;

    /// <summary>
    /// The master account customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class MasterAccountCustomerOdataRepository : BaseOdataRepository<MasterAccount, Guid>, IMasterAccountCustomerRepository
    {
        #region Constructors and Destructors

        public MasterAccountCustomerOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }
        #endregion

        #region Public Methods

        public BaseResult<Guid, ResultInfo> Include(IncludeCardInputParameter parameter)
        {
            return this.PostForString<IncludeCardInputParameter, Guid>(parameter, "Include");
        }

        public BaseResult<string, ResultInfo> RequestInclusion(RequestCardInclusionInputParameter parameter)
        {
            // RequestInclusion yields a string value while Include yields a Guid, and the two take
            // different parameter types.
            return this.PostForString<RequestCardInclusionInputParameter, string>(parameter, "RequestInclusion");
        }
        #endregion
    }
}
