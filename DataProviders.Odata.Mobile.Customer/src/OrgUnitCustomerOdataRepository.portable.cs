/*
 * Customer-side org unit queries: by region, by partner, and by region filtered on a list of
 * facilities with a sort type. Each builds an anonymous object of string values and passes it,
 * with an action name, to GetEntitySet of BaseOdataRepository<OrgUnit, Guid>, which receives the
 * OData client from the constructor. That base also satisfies the get-all and get-one repository
 * interfaces.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;

    using Common.Mobile;

    using Contracts.Customer;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;
    using Interfaces.Shared.BaseRepositories;

    /// <summary>
    /// The org unit customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class OrgUnitCustomerOdataRepository : BaseOdataRepository<Contracts.Shared.OrgUnit, Guid>, IOrgUnitCustomerRepository, IGetAllRepository<Contracts.Shared.OrgUnit, Guid>, IGetOneRepository<Contracts.Shared.OrgUnit, Guid>, IOrgUnitSharedRepository
    {
        #region Constructors and Destructors

        public OrgUnitCustomerOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }
        #endregion

        #region Public Methods

        public IEnumerable<Contracts.Shared.OrgUnit> GetAllByRegion(Guid? sessionId, Guid? regionId)
        {
            return this.GetEntitySet(new { sessionId = sessionId.ToString(), regionId = regionId.ToString() }, "GetAllByRegion");
        }

        public IEnumerable<Contracts.Shared.OrgUnit> FilterByRegionAndFacilities(Guid? sessionId, Guid? regionId, List<OrgUnitFacility> orgUnitFacilities, int sortType)
        {
            // The facility list is converted with ToJson into a single value, and sortType is sent
            // as its decimal string, for example 1 as "1".
            return this.GetEntitySet(new { sessionId = sessionId.ToString(), regionId = regionId.ToString(), orgUnitFacilities = orgUnitFacilities.ToJson(), sortType = sortType.ToString() }, "FilterByRegionAndFacilities");
        }

        public IEnumerable<Contracts.Shared.OrgUnit> GetAllByPartner(Guid? sessionId, Guid? partnerid)
        {
            // The anonymous property here is the lower-case partnerid, unlike partnerId elsewhere;
            // renaming it changes the object GetEntitySet receives.
            return this.GetEntitySet(new { sessionId = sessionId.ToString(), partnerid = partnerid.ToString() }, "GetAllByPartner");
        }
        #endregion
    }

}
