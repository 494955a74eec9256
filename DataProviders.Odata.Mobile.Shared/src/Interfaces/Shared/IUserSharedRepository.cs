using Contracts.Shared;
using Interfaces.Shared;
using System;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract implemented by UserSharedOdataRepository.
    /// </summary>
    public interface IUserSharedRepository
    {
    }
}
