/*
 * Reads ProductCatalog entities, keyed by Guid, through the base OData repository and adds a query
 * for the catalogs of one region.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class ProductCatalogCustomerOdataRepository : BaseOdataRepository<ProductCatalog, Guid>, IProductCatalogCustomerRepository
    {
		public ProductCatalogCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<ProductCatalog> GetAllByRegion(Guid? sessionId , Guid? regionid)
		{
			// Keeps the lower-case name regionid in the anonymous object, so that spelling is what
			// is sent; a null id becomes an empty string.
			return GetEntitySet(new { sessionId = sessionId.ToString(), regionid = regionid.ToString()}, "GetAllByRegion");
			}
    }
}
