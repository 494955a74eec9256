using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by StatisticsCustomerRepository.
    /// </summary>
    public interface IStatisticsCustomerRepository
    {
        Statistics GetByDate(Guid? sessionId , Guid? id , DateTime? dateStart = null , DateTime? dateEnd = null);
    }
}
