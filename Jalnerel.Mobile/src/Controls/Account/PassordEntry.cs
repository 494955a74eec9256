/*
 * Makes a MyEntry that masks its input from construction and adds two bindable properties:
 * IsTypePassword, whose accessors and change callback both drive IsPassword, and EntryText, a
 * one-way string property that defaults to empty.
 */
using CommonServiceLocator;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    public class PassordEntry : MyEntry
    {
        public PassordEntry()
        {
            // Set here so that a new instance masks its text before any binding supplies a value.
            IsPassword = true;
        }
        /// <summary>
        /// Changing this property copies the new value into IsPassword; its default is true.
        /// </summary>
        public static readonly BindableProperty IsTypePasswordProperty = BindableProperty.Create<PassordEntry, bool>(p => p.IsPassword, true, BindingMode.OneWay, null, (bindable, value, newValue) => { var control = bindable as PassordEntry; control.IsPassword = newValue; }, null, null);

        public bool IsTypePassword
        {
            // The accessors read and write IsPasswordProperty, not IsTypePasswordProperty.
            get { return (bool)GetValue(PassordEntry.IsPasswordProperty); }
            set { SetValue(PassordEntry.IsPasswordProperty, value); }
        }

        /// <summary>
        /// The generic overload takes the property name from the p =&gt; p.EntryText expression.
        /// </summary>
        public static readonly BindableProperty EntryTextProperty = BindableProperty.Create<PassordEntry, string>(p => p.EntryText, string.Empty, BindingMode.OneWay, null, (bindable, value, newValue) => { var control = bindable as PassordEntry; control.EntryText = newValue; }, null, null);

        public string EntryText
        {
            get { return (string)GetValue(EntryTextProperty); }
            set { SetValue(EntryTextProperty, value); }
        }

    }
}
