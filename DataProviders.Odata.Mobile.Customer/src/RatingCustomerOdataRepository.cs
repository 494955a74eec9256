/*
 * Handles Rating entities, keyed by Guid, using only the members inherited from
 * BaseOdataRepository; it is marked as a mobile data provider.
 */
using System;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;


namespace DataProviders.Odata.Mobile.Customer
{
	[DataProviderAttribute(DataProviderType.Mobile, false)]
    public class RatingCustomerOdataRepository : BaseOdataRepository<Rating, Guid>, IRatingCustomerRepository
    {
		public RatingCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

	
    }
}
