/*
 * Shared constants: the default profile image file, currency text, club ids as GUID strings, and
 * default org unit, region and partner ids.
 */
using System;
using Jalnerel.Data.Models;
namespace Jalnerel.Mobile.SharedServices
{
    public static class CommonConstants
    {
        public const string DefaultImageprofile = "noprofile.png";
        public const string CurrencyType = "гpн. ";
        public const string ClubGuidForParent = "dd70cf36-de3f-4ad8-92e9-0d0430402407";
        public const string ClubGuidHealthAndSport = "e81967ee-0305-4ffa-ac0e-dd0f92844273";
        public const string ClubGuidGourmet = "f69e95e3-cf15-4238-8f37-b6e46725372f";
        /// <summary>
        /// Guid.Parse runs once, when the class is first used; readonly stops these fields from
        /// being reassigned.
        /// </summary>
        public static readonly Guid OrgUnitId = Guid.Parse("E0B4EEF7-2094-E511-80D3-00155DFA803B");
        /// <summary>
        /// readonly fixes only the reference, so a change to this Region's properties is seen by
        /// every user of it.
        /// </summary>
        public static readonly Jalnerel.Data.Models.Region DefaultRegion = new Jalnerel.Data.Models.Region()
        {
            Id = new Guid("cd74ae34-0195-e611-80c5-005056a8f2ed"),
            Name = "Днепропетровская",
            ExternalId = null
        };
        public static readonly Guid DefaultPartnerId = Guid.Parse("78A419A1-7E84-E611-80C5-005056A8F2ED");
    }
}
