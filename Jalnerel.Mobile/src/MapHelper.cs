using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Maps;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile
{
    public static class MapHelper
    {
        /// <summary>
        /// http://www.geodatasource.com/developers/c-sharp
        /// </summary>
        public static double CalculateDistance(double lat1, double lon1, double lat2, double lon2, char unit)
        {
            double theta = lon1 - lon2;
            // Spherical law of cosines; rounding can push the sum slightly past 1 for nearly
            // identical points, and Acos then returns NaN.
            double dist = Math.Sin(Deg2Rad(lat1)) * Math.Sin(Deg2Rad(lat2)) + Math.Cos(Deg2Rad(lat1)) * Math.Cos(Deg2Rad(lat2)) * Math.Cos(Deg2Rad(theta));
            dist = Math.Acos(dist);
            dist = Rad2Deg(dist);
            // One degree of arc is 60 nautical miles, and 60 × 1.1515 ≈ 69.09 statute miles; any
            // unit other than 'K' or 'N' yields statute miles.
            dist = dist * 60 * 1.1515;
            if (unit == 'K')
            {
                dist = dist * 1.609344;
            }
            else if (unit == 'N')
            {
                dist = dist * 0.8684;
            }
            return (dist);
        }

        /// <summary>
        /// Either returns null if the items.Count < 1
        /// or returns an item from the list that is closest to point
        /// </summary>
        public static T GetNearest<T>(this IEnumerable<T> items, ILocationViewModel point) where T : ILocationViewModel
        {
            // Requires point and every item to have coordinates, since Value is read without a
            // check; an empty sequence returns default(T).
            var result = items.OrderBy(p => CalculateDistance(point.Latitude.Value, point.Longitude.Value, p.Latitude.Value, p.Longitude.Value, 'M'));
            return result.FirstOrDefault();
        }

        /// <summary>
        /// This function converts decimal degrees to radians
        /// </summary>
        private static double Deg2Rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }

        /// <summary>
        /// This function converts radians to decimal degrees
        /// </summary>
        private static double Rad2Deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }
    }
}
