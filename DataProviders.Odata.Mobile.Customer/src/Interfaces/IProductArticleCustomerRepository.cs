/*
 * Lists product articles either within an article group or linked to a contact, and each call
 * takes nullable session and owner ids.
 */
using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ProductArticleCustomerOdataRepository.
    /// </summary>
    public interface IProductArticleCustomerRepository
    {
        IEnumerable<ProductArticle> GetAllByGroup(Guid? sessionId , Guid? productarticlegroupId);
        IEnumerable<ProductArticle> GetAllByContact(Guid? sessionId , Guid? contactId);
    }
}
