/*
 * Handles ProductArticleGroup entities, keyed by Guid, using only the inherited
 * BaseOdataRepository members over the injected client.
 */
using System;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class ProductArticleGroupCustomerOdataRepository : BaseOdataRepository<ProductArticleGroup, Guid>, IProductArticleGroupCustomerRepository
    {
		public ProductArticleGroupCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

	
    }
}
