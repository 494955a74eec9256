/*
 * Static helpers that turn contract objects into the mobile models; ShopsService passes
 * OrgUnitToShopDetail to Select to map each shop.
 */
using Contracts.Customer;
using Contracts.Shared;

namespace Jalnerel.Mobile.SharedServices
{
  public static class Mapper
  {
    public static Models.RecipeModel ProductArticleToRecipeModel(ProductArticle p, bool isFavorite)
    {
      return new Mobile.SharedServices.Models.RecipeModel();
    }

    /// <summary>
    /// Builds the detail with no null check on p. Title and AddressString both take the name,
    /// Description takes the address, and Payment and Work both take the description text. Distance
    /// starts at 0 with an empty unit string, and a null or empty phone becomes a fixed fallback
    /// number.
    /// </summary>
    public static Models.ShopDetail OrgUnitToShopDetail(Contracts.Shared.OrgUnit p)
    {
      return new SharedServices.Models.ShopDetail()
      {
        Id = p.Id,
        Title = p.Name,
        Description = p.Address,
        AddressString = p.Name,
        Latitude = (double?)p.Latitude,
        Longitude = (double?)p.Longitude,
        Distance = 0,
        DistanceTypeString = string.Empty,
        Stations = p.Stations,
        Payment = p.Description,
        Phone = string.IsNullOrEmpty(p.Phone) ? "0800000000" : p.Phone,
        Work = p.Description,
        RegionId = p.RegionId
      };
    }
  }
}
