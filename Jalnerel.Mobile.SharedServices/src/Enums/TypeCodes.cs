/*
 * Kinds of locality and administrative unit, coded 1 to 8; the value 0 matches no member.
 */
namespace Jalnerel.Mobile.SharedServices.Enums
{
    public enum TypeCodes
    {
        City = 1,
        Area = 2,
        Krai = 3,
        Republic = 4,
        UrbanVillage = 5,
        Settlement = 6,
        Aul = 7,
        Ulus = 8
    }
}
