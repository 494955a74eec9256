/*
 * A Xamarin.Forms behavior for PhoneEntryView. While it is attached, it listens to the view's
 * EntryTextChanged event, and each text change switches the sending view's EntryState to
 * PhoneEntryView.State.Text. Detaching removes the same handler, so the behavior's subscription
 * ends with its attachment.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.Controls.Account;

namespace Jalnerel.Mobile.Behaviors
{
    public class PhoneEntryStringValidator : Behavior<PhoneEntryView>
    {
        /// <summary>
        /// The key stays private, so IsValid can be written only through this class's private
        /// setter. Bindings can only read the value, and OneWayToSource pushes it out to the bound
        /// source.
        /// </summary>
        private static readonly BindablePropertyKey IsValidPropertyKey =
            BindableProperty.CreateReadOnly("IsValid", typeof(bool), typeof(RegEntryStringValidator), false, BindingMode.OneWayToSource);
        public static readonly BindableProperty IsValidProperty =
            IsValidPropertyKey.BindableProperty;

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            private set => SetValue(IsValidPropertyKey, value);
        }


        protected override void OnAttachedTo(PhoneEntryView bindable)
        {
            bindable.EntryTextChanged += HandleTextChanged;
        }

        /// <summary>
        /// The sender is cast rather than captured, so one behavior instance works for whichever
        /// view raised the event.
        /// </summary>
        void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            ((PhoneEntryView)sender).EntryState = PhoneEntryView.State.Text;
        }

        protected override void OnDetachingFrom(PhoneEntryView bindable)
        {
            bindable.EntryTextChanged -= HandleTextChanged;
        }
    }
}
