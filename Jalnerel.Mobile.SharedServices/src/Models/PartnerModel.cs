/*
 * Serializable copy of a Partner record for the app. The converting constructor copies all 29
 * properties one to one, covering account and contact details, page URLs, HTML fragments and
 * balance figures. The empty constructor leaves everything at its default. No value is formatted
 * or recomputed here, and amounts stay decimals as received.
 */
using Contracts.Shared;
using System;

namespace Jalnerel.Mobile.SharedServices.Models
{
  [Serializable]
  public class PartnerModel
  {
    public PartnerModel()
    { }

    /// <summary>
    /// Reads partner with no null check, so a null argument throws on the first assignment.
    /// </summary>
    public PartnerModel(Partner partner)
    {
      AccountId = partner.AccountId;
      AccountName = partner.AccountName;
      AccumulateHtml = partner.AccumulateHtml;
      Address = partner.Address;
      Balance = partner.Balance;
      BannerUrl = partner.BannerUrl;
      CardImageUrl = partner.CardImageUrl;
      CityName = partner.CityName;
      Credit = partner.Credit;
      CreditToDay = partner.CreditToDay;
      Debet = partner.Debet;
      DebetToDay = partner.DebetToDay;
      Description = partner.Description;
      EmailAddress = partner.EmailAddress;
      FaqHtml = partner.FaqHtml;
      Fax = partner.Fax;
      Id = partner.Id;
      LogoUrl = partner.LogoUrl;
      Name = partner.Name;
      Phone = partner.Phone;
      PostCode = partner.PostCode;
      PrivateOfficeHeaderHtml = partner.PrivateOfficeHeaderHtml;
      PrivateOfficeHeaderUrl = partner.PrivateOfficeHeaderUrl;
      ProgramRulesHtml = partner.ProgramRulesHtml;
      ProgramRulesUrl = partner.ProgramRulesUrl;
      RegionName = partner.RegionName;
      SpendHtml = partner.SpendHtml;
      WebSite = partner.WebSite;
      WideBannerHtml = partner.WideBannerHtml;
    }

    /// <summary>
    /// AccountId is the only nullable Guid here; Id is a plain Guid and defaults to Guid.Empty.
    /// </summary>
    public Guid? AccountId { get; set; }

    public string AccountName { get; set; }

    /// <summary>
    /// The HTML fields hold markup text that is passed through unchanged for display.
    /// </summary>
    public string AccumulateHtml { get; set; }

    public string Address { get; set; }

    /// <summary>
    /// Balance and the credit and debit totals are copied independently, so nothing here ties
    /// Balance to them.
    /// </summary>
    public decimal Balance { get; set; }

    public string BannerUrl { get; set; }

    public string CardImageUrl { get; set; }

    public string CityName { get; set; }

    public decimal Credit { get; set; }

    public decimal CreditToDay { get; set; }

    public decimal Debet { get; set; }

    public decimal DebetToDay { get; set; }

    public string Description { get; set; }

    public string EmailAddress { get; set; }

    public string FaqHtml { get; set; }

    public string Fax { get; set; }

    public Guid Id { get; set; }

    public string LogoUrl { get; set; }

    public string Name { get; set; }

    public string Phone { get; set; }

    public string PostCode { get; set; }

    public string PrivateOfficeHeaderHtml { get; set; }

    public string PrivateOfficeHeaderUrl { get; set; }

    public string ProgramRulesHtml { get; set; }

    public string ProgramRulesUrl { get; set; }

    public string RegionName { get; set; }

    public string SpendHtml { get; set; }

    public string WebSite { get; set; }

    public string WideBannerHtml { get; set; }
  }
}
