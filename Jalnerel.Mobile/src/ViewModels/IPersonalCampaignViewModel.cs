/*
 * Campaign model plus a period string, with New re-declared here as get-only.
 */
using Jalnerel.Mobile.SharedServices.PersonalCampaign;

namespace Jalnerel.Mobile.ViewModels
{
    public interface IPersonalCampaignViewModel : IPersonalCampaignModel
    {
        string PeriodString { get; }

        new bool New { get; }
    }
}
