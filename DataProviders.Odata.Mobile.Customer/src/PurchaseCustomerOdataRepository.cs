/*
 * Reads and changes Purchase entities, keyed by Guid. Two queries list purchases by recommended
 * list or by purchase list through GetEntitySet. Two actions post parameter objects: one returns a
 * Guid? from Post, the other a raw string from PostForString.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Contracts.Customer.Parameters;



namespace DataProviders.Odata.Mobile.Customer
{
    public class PurchaseCustomerOdataRepository : BaseOdataRepository<Purchase, Guid>, IPurchaseCustomerRepository
    {
		public PurchaseCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<Purchase> GetAllByRecommendedList(Guid? sessionId , Guid? recommendedlistId)
		{
			// Sends the recommended list id as a string, empty when null, under
			// "GetAllByRecommendedList".
			return GetEntitySet(new { sessionId = sessionId.ToString(), recommendedlistId = recommendedlistId.ToString()}, "GetAllByRecommendedList");
			}

		public IEnumerable<Purchase> GetAllByPurchaseList(Guid? sessionId , Guid? purchaselistId)
		{
			return GetEntitySet(new { sessionId = sessionId.ToString(), purchaselistId = purchaselistId.ToString()}, "GetAllByPurchaseList");
			}

		public Guid? UpdateCount(UpdatePurchaseCountInputParameter parameter)
		{
			// Posts the whole parameter object under "UpdateCount" and returns a Guid? from the
			// base Post.
			return Post<UpdatePurchaseCountInputParameter, Guid>(parameter, "UpdateCount");
		}

		public String	Delete(DeletePurchaseInputParameter parameter)
		{
			// Goes through PostForString, so the caller gets the string result of the "Delete"
			// operation instead of a Guid.
			return PostForString<DeletePurchaseInputParameter>(parameter, "Delete");
		}
    }
}
