/*
 * A content page whose constructor only builds the controls laid out in
 * Pages/TestPages/TestControls.xaml.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.TestPages
{
    [XamlFilePath ( "Pages/TestPages/TestControls.xaml" )]
    public partial class TestControls : ContentPage
    {
        public TestControls ()
        {
            InitializeComponent ();
        }
    }
}
