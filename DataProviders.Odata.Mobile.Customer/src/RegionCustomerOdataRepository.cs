/*
 * Builds on RegionSharedOdataRepository and adds a query that filters regions by a nullable
 * integer type code, sent with the session id.
 */
using System;
using System.Collections.Generic;
using Contracts.Shared;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;


namespace DataProviders.Odata.Mobile.Customer
{
	[DataProviderAttribute(DataProviderType.Mobile, false)]
    public class RegionCustomerOdataRepository : RegionSharedOdataRepository, IRegionCustomerRepository
    {
		public RegionCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<Region> GetAllByType(Guid? sessionId , int? type)
		{
			// type is an int?, so for example 3 is sent as "3" and null as an empty string.
			return GetEntitySet(new { sessionId = sessionId.ToString(), type = type.ToString()}, "GetAllByType");
			}
    }
}
