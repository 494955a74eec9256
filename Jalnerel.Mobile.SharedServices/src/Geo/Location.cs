/*
 * Serializable latitude and longitude pair that can be built from doubles or from
 * invariant-culture strings. Clone copies both values, which fully detaches the copy.
 */
using System;
using System.Globalization;

namespace Jalnerel.Mobile.SharedServices.Geo
{
    [Serializable]
    public class Location
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Always parses with a dot as decimal separator, whatever the device culture; null or
        /// non-numeric text throws.
        /// </summary>
        public Location(string latitude, string longitude)
        {
            Latitude = Double.Parse(latitude, CultureInfo.InvariantCulture);
            Longitude = Double.Parse(longitude, CultureInfo.InvariantCulture);
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public Location Clone()
        {
            return (Location)MemberwiseClone();
        }
    }
}
