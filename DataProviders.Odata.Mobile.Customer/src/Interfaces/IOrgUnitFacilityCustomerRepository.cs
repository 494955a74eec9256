using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by OrgUnitFacilityCustomerOdataRepository.
    /// </summary>
    public interface IOrgUnitFacilityCustomerRepository
    {
        IEnumerable<OrgUnitFacility> GetAllByOrgUnit(Guid? sessionId , Guid? orgunitId);
    }
}
