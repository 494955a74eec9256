/*
 * Shows an action sheet described by a DisplayAlertParams and passes the chosen button text to its
 * callback.
 */
using System;
using Jalnerel.Mobile.MessageCenter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    public partial class MyOfficePage : Pages.MyOfficePageXaml
    {
        private async void DisplayActionSheetAction(DisplayAlertParams sender)
        {
            if (sender == null) return;

            var result = await DisplayActionSheet(sender.Title, sender.Cancel, sender.Destruction, sender.Buttons);

            // A null result or the Cancel text counts as no choice; the Destruction text still
            // reaches the callback.
            if (result != null && !result.Equals(sender.Cancel))
            {
                sender.Action?.Invoke(result);
            }
        }
    }
}
