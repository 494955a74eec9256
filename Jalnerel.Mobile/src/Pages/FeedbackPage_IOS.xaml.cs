/*
 * Binds a FeedbackViewModel with the page's navigation; selecting a FeedbackModel row pushes its
 * detail page.
 */
using Jalnerel.Mobile.SharedServices.Feedback;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
	public partial class FeedbackPage_IOS : FeedbackPage_IOSXaml
	{
		public FeedbackPage_IOS()
		{
		    AnonymAccessEnable = false;
            InitializeComponent();
            BindingContext = new FeedbackViewModel(Navigation);
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var listView = sender as ListView;

            // Clearing a selection raises this event with a null item; that, or a row of another
            // type, opens nothing.
            if (listView.SelectedItem != null && listView.SelectedItem is FeedbackModel)
            {
                Navigation.PushAsync(new FeedbackDetailPage(listView.SelectedItem as FeedbackModel));
            }
        }
	}
}
