/*
 * Shared constants: gender codes, an image resize limit, a minimum password length, and the phone
 * mask rules and format characters that both registration step two pages apply to their phone
 * entries.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Toolkit.Controls.EntryMask;

namespace Jalnerel.Mobile.Constants
{
    public static class Definitions
    {
        public const int Male = 1;
        public const int Female = 2;

        public const int ImageResizeMaxSize = 1000;

        public const int MinLenghtPassword = 8;

        public static List<MaskRules> PhoneMaskRule = new List<MaskRules>()
        {
            new MaskRules() {Start = 0, End = 3, Mask = "({0:3})"},
            new MaskRules() {Start = 4, End = 6, Mask = "({0:3}) {3:}"},
            new MaskRules() {Start = 7, End = 13, Mask = "({0:3}) {3:3}-{6:}"},
        };

        public const string PhoneKeyBoardFormatCharacters = "+ )(-";
    }
}
