using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Toolkit.Controls.EntryMask;

namespace Jalnerel.Mobile.Controls.Account
{
    /// <summary>
    /// An entry that lays its digits out by the mask rule whose Start..End range holds their count,
    /// e.g. "9001234567" as "(900) 123-4567" with Definitions.PhoneMaskRule. In a rule "{i:n}" is n
    /// characters from index i and "{i:}" the rest; FormatCharacters are the ones the mask adds.
    /// </summary>
    public class MaskedEntry : Entry
    {
        public MaskedEntry()
        {
            TextChanged += (sender, e) =>
            {
                if (Mask == null || string.IsNullOrEmpty(e.NewTextValue))
                    return;
                var digits = new string(e.NewTextValue.Where(c => (FormatCharacters ?? string.Empty).IndexOf(c) < 0).ToArray());
                var rule = Mask.FirstOrDefault(r => digits.Length >= r.Start && digits.Length <= r.End);
                if (rule == null)
                    return;
                var text = Regex.Replace(rule.Mask, @"\{(\d+):(\d*)\}", m =>
                {
                    var start = Math.Min(int.Parse(m.Groups[1].Value), digits.Length);
                    var rest = digits.Length - start;
                    return digits.Substring(start, m.Groups[2].Value.Length == 0 ? rest : Math.Min(int.Parse(m.Groups[2].Value), rest));
                });
                if (text != e.NewTextValue)
                    Text = text;
            };
        }

        public List<MaskRules> Mask { get; set; }

        public string FormatCharacters { get; set; }
    }
}
