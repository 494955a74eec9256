/*
 * Navigation page type that adds no behaviour of its own; each constructor forwards straight to
 * BaseNavigationPage.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Base
{
    public class OfficeBaseNavigationPage : BaseNavigationPage
    {
        public OfficeBaseNavigationPage(Page root):base(root)
        {
        }

        public OfficeBaseNavigationPage(Page root, Color barBackgroundColor):base(root)
        {
        }

        public OfficeBaseNavigationPage(Color barBackgroundColor)
            : base(barBackgroundColor)
        {
        }

        public OfficeBaseNavigationPage()
            : base()
        {
        }
    }
}
