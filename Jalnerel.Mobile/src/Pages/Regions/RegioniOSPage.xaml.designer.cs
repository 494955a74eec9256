#pragma warning disable 1591
namespace Jalnerel.Mobile.Pages.Regions {
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("/Users/jalnerel/git/Syravex/Jalnerel.Mobile/Jalnerel.Mobile/Pages/Regions/RegioniOSPage.x" +
        "aml")]
    public partial class RegioniOSPage : Jalnerel.Mobile.Pages.Regions.RegioniOSPageXaml {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.ListView lv;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.Button bnNe;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(RegioniOSPage));
            lv = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "lv");
            bnNe = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button>(this, "bnNe");
        }
    }
}
