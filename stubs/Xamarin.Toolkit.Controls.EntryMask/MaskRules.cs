// Stands in for Xamarin.Toolkit.Controls.EntryMask's MaskRules: one rule of a masked entry.
namespace Xamarin.Toolkit.Controls.EntryMask
{
    public class MaskRules
    {
        public int Start { get; set; }
        public int End { get; set; }
        public string Mask { get; set; }
    }
}
