/*
 * Sets a fixed title and binds the page to a MyCouponsHistoryViewModel created with the page's
 * navigation.
 */
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile
{
    public partial class MyCouponsHistoryPage
    {
        public MyCouponsHistoryPage()
        {
            InitializeComponent();
            Title = "История";
            BindingContext = new MyCouponsHistoryViewModel(Navigation);
        }
    }
}
