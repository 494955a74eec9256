/*
 * Static helpers show loading indicators and alert dialogs through Acr.UserDialogs. Every method
 * except ActionSheet queues its work with Device.BeginInvokeOnMainThread, so it can be called from
 * any thread and returns before the dialog appears.
 */
using Acr.UserDialogs;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Services
{
    public class DialogService
    {
        public static void ShowLoading()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
            });
        }

        public static void ShowLoading(string loadingMessage)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading(loadingMessage);
            });
        }

        public static void HideLoading()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
            });
        }

        public static void ShowInfo(string title, string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // The button text is the Cyrillic "ОК", not Latin letters.
                Acr.UserDialogs.UserDialogs.Instance.Alert(message, title, "ОК");
            });
        }

        public static void ShowError(string errorMessage)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // ShowError and ShowSuccess pass a null title, so only the message and the "ОК"
                // button are shown.
                Acr.UserDialogs.UserDialogs.Instance.Alert(errorMessage, null, "ОК");
            });
        }

        public static void ShowSuccess(string successMessage)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert(successMessage, null, "ОК");
            });
        }

        /// <summary>
        /// Unlike the other methods, this one does not switch to the main thread and runs on the
        /// caller's thread.
        /// </summary>
        public static void ActionSheet(ActionSheetConfig config)
        {
            Acr.UserDialogs.UserDialogs.Instance.ActionSheet(config);
        }
    }
}
