/*
 * Reads ProductSubcatalog entities, keyed by Guid, over the injected OData client and adds a query
 * listing the subcatalogs of a catalog.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class ProductSubcatalogCustomerOdataRepository : BaseOdataRepository<ProductSubcatalog, Guid>, IProductSubcatalogCustomerRepository
    {
		public ProductSubcatalogCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<ProductSubcatalog> GetAllByCatalog(Guid? sessionId , Guid? productcatalogid)
		{
			// Both ids are sent as strings under "GetAllByCatalog"; a null productcatalogid gives
			// an empty string.
			return GetEntitySet(new { sessionId = sessionId.ToString(), productcatalogid = productcatalogid.ToString()}, "GetAllByCatalog");
			}
    }
}
