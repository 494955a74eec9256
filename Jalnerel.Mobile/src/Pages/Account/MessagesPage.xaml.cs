/*
 * Shows the message list, bound to a MessagesViewModel built with this page's Navigation, and
 * pushes a MessageDetailPage when the tapped item is an IPrivateOfficeMessageModel; any other item
 * type is only deselected.
 */
using Jalnerel.Mobile.SharedServices.PersonalCampaign;

namespace Jalnerel.Mobile.Pages.Account
{
    using System.Diagnostics.CodeAnalysis;
    using ViewModels.Account;
    using Xamarin.Forms;

    [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
    public partial class MessagesPage : MessagesPageXaml
    {
        public MessagesPage()
        {
            InitializeComponent();

            BindingContext =
                new MessagesViewModel(Navigation);
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var lView = sender as ListView;
            if (lView.SelectedItem != null)
            {                
                if (lView.SelectedItem is IPrivateOfficeMessageModel)
                {
                    Navigation.PushAsync(new MessageDetailPage(lView.SelectedItem as IPrivateOfficeMessageModel));
                }
                // Clearing the selection lets the same row be tapped again; this raises
                // ItemSelected once more with a null item, which the check above ignores.
                lView.SelectedItem = null;
            }
        }
    }
}
