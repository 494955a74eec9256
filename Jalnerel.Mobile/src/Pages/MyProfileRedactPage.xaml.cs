/*
 * Builds the profile-editing page with its view model bound, and clears every list selection as
 * soon as it is made.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
    public partial class MyProfileRedactPage : MyProfileRedactPageXaml
    {
        public MyProfileRedactPage()
        {
            this.InitializeComponent();
            this.BindingContext = new ViewModels.MyProfileRedactViewModel(this.Navigation);
            ChildrenListView.ItemSelected += HandleEventHandler;
        }

        void HandleEventHandler (object sender, SelectedItemChangedEventArgs e)
        {
            // Setting null raises ItemSelected again with a null item, which just clears again, so
            // rows don't stay highlighted and can be tapped again.
            ChildrenListView.SelectedItem = null;
        }
    }

    public abstract class MyProfileRedactPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<ViewModels.MyProfileRedactViewModel>
    {
    }
}
