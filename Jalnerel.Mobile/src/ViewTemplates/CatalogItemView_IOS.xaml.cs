/*
 * Content view whose layout is defined in its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.ViewTemplates {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CatalogItemView_IOS : ContentView {
        public CatalogItemView_IOS() {
            // Builds the XAML-declared children; skipping it leaves the view empty.
            InitializeComponent();
        }
    }
}
