/*
 * Hosts the card-binding screen, backed by a BindCardViewModel that receives the page's
 * Navigation. While the page is visible it listens on MessagingCenter for messages to slide its
 * layout up or back, show an action sheet or show an error alert. These subscriptions are added on
 * appearing and removed on disappearing.
 */
using System;

using Xamarin.Forms;

using Jalnerel.Mobile.Common;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.ViewModels.Account;

namespace Jalnerel.Mobile.Pages.Account
{
    public partial class BindCardPage : BindCardPageXaml
    {
        private const Int32 height = 220;

        public BindCardPage()
        {
            InitializeComponent();

            BindingContext = new BindCardViewModel { Navigation = Navigation };
        }

        protected override void OnAppearing()
        {
            MessagingCenter.Subscribe<string>(this, "FOCUS", (sender) =>
            {
                Rectangle rectangle = sl.Bounds;
                // new Point(new Size(x, -height)) uses Width as X and Height as Y, so the layout
                // keeps its X and slides to Y = -220 over 300 ms.
                Rectangle bounds = new Rectangle(new Point(new Size(rectangle.X, -height)), rectangle.Size);
                sl.LayoutTo(bounds, 300, Easing.Linear);
            });

            MessagingCenter.Subscribe<string>(this, "UNFOCUS", (sender) =>
            {
                Rectangle rectangle = sl.Bounds;
                Rectangle bounds = new Rectangle(new Point(new Size(rectangle.X, 0)), rectangle.Size);
                sl.LayoutTo(bounds, 300, Easing.Linear);
            });

            MessagingCenter.Subscribe<MessageCenter.DisplayAlertParams>(this, "DISPLAY_SHEET", async (sender) =>
            {
                if (sender == null)
                {
                    return;
                }

                MessageCenter.DisplayAlertParams data = sender;
                string action = await DisplayActionSheet(data.Title, data.Cancel, data.Destruction, data.Buttons);

                // A null result or the cancel button leaves Action uninvoked; the text of any
                // other chosen button is passed to it.
                if (action != null && !action.Equals(data.Cancel))
                {
                    data.Action?.Invoke(action);
                }
            });

            MessagingCenter.Subscribe<string>(this, "DISPLAY_ALERT", async (sender) =>
            {
                await DisplayAlert(AppResources.TextError, sender, "OK");
            });

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Removing every subscription here stops a hidden page from reacting to messages and
            // avoids duplicate handlers when OnAppearing runs again.
            MessagingCenter.Unsubscribe<MessageCenter.DisplayAlertParams>(this, "DISPLAY_SHEET");
            MessagingCenter.Unsubscribe<string>(this, "DISPLAY_ALERT");

            MessagingCenter.Unsubscribe<string>(this, "UNFOCUS");
            MessagingCenter.Unsubscribe<string>(this, "FOCUS");

            base.OnDisappearing();
        }
    }

    /// <summary>
    /// Gives the page a non-generic base that closes ModelBoundContentPage over BindCardViewModel.
    /// </summary>
    public abstract class BindCardPageXaml : ModelBoundContentPage<BindCardViewModel> { }
}
