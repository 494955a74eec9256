/*
 * Holds an optional latitude/longitude pair and supplies two fixed map positions; each static
 * getter builds a new Position on every read.
 */
using Jalnerel.Mobile.Interfaces;
using Xamarin.Forms.Maps;

namespace Jalnerel.Mobile.Controls.Map
{
    public class Location: ILocation
    {
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }

        public static Position DefaultPosition
        {
           get { return new Position(55.7572590000000, 37.6007080000000);}
        }

        public static Position DefaultPosition2
        {
            get { return new Position(55.758, 37.6007080);}
        }
    }
}
