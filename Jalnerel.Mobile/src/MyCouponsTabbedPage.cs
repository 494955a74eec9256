/*
 * Builds a two-tab coupon screen from two child pages and keeps the page title matched to
 * whichever tab is selected.
 */
using Jalnerel.Models;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    public class MyCouponsTabbedPage : TabbedPage
    {
        public MyCouponsTabbedPage()
        {
            // The title is set here because the change handler below only runs when the tab
            // switches.
            this.Title = "Мои купоны";

            this.Children.Add(new MyCouponsPage());
            this.Children.Add(new MyCouponsHistoryPage());

            this.CurrentPageChanged += (sender, e) =>
            {
                if (this.CurrentPage is MyCouponsPage)
                {
                    this.Title = "Мои купоны";
                }
                if (this.CurrentPage is MyCouponsHistoryPage)
                {
                    this.Title = "История";
                }
            };
        }
    }
}
