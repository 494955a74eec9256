#pragma warning disable 1591
namespace Jalnerel.Mobile.Pages {
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jalnerel/git/Syravex/Jalnerel.Mobile/Jalnerel.Mobile/Pages/Shops/ShopsFilterPage.xa" +
        "ml")]
    public partial class ShopsFilterPage : Jalnerel.Mobile.Pages.ShopsFilterPageXaml {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private Jalnerel.Mobile.Controls.ProfilePicker choiseReg;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ShopsFilterPage));
            choiseReg = global::Xamarin.Forms.NameScopeExtensions.FindByName<Jalnerel.Mobile.Controls.ProfilePicker>(this, "choiseReg");
        }
    }
}
