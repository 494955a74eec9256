/*
 * Looks up a single ErrorMessage by numeric error code within a session, using the inherited
 * GetEntity helper.
 */
using System;
using Contracts.Shared;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    [DataProvider(DataProviderType.Odata)]
    public class ErrorMessageSharedOdataRepository : BaseOdataRepository<ErrorMessage, Guid>, IErrorMessageSharedRepository
    {
        public ErrorMessageSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }

        public ErrorMessage GetByErrorCode(Guid? sessionId, int errorCode)
        {
            // The parameter names here carry a pr prefix, unlike the cheque queries. A null
            // session id is sent as an empty string.
            return GetEntity(new {prSessionID = sessionId.ToString(), prErrorCode = errorCode.ToString()}, "GetByErrorCode");
        }
    }
}
