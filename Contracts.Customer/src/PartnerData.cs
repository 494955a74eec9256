/*
 * Data contract for partner presentation content: logo, banner, card image and office header as
 * URLs, some parts as HTML strings, and links to the rules, personal data processing, web site and
 * contract.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class PartnerData: IBusinessEntity<Guid>
    {
        public string LogoUrl { get; set; }
        public string BannerUrl { get; set; }
        public string WideBannerHtml { get; set; }
        public string PrivateOfficeHeaderUrl { get; set; }
        public string PrivateOfficeHeaderHtml { get; set; }
        public string CardImageUrl { get; set; }
        public string ProgramRulesUrl { get; set; }
        public string PersonalDataProcessingUrl { get; set; }
        public string WebSite { get; set; }
        public string ContractUrl { get; set; }

        public Guid Id { get; set; }
    }

}
