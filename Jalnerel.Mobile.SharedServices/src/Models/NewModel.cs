/*
 * Shapes a campaign as a news item, copying its dates, description and id, its logo URL as
 * ImageURL and its name as Title.
 */
using Contracts.Shared;
using System;

namespace Jalnerel.Mobile.SharedServices.Models
{
  [Serializable]
  public class NewModel
  {
    public NewModel()
    {
    }

    /// <summary>
    /// Reads .Value on both campaign dates, so each date must be set or construction throws.
    /// </summary>
    public NewModel(Campaign compaing)
    {
      ActualEnd = compaing.ActualEnd.Value;
      ActualStart = compaing.ActualStart.Value;
      Description = compaing.Description;
      Id = compaing.Id;
      ImageURL = compaing.LogoUrl;
      Title = compaing.Name;
    }

    public DateTime ActualEnd { get; set; }

    public DateTime ActualStart { get; set; }

    public string Description { get; set; }

    public Guid Id { get; set; }

    public string ImageURL { get; set; }

    public string Title { get; set; }
  }
}
