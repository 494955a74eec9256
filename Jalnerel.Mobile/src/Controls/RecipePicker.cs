/*
 * Wraps a Guid picker so a bound flag can open it and a bound command gets each newly chosen
 * value. Setting IsFocus to true focuses the inner picker, clears the flag and resets the
 * selection to Guid.Empty. A later pick that differs from the current selection runs
 * SelectedChanged, then clears the picker's index.
 */
using System;
using Xamarin.Forms;
using System.Windows.Input;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Controls
{
    public class RecipePicker:RateShopPicker<Guid>
    {
        public static readonly BindableProperty IsFocusProperty =
            BindableProperty.Create<RecipePicker, bool>(p => p.IsFocus, false, BindingMode.TwoWay, null, (bindable, value, newValue) =>
            {
                RecipePicker picker = (RecipePicker)bindable;
                if (newValue == true)
                {
                    picker._picker.Focus();
                    // Resetting the flag lets the next true value fire this callback again;
                    // otherwise a repeated true would not count as a change.
                    picker.IsFocus = false;

                    picker.SelectedItem = System.Guid.Empty;
                }
            });

        public static readonly BindableProperty SelectedChangedProperty =
            BindableProperty.Create<RecipePicker, ICommand>(p => p.SelectedChanged, new Command(() => { }));
        public RecipePicker()
        {
         
        }
        public bool IsFocus
        {
            set { SetValue(IsFocusProperty, value); }
            get { return (bool)GetValue(IsFocusProperty); }
        }
        public ICommand SelectedChanged
        {
            get { return (ICommand)GetValue(SelectedChangedProperty); } set { SetValue(SelectedChangedProperty, value); }
        }
        protected override void SelectedIndexChanged(object sender, EventArgs args)
        {
            Picker picker = sender as Picker;
            if (picker.SelectedIndex != -1 && picker.Items.Count != 0)
            {
                // The chosen value is found in ItemsSource by the picker's displayed item text.
                if (!SelectedItem.Equals(ItemsSource[picker.Items[picker.SelectedIndex]]))
                {

                    if (SelectedChanged != null)
                    {
                        SelectedChanged.Execute(ItemsSource[picker.Items[picker.SelectedIndex]]);
                    }
                    // Clearing the index lets the same entry be picked again; if this reset raises
                    // the handler, the -1 check above ignores it.
                    picker.SelectedIndex = -1;
                }
            }
        }
    }
}
