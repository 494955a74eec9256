/*
 * Lists the members of an enum type and tests whether a value matches one of them, either by name
 * or by number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Mobile.Helpers
{
    public static class EnumHelper
    {

        public static IList<TResult> ToList<TResult>(this Type enumType) where TResult : struct
        {
            return Enum.GetValues(enumType).Cast<TResult>().ToList();
        }

        public static bool IsIncludedIn<TEnum>(this object value) where TEnum : struct
        {
            // Compares string forms, so the string "Red" matches a member named Red.
            return ToList<TEnum>(typeof(TEnum)).Select(p => p.ToString()).Contains(value.ToString());
        }

        public static bool IsIncludedInValues<TEnum>(this object value) where TEnum : struct
        {
            // Casts each member to int and compares their string forms, so 2 or "2" matches a
            // member whose value is 2.
            return ToList<int>(typeof(TEnum)).Select(p => p.ToString()).Contains(value.ToString());
        }



    }
}
