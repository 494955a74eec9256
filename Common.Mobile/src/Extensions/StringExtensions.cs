/*
 * Converts a string to a nullable int, giving null whenever int.TryParse fails.
 */
namespace Common.Mobile.Extensions
{
    public static class StringExtensions
    {
        public static int? ToInt(this string str)
        {
            int num;
            if (int.TryParse(str, out num))
                return num;
            return null;
        }
    }    
}
