/*
 * Holds one bonus operation for display. The constructor copies each field of a
 * Contracts.Shared.Bonus into a settable property, and three read-only properties turn the
 * creation date and the credit and debit amounts into text. NumberInCheque is the one property the
 * constructor does not fill, so it stays 0 until a caller sets it.
 */
using Contracts.Shared;
using System;

namespace Jalnerel.Mobile.SharedServices
{
  public class BonusModel
  {
    public BonusModel()
    {
    }

    /// <summary>
    /// Reads bonus without a null check, so a null argument throws a NullReferenceException on the
    /// first copy.
    /// </summary>
    public BonusModel(Contracts.Shared.Bonus bonus)
    {
      ActualEnd = bonus.ActualEnd;
      ActualStart = bonus.ActualStart;
      CampaignId = bonus.CampaignId;
      CampaignName = bonus.CampaignName;
      CardId = bonus.CardId;
      CardNumber = bonus.CardNumber;
      ChequeId = bonus.ChequeId;
      ChequeItemId = bonus.ChequeItemId;
      ChequeItemParentId = bonus.ChequeItemParentId;
      ChequeItemParentNumber = bonus.ChequeItemParentNumber;
      ChequeItemProductName = bonus.ChequeItemProductName;
      ChequeNumber = bonus.ChequeNumber;
      ContactId = bonus.ContactId;
      CreatedDate = bonus.CreatedDate;
      Credit = bonus.Credit;
      Debet = bonus.Debet;
      Id = bonus.Id;
      OperationType = bonus.OperationType;
      OriginType = bonus.OriginType;
      ParentName = bonus.ParentName;
      ParentType = bonus.ParentType;
      PartnerId = bonus.PartnerId;
      PartnerName = bonus.PartnerName;
      Remainder = bonus.Remainder;
      RuleId = bonus.RuleId;
      RuleName = bonus.RuleName;
    }

    public DateTime? ActualEnd { get; set; }

    public DateTime? ActualStart { get; set; }

    public Guid CampaignId { get; set; }

    public string CampaignName { get; set; }

    public Guid CardId { get; set; }

    public string CardNumber { get; set; }

    public Guid? ChequeId { get; set; }

    public Guid? ChequeItemId { get; set; }

    public Guid? ChequeItemParentId { get; set; }

    public string ChequeItemParentNumber { get; set; }

    public string ChequeItemProductName { get; set; }

    public string ChequeNumber { get; set; }

    public Guid ContactId { get; set; }

    public DateTime CreatedDate { get; set; }

    public decimal Credit { get; set; }

    public decimal Debet { get; set; }

    public Guid Id { get; set; }

    public int? OperationType { get; set; }

    public int OriginType { get; set; }

    public string ParentName { get; set; }

    public int ParentType { get; set; }

    public Guid? PartnerId { get; set; }

    public string PartnerName { get; set; }

    public decimal? Remainder { get; set; }

    public Guid? RuleId { get; set; }

    public string RuleName { get; set; }

    /// <summary>
    /// Gives a two-digit day, a two-digit month and a four-digit year separated by dots; the dots
    /// are literal, so the pattern does not change with culture.
    /// </summary>
    public string CreatedDateString
    {
      get
      {
        return String.Format("{0:dd.MM.yyyy}", CreatedDate);
      }
    }

    /// <summary>
    /// Always prints two decimals and rounds any further digits: 12.5 gives 12.50 and 3.456 gives
    /// 3.46. The decimal separator comes from the current culture, so a Russian or Ukrainian
    /// culture shows 12,50.
    /// </summary>
    public string CreditString
    {
      get
      {
        return String.Format("{0:0.00}", Credit);
      }
    }

    /// <summary>
    /// Uses the same two-decimal, culture-dependent pattern as CreditString, applied to Debet.
    /// </summary>
    public string DebetString
    {
      get
      {
        return String.Format("{0:0.00}", Debet);
      }
    }

    public int NumberInCheque { get; set; }
  }
}
