/*
 * Shows feedback entries through a FeedbackViewModel and opens a FeedbackDetailPage for whichever
 * FeedbackModel row the user selects.
 */
using Jalnerel.Mobile.SharedServices.Feedback;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
	public partial class FeedbackPage : FeedbackPageXaml
	{
		public FeedbackPage()
		{
		    AnonymAccessEnable = false;
            InitializeComponent();
            BindingContext = new FeedbackViewModel(Navigation);
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var listView = sender as ListView;

            // Only FeedbackModel selections open a detail page; a cleared selection or any other
            // item type is ignored.
            if (listView.SelectedItem != null && listView.SelectedItem is FeedbackModel)
            {
                Navigation.PushAsync(new FeedbackDetailPage(listView.SelectedItem as FeedbackModel));
            }
        }
	}
}
