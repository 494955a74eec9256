/*
 * Shared font sizes: 16 for normal text and 10 for small text.
 */
namespace Jalnerel.Mobile.Helpers
{
    public static class FontConstants
    {
		public const int FontSize = 16;
		public const int FontSizeSmall = 10;
    }
}
