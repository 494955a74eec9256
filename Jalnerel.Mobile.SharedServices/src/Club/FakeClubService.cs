/*
 * Stands in for a club service with fixed data. GetAll builds three clubs, each with a fixed Guid,
 * Russian description texts and an ExternalId taken from a ClubsEnum member name. The two write
 * methods take their arguments and have no effect.
 */
using Jalnerel.Data.Models;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Events;
using Jalnerel.Mobile.SharedServices.Localization;
using Jalnerel.Mobile.SharedServices.Models;
using System;
using System.Collections.Generic;

namespace Jalnerel.Mobile.SharedServices.Club
{
  public class FakeClubService : IClubService
  {
    public FakeClubService()
    {
    }

    /// <summary>
    /// The array is new on each call, so a caller that edits a returned club does not change what
    /// the next call returns.
    /// </summary>
    public IEnumerable<Jalnerel.Data.Models.Club> GetAll()
    {
      return new Jalnerel.Data.Models.Club[] 
      { 
        new Jalnerel.Data.Models.Club()
        {
          Id = Guid.Parse("dd70cf36-de3f-4ad8-92e9-0d0430402407"),
          Description1 = "Для родителей",
          ExternalId = ClubsEnum.Parents.ToString(),
          Description2 = "Для тех, кто на седьмом небе от счастья от: Мама и Папа"
        },
        new Jalnerel.Data.Models.Club()
        {
          Id = Guid.Parse("e81967ee-0305-4ffa-ac0e-dd0f92844273"),
          ExternalId = ClubsEnum.Sport.ToString(),
          Description1 = "Здоровье и спорт",
          Description2 = "Для тех, кто на седьмом небе от спорта"
        },
        new Jalnerel.Data.Models.Club()
        {
          Id = Guid.Parse("f69e95e3-cf15-4238-8f37-b6e46725372f"),
          ExternalId = ClubsEnum.Hurman.ToString(),
          Description1 = "Гурманы",
          Description2 = "Для тех, кто на седьмом небе от еды"
        }
      };
    }

    /// <summary>
    /// Does nothing, so joining a club leaves GetAll's result unchanged.
    /// </summary>
    public void JoinClub(string clubExternalId)
    {
    }

    public void UpdateAnswer(string answerExternalId, string stringValue, DateTime? dateTimeValue)
    {
    }
  }
}
