/*
 * An interface with no members; implementing it requires no code.
 */
namespace Jalnerel.Mobile.SharedServices.Facilities
{
    /// <summary>
    /// Declares no members, so every class satisfies it trivially.
    /// </summary>
    public interface IFacilityService
    {
    }
}
