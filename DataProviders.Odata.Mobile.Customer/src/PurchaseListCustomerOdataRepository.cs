/*
 * Reads PurchaseList entities, keyed by Guid, by contact and exposes several list actions. Each
 * action posts its own parameter type under an operation name and gets a Guid? back from the base
 * Post. Remove instead passes its identifier to the inherited Delete.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;
using Contracts.Customer.Parameters;


namespace DataProviders.Odata.Mobile.Customer
{
    public class PurchaseListCustomerOdataRepository : BaseOdataRepository<PurchaseList, Guid>, IPurchaseListCustomerRepository
    {
		public PurchaseListCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<PurchaseList> GetAllByContact(Guid? sessionId , Guid? contactId)
		{
			// Sends the session and contact ids as strings, empty for null, under
			// "GetAllByContact".
			return GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
			}

		public void Remove(IdentifierInputParameter parameter)
		{
			// Hands the identifier parameter to the Delete inherited from the base repository and
			// returns nothing.
			Delete(parameter);
		}

		public Guid? Copy(CopyPurchaseListInputParameter parameter)
		{
            // Copy and Merge each post their own parameter type and return the Guid? that the base
            // Post yields.
            return Post<CopyPurchaseListInputParameter, Guid>(parameter, "Copy");
		}

		public Guid? Merge(MergePurchaseListInputParameter parameter)
		{
			return Post<MergePurchaseListInputParameter, Guid>(parameter, "Merge");
		}

		public Guid? ConvertFromProductArticle(ConvertFromProductArticleInputParameter parameter)
		{
			// ConvertFromProductArticle and ConvertFromCheque follow the same Post pattern, each
			// with its own parameter type and operation name.
			return Post<ConvertFromProductArticleInputParameter, Guid>(parameter, "ConvertFromProductArticle");
		}

		public Guid? ConvertFromCheque(ConvertFromChequeInputParameter parameter)
		{
			return Post<ConvertFromChequeInputParameter, Guid>(parameter, "ConvertFromCheque");
		}

		public Guid? CreateWithRelated(PurchaseListInputParameter parameter)
		{
			// CreateWithRelated and UpdateWithRelated take the same PurchaseListInputParameter;
			// only the operation name tells them apart.
			return Post<PurchaseListInputParameter, Guid>(parameter, "CreateWithRelated");
		}

		public Guid? UpdateWithRelated(PurchaseListInputParameter parameter)
		{
			return Post<PurchaseListInputParameter, Guid>(parameter, "UpdateWithRelated");
		}
    }
}
