/*
 * Shows a reload failure to the user as an alert with a localized error title.
 */
using System;
using Jalnerel.Data.Customer;
using Jalnerel.Data.DataProviders.OData.Shared;
using Jalnerel.Data.Interfaces.Customer;
using Jalnerel.Mobile.Bases;
using Jalnerel.Mobile.Controls;
using Jalnerel.Mobile.Extensions;
using Jalnerel.Mobile.Services;
using CommonServiceLocator;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Shops
{
    public partial class ShopsPageiOS : ShopPageiOSXaml
    {
        /// <summary>
        /// The string passed in, despite its parameter name, becomes the alert's message text.
        /// </summary>
        async void ReloadDataCompletedAsync(string sender)
        {
            // The await finishes only when the user dismisses the alert with OK.
            await DisplayAlert(Localize.AppResources.TextError, sender, "OK");
        }
    }
}
