using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Base
{
    /// <summary>
    /// The navigation page a modal flow (the login page) is pushed in, so the modal has its own
    /// bar. navigation is that of the page that pushes it; the modal leaves with PopModalAsync.
    /// </summary>
    public class ImageBaseNavigationPage : BaseNavigationPage
    {
        public ImageBaseNavigationPage(INavigation navigation, Page root) : base(root)
        {
        }
    }
}
