/*
 * Adds a bindable strike-through flag, false by default, to the Xamarin.Forms label; this class
 * only stores the value.
 */
using System.Linq.Expressions;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Purchases
{
    public class ExtendedLabel : Label
    {
        public static readonly BindableProperty IsStrikeThroughProperty = BindableProperty.Create<ExtendedLabel, bool>(p => p.IsStrikeThrough, false);

        public ExtendedLabel()
        {
        }

        public bool IsStrikeThrough
        {
            // Going through the bindable property lets bindings and styles set it.
            get { return (bool)GetValue(IsStrikeThroughProperty); }
            set { SetValue(IsStrikeThroughProperty, value); }
        }
    }
}
