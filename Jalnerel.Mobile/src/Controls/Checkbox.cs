/*
 * Holds a checkbox's checked state and colour as bindable properties and raises Checked whenever
 * IsChecked changes value, whether to true or false.
 */
using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    public class Checkbox : View
    {
        /// <summary>
        /// Defaults to true. Because the handler is on propertyChanged, it fires only after the new
        /// value is stored, so handlers already see the updated IsChecked.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create<Checkbox, bool>(p => p.IsChecked, true, BindingMode.OneWay, null, propertyChanged: (s, o, n) => (s as Checkbox).OnChecked(new EventArgs()));
        public static readonly BindableProperty ColorProperty = BindableProperty.Create<Checkbox, Color>(p => p.Color, Color.Default);

        public bool IsChecked { get { return (bool)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }

        public Color Color { get { return (Color)GetValue(ColorProperty); } set { SetValue(ColorProperty, value); } }

        public event EventHandler Checked;

        /// <summary>
        /// Raises Checked with this control as sender and does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnChecked(EventArgs e)
        {
            if (Checked != null)
            {
                Checked(this, e);
            }
        }
    }
}
