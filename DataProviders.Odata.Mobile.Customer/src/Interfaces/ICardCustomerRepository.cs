/*
 * Extends the shared card reads with a lookup of one card by key and with card operations that
 * each take one parameter object. An implementer must therefore also provide GetAllByContact,
 * GetAllByContactAndStatus and GetOne(sessionId, id).
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by CardCustomerOdataRepository.
    /// </summary>
    public interface ICardCustomerRepository : ICardSharedRepository, IGetOneRepository<Card, Guid>
    {
        BaseResult<Guid, ResultInfo> BindVirtualCard(BindVirtualCardInputParameter parameter);
        IEnumerable<Card> GetAllByMasterAccount(Guid? sessionId, Guid? masterAccountId);
        /// <summary>
        /// Unlike the operations around it, which return a Guid key, RequestUnion returns a string
        /// inside its result.
        /// </summary>
        BaseResult<string, ResultInfo> RequestUnion(RequestCardUnionInputParameter parameter);
        BaseResult<Guid, ResultInfo> Unite(UniteCardInputParameter parameter);
        BaseResult<Guid, ResultInfo> UpdateAllowances(UpdateCardAllowancesInputParameter parameter);
        BaseResult<Guid, ResultInfo> UpdateManagedProductGroups(UpdateManagedProguctGroupsInputParameter parameter);
    }
}
