/*
 * Sort direction, with Asc as 1 and Desc as 2; the default value 0 names neither.
 */
namespace Jalnerel.Mobile.SharedServices.Enums
{
    public enum SortType
    {
        Asc = 1,
        Desc =2
    }
}
