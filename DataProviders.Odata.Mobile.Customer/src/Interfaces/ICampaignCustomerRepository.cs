using Interfaces.Shared;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by CampaignCustomerOdataRepository.
    /// </summary>
    public interface ICampaignCustomerRepository : ICampaignSharedRepository
    {
    }
}
