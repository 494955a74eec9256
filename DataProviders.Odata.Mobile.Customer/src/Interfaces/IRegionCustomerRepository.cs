using Contracts.Shared;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by RegionCustomerOdataRepository.
    /// </summary>
    public interface IRegionCustomerRepository
    {
        IEnumerable<Region> GetAllByType(Guid? sessionId , int? type);
    }
}
