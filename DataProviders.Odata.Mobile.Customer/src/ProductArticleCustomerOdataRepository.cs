/*
 * Reads ProductArticle entities, keyed by Guid, over the OData client with two filtered queries,
 * one by article group and one by contact. Each query pairs the session id with its filter id.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class ProductArticleCustomerOdataRepository : BaseOdataRepository<ProductArticle, Guid>, IProductArticleCustomerRepository
    {
		public ProductArticleCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<ProductArticle> GetAllByGroup(Guid? sessionId , Guid? productarticlegroupId)
		{
			// The anonymous property name productarticlegroupId becomes the parameter name sent
			// with "GetAllByGroup"; renaming it changes what is sent.
			return GetEntitySet(new { sessionId = sessionId.ToString(), productarticlegroupId = productarticlegroupId.ToString()}, "GetAllByGroup");
			}

		public IEnumerable<ProductArticle> GetAllByContact(Guid? sessionId , Guid? contactId)
		{
			// Sends sessionId and contactId, each as a string that is empty when null, under
			// "GetAllByContact".
			return GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
			}
    }
}
