/*
 * Handles RecommendedList entities, keyed by Guid, using only the inherited BaseOdataRepository
 * members over the OData client.
 */
using System;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class RecommendedListCustomerOdataRepository : BaseOdataRepository<RecommendedList, Guid>, IRecommendedListCustomerRepository
    {
		public RecommendedListCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		
    }
}
