namespace Jalnerel.Mobile.Pages.Base
{
    using Xamarin.Forms;
    using ViewModels.Base;

    /// <summary>
    /// The tabbed twin of ModelBoundContentPage: the view model is the BindingContext, its Title
    /// is the page title, and it loads when the page appears.
    /// </summary>
    public abstract class ModelBoundTabbedPage<TViewModel> : TabbedPage where TViewModel : BaseViewModel
    {
        protected ModelBoundTabbedPage()
        {
            AnonymAccessEnable = true;

            SetBinding(TitleProperty, new Binding("Title"));

            // A login or region change reloads the page while it stays visible.
            MessagingCenter.Subscribe<string>(this, "AUTHENTICATED", (sender) =>
            {
                if (ViewModel != null)
                    ViewModel.IsInitialized = false;
                OnAppearing();
            }, null);

            MessagingCenter.Subscribe<string>(this, "REGION_CHANGED", (sender) =>
            {
                if (ViewModel != null)
                    ViewModel.IsInitialized = false;
                OnAppearing();
            }, null);
        }

        public bool AnonymAccessEnable { get; set; }

        public TViewModel ViewModel
        {
            get { return base.BindingContext as TViewModel; }
        }

        public TViewModel BindingContext
        {
            set
            {
                base.BindingContext = value;
                base.OnPropertyChanged("BindingContext");
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (ViewModel == null || ViewModel.IsInitialized)
                return;

            ViewModel.ExecuteBaseLoadCommand(ViewModel.Needrefresh);
            ViewModel.IsInitialized = true;
        }

        protected override void OnDisappearing()
        {
            if (ViewModel != null)
                ViewModel.IsInitialized = false;

            base.OnDisappearing();
        }
    }
}
