/*
 * A content page whose constructor only loads the view tree from
 * Pages/TestPages/ShopDetailGPage.xaml and adds no behaviour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.TestPages
{
    [XamlFilePath ( "Pages/TestPages/ShopDetailGPage.xaml" )]
    public partial class ShopDetailGPage : ContentPage
    {
        public ShopDetailGPage ()
        {
            InitializeComponent ();
        }
    }
}
