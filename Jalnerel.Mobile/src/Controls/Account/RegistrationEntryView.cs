/*
 * Stacks an Entry above a red error label and passes the entry's placeholder, placeholder colour
 * and text through its own properties. The label starts hidden, and ErrorMessage is the only thing
 * that changes its text or visibility.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    /// <summary>
    /// An entry with an error line under it; an empty ErrorMessage hides the line.
    /// </summary>
    public class RegistrationEntryView : StackLayout
    {
        private readonly Entry _entry;
        private readonly Label _errorLabel;

        public RegistrationEntryView()
        {
            _entry = new Entry();
            _errorLabel = new Label { TextColor = Color.Red, IsVisible = false };
            Children.Add(_entry);
            Children.Add(_errorLabel);
        }

        public string Placeholder
        {
            get { return _entry.Placeholder; }
            set { _entry.Placeholder = value; }
        }

        public Color PlaceholderColor
        {
            get { return _entry.PlaceholderColor; }
            set { _entry.PlaceholderColor = value; }
        }

        public string EntryText
        {
            get { return _entry.Text; }
        }

        public string ErrorMessage
        {
            get { return _errorLabel.Text; }
            // Null hides the line just as the empty string does; any other text, such as
            // "Required", shows it in red under the entry.
            set
            {
                _errorLabel.Text = value;
                _errorLabel.IsVisible = !string.IsNullOrEmpty(value);
            }
        }
    }
}
