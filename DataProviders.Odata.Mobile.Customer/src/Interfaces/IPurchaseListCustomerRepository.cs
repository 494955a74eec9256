/*
 * Manages a contact's purchase lists: creating, reading, updating and removing them, and building
 * new ones by copying, merging, or converting a product article or a cheque.
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by PurchaseListCustomerOdataRepository.
    /// </summary>
    public interface IPurchaseListCustomerRepository : IAddRepository<PurchaseList, Guid>, IGetOneRepository<PurchaseList, Guid>, IUpdateRepository<PurchaseList, Guid>
    {
        IEnumerable<PurchaseList> GetAllByContact(Guid? sessionId , Guid? contactId);
        /// <summary>
        /// Remove returns nothing, so the caller gets no key back from it.
        /// </summary>
        void Remove(IdentifierInputParameter parameter);
        Guid? Copy(CopyPurchaseListInputParameter parameter);
        Guid? Merge(MergePurchaseListInputParameter parameter);
        Guid? ConvertFromProductArticle(ConvertFromProductArticleInputParameter parameter);
        Guid? ConvertFromCheque(ConvertFromChequeInputParameter parameter);
        /// <summary>
        /// CreateWithRelated and UpdateWithRelated share PurchaseListInputParameter, whereas the
        /// inherited Add and Update take a bare PurchaseList entity.
        /// </summary>
        Guid? CreateWithRelated(PurchaseListInputParameter parameter);
        Guid? UpdateWithRelated(PurchaseListInputParameter parameter);
    }
}
