/*
 * A modal page asks for a shopping list name and returns it through a TaskCompletionSource that
 * the caller supplies and awaits. The Done button pops the modal with the given navigation and
 * then completes the task with the entry's text. Cancel only pops the modal and leaves the task as
 * it is. NewPurchaseNameViewModel exists only to satisfy the page's generic base and loads
 * nothing.
 */
using System.Threading.Tasks;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Controls.Account;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
	public abstract class NewPurchasePageXaml: ModelBoundContentPage<Jalnerel.Mobile.ViewModels.NewPurchaseViewModel> {}
}

namespace Jalnerel.Mobile.Pages.Purchases
{
    public class NewPurchaseNameViewModel : BaseViewModel
    {
        public NewPurchaseNameViewModel():base(null)
        {
        }
        /// <summary>
        /// There is nothing to fetch, so the load awaits a one-millisecond delay and finishes.
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Delay(1);
        }
    }

	public class NewPurchaseNamePage : ModelBoundContentPage<NewPurchaseNameViewModel>
	{
		/// <summary>
		/// The caller owns this and awaits its Task. Only the Done command completes it, so its
		/// result is the name typed into the entry.
		/// </summary>
		readonly TaskCompletionSource<string> _taskCompletionSource;
		readonly INavigation _navigation;
		private readonly RegistrationEntryView _entry;
		/// <summary>
		/// This guard is set before the first await. A Done tap that arrives while PopModalAsync is
		/// still running therefore returns early instead of popping a second time.
		/// </summary>
		private bool _isDone;

		public NewPurchaseNamePage(TaskCompletionSource<string> taskCompletionSource, INavigation navigation)
		{
			_taskCompletionSource = taskCompletionSource;
		    _navigation = navigation;

		    Title = AppResources.TextListCreation;
		    BindingContext = new NewPurchaseNameViewModel();

		    _entry = new RegistrationEntryView
		    {
                BackgroundColor = Color.White,
                ErrorMessage = AppResources.ErrorInputListName,
                Placeholder = AppResources.TextListName,
                PlaceholderColor = Colors.LightGreen
            };

            BackgroundColor = Color.White;

            Content = new StackLayout
		    {
		        Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(16),
		        Children =
		        {
                    _entry,
                    new Button
					{
						TextColor = Color.White,
						BackgroundColor = Colors.LightGreen,
                        Text = AppResources.TextDone,
                        BorderRadius = 0,
                        Command = new Command(async (o) =>
       					{
                            if (_isDone)
                                return;
                            _isDone = true;
                            // The pop comes before SetResult, so code resumed by the awaited task
                            // runs after the modal is already closed.
                            await _navigation.PopModalAsync();
		    			    // A second tap returns above, so the result is set only once.
		    			    _taskCompletionSource.SetResult(_entry.EntryText);
       					})
				    },
				    new Button
				    {
				        TextColor = Color.White,
                        BackgroundColor = Colors.LightGreen,
                        Text = AppResources.TextCancel,
                        Command = new Command(async (o) =>
                        {
                            // Cancel has no guard and never calls SetResult.
                            await _navigation.PopModalAsync();
                        })
                    }
		        }
		    };
		}
	}
}
