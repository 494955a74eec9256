/*
 * Platform map hooks that take coordinates as strings, either for a route between two points or
 * for a single point.
 */
namespace Jalnerel.Mobile
{
    public interface IShowMap
    {
        void ShowRoute(string startLatitude, string startLongitude, string endLatitude, string endLongitude);

        void ShowPoint(string pointLatitude, string pointLongitude);
    }
}
