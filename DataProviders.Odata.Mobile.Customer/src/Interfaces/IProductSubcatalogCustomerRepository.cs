using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ProductSubcatalogCustomerOdataRepository.
    /// </summary>
    public interface IProductSubcatalogCustomerRepository
    {
        IEnumerable<ProductSubcatalog> GetAllByCatalog(Guid? sessionId , Guid? productcatalogid);
    }
}
