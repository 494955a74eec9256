/*
 * The parameterless constructor leaves BindingContext unset. The BonusModel overload binds a
 * BonusDetailViewModel for that bonus.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.SharedServices;

using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    public partial class BonusDetailPage : BonusDetailPageXaml
    {
        public BonusDetailPage()
        {
            InitializeComponent();
        }

        public BonusDetailPage(BonusModel model)
        {
            InitializeComponent();

            this.BindingContext = new BonusDetailViewModel(this.Navigation, model);
        }
    }

    /// <summary>
    /// A non-generic intermediate base, so that the partial page class can derive from the generic
    /// ModelBoundContentPage.
    /// </summary>
    public abstract class BonusDetailPageXaml : ModelBoundContentPage<BonusDetailViewModel>
    { }
}
