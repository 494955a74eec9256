/*
 * Customer-side campaign repository with nothing of its own: the constructor passes the OData
 * client to CampaignSharedOdataRepository, and every query comes from that base, now also exposed
 * as ICampaignCustomerRepository.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;

    [DataProvider(DataProviderType.Customer, false)]
    public class CampaignCustomerOdataRepository : CampaignSharedOdataRepository, ICampaignCustomerRepository, ICampaignSharedRepository
    {
        #region Constructors and Destructors

        public CampaignCustomerOdataRepository(Shared.Interfaces.IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        #endregion
    }
}
