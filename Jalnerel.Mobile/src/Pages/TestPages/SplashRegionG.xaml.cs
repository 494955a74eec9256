/*
 * A content page whose constructor only loads the view tree declared in
 * Pages/TestPages/SplashRegionG.xaml.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.TestPages
{
    [XamlFilePath ( "Pages/TestPages/SplashRegionG.xaml" )]
    public partial class SplashRegionG : ContentPage
    {
        public SplashRegionG ()
        {
            InitializeComponent ();
        }
    }
}
