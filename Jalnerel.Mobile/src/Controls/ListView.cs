/*
 * The constructor hooks the base ItemTapped event to the bindable ItemClickCommand, so a command
 * set through a binding receives the taps.
 */
using System.Windows.Input;

namespace Jalnerel.Mobile.Control
{
    /// <summary>
    /// A list whose tapped item goes to ItemClickCommand as its parameter.
    /// </summary>
    public class ListView : Xamarin.Forms.ListView
    {
        public static readonly Xamarin.Forms.BindableProperty ItemClickCommandProperty =
            Xamarin.Forms.BindableProperty.Create("ItemClickCommand", typeof(ICommand), typeof(ListView), null);

        public ListView()
        {
            ItemTapped += (sender, e) =>
            {
                // With no command bound, a tap does nothing beyond the base event. CanExecute gets
                // the same item, so the command can refuse particular rows.
                if (ItemClickCommand != null && ItemClickCommand.CanExecute(e.Item))
                    ItemClickCommand.Execute(e.Item);
            };
        }

        public ICommand ItemClickCommand
        {
            get { return (ICommand)GetValue(ItemClickCommandProperty); }
            set { SetValue(ItemClickCommandProperty, value); }
        }
    }
}
