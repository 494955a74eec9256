using Jalnerel.Mobile.Pages;
using Xamarin.Forms;

namespace Jalnerel.Mobile {

    /// <summary>
    /// The parts of App that need the pages: the constructor, which shows the root page, and the
    /// root page itself.
    /// </summary>
    public partial class App : Application {
        /// <summary>
        /// Initializes a new instance of the <see cref="Jalnerel.Mobile.App"/> class.
        /// </summary>
        public App() {
            this.InitializeComponent();
            this.SetupApp();
            
            this.MainPage = Root = new RootPage();
        }

        public static RootPage Root;
    }
}
