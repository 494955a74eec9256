/*
 * Normalizes phone numbers for display.
 */
using System;
using System.Linq;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Plugins.Files;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;

namespace Jalnerel.Mobile.Helpers
{
    public static class Convertors
    {
        /// <summary>
        /// Форматирование телефона
        /// </summary>
        /// <param name="number">Телефон или email</param>
        /// <returns></returns>
        public static string FormatPhone(string number)
        {
            // Empty input, and anything containing @ (an email), is returned unchanged. This check
            // also keeps number[0] below from failing on an empty string.
            if (string.IsNullOrEmpty(number) || number.Contains("@"))
            {
                return number;
            }

            // A leading 8 or 7 becomes +7, so 89161234567 gives +79161234567. Any other number is
            // returned as given.
            return number[0] == '8'
                || number[0] == '7' ? "+7" + number.Substring(1) : number;
        } 
    }
}
