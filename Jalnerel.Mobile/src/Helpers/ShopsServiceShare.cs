/*
 * An extension on IShopsService that returns a new, empty dictionary from shop name string to Guid
 * on every call.
 */
using System;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Shop;

namespace Jalnerel.Mobile.Helpers
{
    public static class ShopsServiceShare
    {
        public static Dictionary<string, Guid> GetAllDictionary(this IShopsService iShopsService)
        {
            return new Dictionary<string, Guid>();
        }
    }
}
