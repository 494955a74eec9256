/*
 * Adds nothing of its own to PartnerSharedOdataRepository. The customer partner interface is met
 * wholly by the inherited members, which run over the injected OData client.
 */
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;
using Contracts.Shared;


namespace DataProviders.Odata.Mobile.Customer
{
	[DataProviderAttribute(DataProviderType.Mobile, false)]
    public class PartnerCustomerOdataRepository : PartnerSharedOdataRepository, IPartnerCustomerRepository
    {
		public PartnerCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

	
    }
}
