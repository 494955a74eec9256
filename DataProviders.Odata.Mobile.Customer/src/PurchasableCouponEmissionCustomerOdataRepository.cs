/*
 * Handles PurchasableCouponEmission entities, keyed by Guid, using only what BaseOdataRepository
 * supplies over the OData client.
 */
using System;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class PurchasableCouponEmissionCustomerOdataRepository : BaseOdataRepository<PurchasableCouponEmission, Guid>, IPurchasableCouponEmissionCustomerRepository
    {
		public PurchasableCouponEmissionCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

	
    }
}
