/*
 * Queries Product entities, keyed by Guid, over the OData client in four ways: by article, by
 * subcatalog and org unit, by purchase list and org unit, and by keyword and org unit. Each method
 * builds an anonymous object of named values and hands it, with an operation name, to the base
 * GetEntitySet.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class ProductCustomerOdataRepository : BaseOdataRepository<Product, Guid>, IProductCustomerRepository
    {
		public ProductCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<Product> GetAllByArticle(Guid? sessionId , Guid? productarticleId)
		{
			// Sends the article id as a string, empty when null, under "GetAllByArticle".
			return GetEntitySet(new { sessionId = sessionId.ToString(), productarticleId = productarticleId.ToString()}, "GetAllByArticle");
			}

		public IEnumerable<Product> GetAllBySubcatalogAndOrgUnit(Guid? sessionId , Guid? productsubcatalogid , Guid? orgunitid)
		{
			// Three values go out here, the session, subcatalog and org unit ids, each turned to a
			// string before the call.
			return GetEntitySet(new { sessionId = sessionId.ToString(), productsubcatalogid = productsubcatalogid.ToString(), orgunitid = orgunitid.ToString()}, "GetAllBySubcatalogAndOrgUnit");
			}

		public IEnumerable<Product> GetAllByPurchaseListAndOrgUnit(Guid? sessionId , Guid? purchaselistid , Guid? orgunitid)
		{
			return GetEntitySet(new { sessionId = sessionId.ToString(), purchaselistid = purchaselistid.ToString(), orgunitid = orgunitid.ToString()}, "GetAllByPurchaseListAndOrgUnit");
			}

		public IEnumerable<Product> GetAllByKeywordAndOrgUnit(Guid? sessionId , String keyword , Guid? orgunitid)
		{
			// Unlike the id values, keyword is passed as it stands without ToString, so a null
			// keyword stays null instead of becoming an empty string.
			return GetEntitySet(new { sessionId = sessionId.ToString(), keyword = keyword, orgunitid = orgunitid.ToString()}, "GetAllByKeywordAndOrgUnit");
			}
    }
}
