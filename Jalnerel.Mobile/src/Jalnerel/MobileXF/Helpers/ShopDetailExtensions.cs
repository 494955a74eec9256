using System.Collections.Generic;
using System.Linq;
using Jalnerel.Mobile.SharedServices.Helpers;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.MobileXF.Helpers
{
    public static class ShopDetailExtensions
    {
        /// <summary>
        /// Sets the shop's Distance in metres from the given point and its text, such as "850 м"
        /// or "1,2 км". A shop without coordinates gets -1 and an empty text.
        /// </summary>
        public static ShopDetail UpdateDistance(this ShopDetail shop, double latitude, double longitude)
        {
            shop.Distance = MathHelper.Getdistance(latitude, longitude, shop.Latitude, shop.Longitude);
            if (shop.Distance < 0)
                shop.DistanceTypeString = string.Empty;
            else if (shop.Distance < 1000)
                shop.DistanceTypeString = string.Format("{0:0} м", shop.Distance);
            else
                shop.DistanceTypeString = string.Format(new System.Globalization.CultureInfo("ru-RU"), "{0:0.#} км", shop.Distance / 1000);
            return shop;
        }

        /// <summary>
        /// Updates every shop at once and returns them in the same order.
        /// </summary>
        public static IEnumerable<ShopDetail> UpdateDistance(this IEnumerable<ShopDetail> shops, double latitude, double longitude)
        {
            return shops.Select(shop => shop.UpdateDistance(latitude, longitude)).ToList();
        }
    }
}
