using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ProductCatalogCustomerOdataRepository.
    /// </summary>
    public interface IProductCatalogCustomerRepository
    {
        IEnumerable<ProductCatalog> GetAllByRegion(Guid? sessionId , Guid? regionid);
    }
}
