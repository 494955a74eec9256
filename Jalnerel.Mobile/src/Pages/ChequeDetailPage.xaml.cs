/*
 * Shows a cheque's details: the model constructor binds a ChequeDetailViewModel wrapping the given
 * cheque, while the parameterless one only loads the XAML.
 */
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChequeDetailPage : ChequeDetailPageXaml
    {
        public ChequeDetailPage()
        {
            InitializeComponent();
        }

        public ChequeDetailPage(ExChequeModel model)
        {
            InitializeComponent();
            BindingContext = new ChequeDetailViewModel(Navigation) { Item = model };
        }        
    }

    /// <summary>
    /// Fixes the generic view model type of ModelBoundContentPage, so the XAML page can derive from
    /// a non-generic class.
    /// </summary>
    public abstract class ChequeDetailPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<ChequeDetailViewModel>
    { }
}
