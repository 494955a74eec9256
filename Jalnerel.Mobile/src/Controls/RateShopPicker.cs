/*
 * Lists a dictionary's keys in a picker, in the dictionary's enumeration order. The chosen name is
 * looked up in ItemsSource again, and its value is written to SelectedItem, which binds two-way,
 * so the view model receives the value rather than the name.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    /// <summary>
    /// A picker over the names of ItemsSource; choosing a name sets SelectedItem to its value.
    /// </summary>
    public class RateShopPicker<T> : ContentView
    {
        protected readonly Picker _picker;

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(Dictionary<string, T>), typeof(RateShopPicker<T>), null, propertyChanged: (bindable, oldValue, newValue) =>
            {
                var view = (RateShopPicker<T>)bindable;
                // Clearing first keeps names from an earlier dictionary out of the list; a null
                // dictionary leaves the list empty.
                view._picker.Items.Clear();
                if (newValue != null)
                    foreach (var name in ((Dictionary<string, T>)newValue).Keys)
                        view._picker.Items.Add(name);
            });

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(T), typeof(RateShopPicker<T>), default(T), BindingMode.TwoWay);

        public RateShopPicker()
        {
            _picker = new Picker();
            _picker.SelectedIndexChanged += SelectedIndexChanged;
            Content = _picker;
        }

        public Dictionary<string, T> ItemsSource
        {
            get { return (Dictionary<string, T>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public T SelectedItem
        {
            get { return (T)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        protected virtual void SelectedIndexChanged(object sender, EventArgs args)
        {
            // Index -1 means no name is chosen, so nothing is written. Example: choosing "Shop B"
            // sets SelectedItem to ItemsSource["Shop B"].
            if (_picker.SelectedIndex != -1)
                SelectedItem = ItemsSource[_picker.Items[_picker.SelectedIndex]];
        }
    }
}
