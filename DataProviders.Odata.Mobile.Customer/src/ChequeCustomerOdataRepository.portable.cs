/*
 * Customer-side cheque queries, by card or by contact, within a date range and with paging,
 * layered on ChequeSharedOdataRepository, which receives the OData client from the constructor.
 * Both methods build an anonymous object of string values and hand it, with an action name, to
 * GetEntitySet.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;

    using Contracts.Shared;
    using Contracts.Shared.Parameters;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;
    using Interfaces.Shared.BaseRepositories;

    [DataProvider(DataProviderType.Customer, false)]
    public class ChequeCustomerOdataRepository : ChequeSharedOdataRepository, IChequeCustomerRepository, IChequeSharedRepository, IGetOneRepository<Cheque, Guid>
    {
        #region Constructors and Destructors

        public ChequeCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// dateStart and dateEnd default to null and take and skip to 0. None of them is checked
        /// here, so an end before the start is passed on unchanged.
        /// </summary>
        public IEnumerable<Cheque> GetAllByCardAndDate(
            Guid? sessionId, 
            Guid? cardId, 
            DateTime? dateStart = null, 
            DateTime? dateEnd = null, 
            int take = 0, 
            int skip = 0)
        {
            // Every value is turned into a string before sending. A missing date becomes
            // DateTime.MinValue through GetValueOrDefault and is then written in round-trip "o"
            // form, so a call without dates still sends both values and never an empty one. For
            // example, take 10 and skip 20 go out as "10" and "20".
            return this.GetEntitySet(
                new
                    {
                        sessionId = sessionId.ToString(), 
                        cardId = cardId.ToString(), 
                        dateStart = dateStart.GetValueOrDefault().ToString("o"), 
                        dateEnd = dateEnd.GetValueOrDefault().ToString("o"), 
                        take = take.ToString(), 
                        skip = skip.ToString()
                    }, 
                "GetAllByCardAndDate");
        }

        public IEnumerable<Cheque> GetAllByContactAndDate(
            Guid? sessionId, 
            Guid? contactId, 
            DateTime? dateStart = null, 
            DateTime? dateEnd = null, 
            int take = 0, 
            int skip = 0)
        {
            // Same conversion as GetAllByCardAndDate, keyed by contactId instead of cardId.
            return this.GetEntitySet(
                new
                    {
                        sessionId = sessionId.ToString(), 
                        contactId = contactId.ToString(), 
                        dateStart =  dateStart.GetValueOrDefault().ToString("o"), 
                        dateEnd =  dateEnd.GetValueOrDefault().ToString("o"), 
                        take = take.ToString(), 
                        skip = skip.ToString()
                    }, 
                "GetAllByContactAndDate");
        }

        #endregion
    }
}
