/*
 * Known numeric server error codes, held as an enum nested in a static class.
 */
namespace Jalnerel.Mobile.SharedServices.Enums
{
    public static class Odata
    {
        public enum OdataErrors
        {
            CardNotFound = 100963,
            CardNotFound2 = 100420,
            CardNotExist = 100047,
        }
    }
}
