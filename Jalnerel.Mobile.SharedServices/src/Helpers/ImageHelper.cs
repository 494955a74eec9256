/*
 * Helpers that rewrite the size segment of an image URL and produce random hexadecimal strings.
 */
using System.Linq;
using Jalnerel.Mobile.SharedServices.Models.OperationModels;
using System;

namespace Jalnerel.Mobile.SharedServices.Helpers
{
    public static class ImageHelper
    {
        /// <summary>
        /// Any path segment containing 'x' becomes width x height; e.g. "img/100x200/a.png" with
        /// 50, 60 gives "img/50x60/a.png" once doubled slashes are collapsed and the outer ones
        /// trimmed.
        /// </summary>
        public static string ResizeDummy(this string url, int width, int height)
        {
            var lp = url.Split('/').ToList();
            string result = string.Empty;
            foreach (var item in lp)
            {
                if (item.Contains("x"))
                {
                    result += $"/{width}x{height}/";
                }
                else
                {
                    result += $"/{item}/";
                }
            }
            return result.Replace("//", "/").Trim('/');
        }

        public static string RandomString(int length)
        {
            var random = new Random();
            // Each of the length characters is picked independently from the 16 hex digits.
            return new string(Enumerable.Repeat("0123456789ABCDEF", length).Select(s => s[random.Next(s.Length)]).ToArray());
        }

        public static string RandomColor()
        {
            // Six hex digits with no leading '#'.
            return RandomString(6);
        }
    }
}
