/*
 * Serves PartnerData entities, keyed by Guid, only through the members inherited from
 * BaseOdataRepository. It is marked as a mobile data provider and passes the client straight to
 * the base class.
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
    public class PartnerDataCustomerOdataRepository : BaseOdataRepository<PartnerData, Guid>, IPartnerDataCustomerRepository
    {
		public PartnerDataCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

	
    }
}
