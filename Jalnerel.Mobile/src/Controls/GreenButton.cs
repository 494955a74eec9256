/*
 * Draws a full-width green bar holding a single transparent Button with large text. The bindable
 * Text, Command and CommandParameter properties are forwarded to that inner button through their
 * change callbacks. Callers bind these properties and never touch the inner button.
 */
using System.Windows.Input;
using Xamarin.Forms;

using Jalnerel.Mobile.Constants;
using Grid = Xamarin.Forms.Grid;
using Button = Xamarin.Forms.Button;

namespace Jalnerel.Mobile.Controls
{
    public class GreenButton : Grid
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create<GreenButton, string>(p => p.Text, "Button", BindingMode.OneWay, propertyChanged: (bindable, value, newValue) =>
        {
            var view = bindable as GreenButton;
            view._button.Text = newValue;
        });
        /// <summary>
        /// The default is a command that does nothing, so an unbound button is still tappable
        /// without throwing.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create<GreenButton, ICommand>(p => p.Command, new Command(() => { }), BindingMode.OneWay, propertyChanged: (bindable, value, newValue) =>
        {
            var view = bindable as GreenButton;
            view._button.Command = newValue;
        });
        /// <summary>
        /// The parameter is a bool, so only true or false can reach the command's Execute.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create<GreenButton, bool>(p => p.CommandParameter, false, BindingMode.OneWay, propertyChanged: (bindable, value, newValue) =>
        {
            var view = bindable as GreenButton;
            view._button.CommandParameter = newValue;
        });

        readonly Button _button;
        public GreenButton()
        {
			this.BackgroundColor = Colors.LightGreen;
            this.Padding = new Thickness(0,0,0,0);
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
			this.VerticalOptions = LayoutOptions.End;
			// The text colour is read from the application's "ColorWhite" resource, so that key
			// must exist before any GreenButton is constructed.
			_button = new Button()
			{
				BackgroundColor = Color.Transparent,
                FontSize = 22,
				TextColor = (Color)Application.Current.Resources["ColorWhite"]
			};
            this.Children.Add(_button);
        }

 		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}
		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}
		public bool CommandParameter
		{
			get { return (bool)GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

    }
}
