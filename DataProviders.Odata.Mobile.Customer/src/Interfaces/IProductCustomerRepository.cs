/*
 * Lists products by article, subcatalog, purchase list or keyword.
 */
using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ProductCustomerOdataRepository.
    /// </summary>
    public interface IProductCustomerRepository
    {
        IEnumerable<Product> GetAllByArticle(Guid? sessionId , Guid? productarticleId);
        /// <summary>
        /// Three of the four listings also take an org unit id; GetAllByArticle is the only one
        /// that does not.
        /// </summary>
        IEnumerable<Product> GetAllBySubcatalogAndOrgUnit(Guid? sessionId , Guid? productsubcatalogid , Guid? orgunitid);
        IEnumerable<Product> GetAllByPurchaseListAndOrgUnit(Guid? sessionId , Guid? purchaselistid , Guid? orgunitid);
        IEnumerable<Product> GetAllByKeywordAndOrgUnit(Guid? sessionId , String keyword , Guid? orgunitid);
    }
}
