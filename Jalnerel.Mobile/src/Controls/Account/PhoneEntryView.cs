using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    /// <summary>
    /// A phone entry that reports its text changes as its own; PhoneEntryStringValidator listens
    /// to them.
    /// </summary>
    public class PhoneEntryView : ContentView
    {
        public enum State
        {
            Text
        }

        public event EventHandler<TextChangedEventArgs> EntryTextChanged;

        public PhoneEntryView()
        {
            var entry = new Entry { Keyboard = Keyboard.Telephone };
            // The view, not the inner entry, is the sender the behaviour casts.
            entry.TextChanged += (sender, e) => EntryTextChanged?.Invoke(this, e);
            Content = entry;
        }

        public State EntryState { get; set; }
    }
}
