/*
 * Declares two master-account card operations, RequestInclusion and Include; the first returns a
 * string in its result and the second returns a Guid.
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared.Results;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by MasterAccountCustomerOdataRepository.
    /// </summary>
    public interface IMasterAccountCustomerRepository
    {
        BaseResult<Guid, ResultInfo> Include(IncludeCardInputParameter parameter);
        BaseResult<string, ResultInfo> RequestInclusion(RequestCardInclusionInputParameter parameter);
    }
}
