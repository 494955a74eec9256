/*
 * Reads OrgUnitFacility entities, keyed by Guid, through the base OData repository and adds a
 * query for the facilities of one org unit.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class OrgUnitFacilityCustomerOdataRepository : BaseOdataRepository<OrgUnitFacility, Guid>, IOrgUnitFacilityCustomerRepository
    {
		public OrgUnitFacilityCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<OrgUnitFacility> GetAllByOrgUnit(Guid? sessionId , Guid? orgunitId)
		{
			// The parameter is named orgunitId here, all lower case after "org", and each nullable
			// id is turned to a string, empty when null.
			return GetEntitySet(new { sessionId = sessionId.ToString(), orgunitId = orgunitId.ToString()}, "GetAllByOrgUnit");
			}
    }
}
