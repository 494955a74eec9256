using Contracts.Shared;
using Interfaces.Shared;
using System;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract implemented by RegionSharedOdataRepository.
    /// </summary>
    public interface IRegionSharedRepository
    {
    }
}
