/*
 * Serializable copy of a PartnerData record. The converting constructor copies all ten properties
 * one to one, and the empty constructor leaves the strings null and Id as Guid.Empty.
 */
using System;
using Contracts.Customer;

namespace Jalnerel.Mobile.SharedServices.Models
{
  [Serializable]
  public class PartnerDataModel
  {
    public PartnerDataModel()
    { }

    /// <summary>
    /// Does not check partnerData for null, and passes the URL and HTML strings through exactly as
    /// given.
    /// </summary>
    public PartnerDataModel(PartnerData partnerData)
    {
      BannerUrl = partnerData.BannerUrl;
      CardImageUrl = partnerData.CardImageUrl;
      ContractUrl = partnerData.ContractUrl;
      Id = partnerData.Id;
      LogoUrl = partnerData.LogoUrl;
      PrivateOfficeHeaderHtml = partnerData.PrivateOfficeHeaderHtml;
      PrivateOfficeHeaderUrl = partnerData.PrivateOfficeHeaderUrl;
      ProgramRulesUrl = partnerData.ProgramRulesUrl;
      WebSite = partnerData.WebSite;
      WideBannerHtml = partnerData.WideBannerHtml;
    }

    public string BannerUrl { get; set; }

    public string CardImageUrl { get; set; }

    public string ContractUrl { get; set; }

    public Guid Id { get; set; }

    public string LogoUrl { get; set; }

    public string PrivateOfficeHeaderHtml { get; set; }

    public string PrivateOfficeHeaderUrl { get; set; }

    public string ProgramRulesUrl { get; set; }

    public string WebSite { get; set; }

    public string WideBannerHtml { get; set; }
  }
}
