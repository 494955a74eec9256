/*
 * Fetches one Statistics entity for an id and a date range through the base GetEntity rather than
 * returning a list, over the injected OData client.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class StatisticsCustomerRepository : BaseOdataRepository<Statistics, Guid>, IStatisticsCustomerRepository
    {
		public StatisticsCustomerRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public Statistics GetByDate(Guid? sessionId , Guid? id , DateTime? dateStart = null , DateTime? dateEnd = null)
		{
			// Each missing date becomes DateTime.MinValue through GetValueOrDefault and is then
			// written in the round-trip "o" format, so both date values are always sent.
			return GetEntity(new { sessionId = sessionId.ToString(), id = id.ToString(), dateStart = dateStart.GetValueOrDefault().ToString("o"), dateEnd = dateEnd.GetValueOrDefault().ToString("o")}, "GetByDate");
			}
    }
}
