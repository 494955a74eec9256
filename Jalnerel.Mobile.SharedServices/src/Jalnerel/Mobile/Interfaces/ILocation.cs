/*
 * Exposes settable nullable coordinates, so a location can be absent or partial.
 */
namespace Jalnerel.Mobile.Interfaces
{
  public interface ILocation
  {
    double? Latitude { get; set; }

    double? Longitude { get; set; }
  }
}
