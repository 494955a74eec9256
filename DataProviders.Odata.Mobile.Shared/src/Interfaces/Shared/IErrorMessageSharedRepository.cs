using Contracts.Shared;
using Interfaces.Shared;
using System;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract implemented by ErrorMessageSharedOdataRepository.
    /// </summary>
    public interface IErrorMessageSharedRepository
    {
        ErrorMessage GetByErrorCode(Guid? sessionId, int errorCode);
    }
}
