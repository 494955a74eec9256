/*
 * Reads org units in several ways: all of them, one by key, by region, by partner, or by region
 * filtered on facilities; the shared base it extends declares no members.
 */
using Contracts.Customer;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by OrgUnitCustomerOdataRepository.
    /// </summary>
    public interface IOrgUnitCustomerRepository : IOrgUnitSharedRepository, IGetAllRepository<Contracts.Shared.OrgUnit, Guid>, IGetOneRepository<Contracts.Shared.OrgUnit, Guid>
    {
        IEnumerable<Contracts.Shared.OrgUnit> GetAllByRegion(Guid? sessionId, Guid? regionId);
        /// <summary>
        /// sortType is a plain int, and this contract does not define its values.
        /// </summary>
        IEnumerable<Contracts.Shared.OrgUnit> FilterByRegionAndFacilities(Guid? sessionId, Guid? regionId, List<OrgUnitFacility> orgUnitFacilities, int sortType);
        IEnumerable<Contracts.Shared.OrgUnit> GetAllByPartner(Guid? sessionId, Guid? partnerid);
    }
}
