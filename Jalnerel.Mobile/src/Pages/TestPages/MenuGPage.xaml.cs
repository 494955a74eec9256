/*
 * A content page whose constructor only builds the layout declared in
 * Pages/TestPages/MenuGPage.xaml.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.TestPages
{
    [XamlFilePath ( "Pages/TestPages/MenuGPage.xaml" )]
    public partial class MenuGPage : ContentPage
    {
        public MenuGPage ()
        {
            InitializeComponent ();
        }
    }
}
