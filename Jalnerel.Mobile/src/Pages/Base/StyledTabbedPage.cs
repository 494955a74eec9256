using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Base
{
    /// <summary>
    /// A tabbed page whose bar the platform renderer (StyledTabbedPageRenderer) colours.
    /// </summary>
    public class StyledTabbedPage : TabbedPage
    {
    }
}
