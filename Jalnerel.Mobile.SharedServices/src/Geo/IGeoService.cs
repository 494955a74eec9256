/*
 * Gets and sets a Location value through a pair of methods.
 */
namespace Jalnerel.Mobile.SharedServices.Geo
{
    public interface IGeoService
    {
        Location GetLocation();
        void SetLocation(Location newLocation);
    }

}
