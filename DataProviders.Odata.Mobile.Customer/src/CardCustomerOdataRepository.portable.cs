/*
 * Customer-side card operations over OData: one read query for the cards under a master account,
 * and several write actions that each post a typed parameter object to a named service action.
 * Reads go through GetEntitySet and writes through PostForString, both inherited via
 * CardSharedOdataRepository, which also receives the OData client from the constructor. Each write
 * returns a BaseResult that pairs a value with ResultInfo.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;

    using Contracts.Customer;
    using Contracts.Customer.Parameters;

    using Contracts.Shared;
    using Contracts.Shared.Parameters;
    using Contracts.Shared.Results;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;
    using Interfaces.Shared.BaseRepositories;

    [DataProvider(DataProviderType.Customer, false)]
    public class CardCustomerOdataRepository : CardSharedOdataRepository, ICardCustomerRepository, ICardSharedRepository, IGetOneRepository<Card, Guid>
    {
        #region Constructors and Destructors

        public CardCustomerOdataRepository(Shared.Interfaces.IOdataClient serviceClient) : base(serviceClient)
        {
        }

        #endregion

        #region Public Methods

        public BaseResult<Guid, ResultInfo> BindVirtualCard(BindVirtualCardInputParameter parameter)
        {
            // The second type argument fixes the BaseResult value type: Guid here, string for
            // RequestUnion.
            return this.PostForString<BindVirtualCardInputParameter, Guid>(parameter, "BindVirtualCard");
        }

        public IEnumerable<Card> GetAllByMasterAccount(Guid? sessionId, Guid? masterAccountId)
        {
            // A null sessionId or masterAccountId reaches the query as an empty string, because
            // Nullable ToString returns that for a value that has none.
            return this.GetEntitySet(new { sessionId = sessionId.ToString(), masterAccountId = masterAccountId.ToString() }, "GetAllByMasterAccount");
        }

        public BaseResult<string, ResultInfo> RequestUnion(RequestCardUnionInputParameter parameter)
        {
            // Unlike the Guid-returning writes in this class, this one yields a string value in
            // its BaseResult.
            return this.PostForString<RequestCardUnionInputParameter, string>(parameter, "RequestUnion");
        }

        public BaseResult<Guid, ResultInfo> Unite(UniteCardInputParameter parameter)
        {
            return this.PostForString<UniteCardInputParameter, Guid>(parameter, "Unite");
        }

        public BaseResult<Guid, ResultInfo> UpdateAllowances(UpdateCardAllowancesInputParameter parameter)
        {
            return this.PostForString<UpdateCardAllowancesInputParameter, Guid>(parameter, "UpdateAllowances");
        }

        public BaseResult<Guid, ResultInfo> UpdateManagedProductGroups(UpdateManagedProguctGroupsInputParameter parameter)
        {
            return this.PostForString<UpdateManagedProguctGroupsInputParameter, Guid>(parameter, "UpdateManagedProductGroups");
        }

        #endregion
    }
}
