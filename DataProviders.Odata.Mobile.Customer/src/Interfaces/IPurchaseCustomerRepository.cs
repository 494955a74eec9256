/*
 * Adds purchases, lists them by recommended list or by purchase list, changes the count of a
 * purchase and deletes a purchase.
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by PurchaseCustomerOdataRepository.
    /// </summary>
    public interface IPurchaseCustomerRepository : IAddRepository<Purchase, Guid>
    {
        IEnumerable<Purchase> GetAllByRecommendedList(Guid? sessionId , Guid? recommendedlistId);
        IEnumerable<Purchase> GetAllByPurchaseList(Guid? sessionId , Guid? purchaselistId);
        Guid? UpdateCount(UpdatePurchaseCountInputParameter parameter);
        /// <summary>
        /// Delete returns a String, while UpdateCount and the inherited Add return a nullable Guid.
        /// </summary>
        String Delete(DeletePurchaseInputParameter parameter);
    }
}
