using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
    /// <summary>
    /// Placeholder page for a section still in development; the factory sets its title.
    /// </summary>
    public class InDevelopmentStub : ContentPage
    {
    }
}
