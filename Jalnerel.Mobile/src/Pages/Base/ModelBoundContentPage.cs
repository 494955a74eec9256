/*
 * Base page that binds a TViewModel and loads it once per appearance. OnAppearing runs
 * ExecuteBaseLoadCommand only while IsInitialized is false and then sets the flag. OnDisappearing
 * clears it, so every return to the page reloads. AUTHENTICATED and REGION_CHANGED messages clear
 * the flag and rerun OnAppearing to reload at once. GetOpenPhoto builds a command that lets the
 * user take or pick a photo and passes it to a callback.
 */
namespace Jalnerel.Mobile.Pages.Base
{
    using System;
    using Constants;
    using Localize;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Plugin.Media;
    using Plugin.Media.Abstractions;
    using ViewModels.Base;
    using ViewModels;

	[XamlCompilation(XamlCompilationOptions.Compile)]
    public abstract class ModelBoundContentPage<TViewModel> : ContentPage where TViewModel : BaseViewModel
    {
        protected ModelBoundContentPage()
        {
            BackHeaderBgColor = HeaderBgColor = Colors.LightGreen;
            AnonymAccessEnable = true;

            SetBinding(TitleProperty, new Binding("Title"));

            // Subscriptions are keyed to this page instance, and the trailing null source means
            // messages from any sender are received.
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

        public Color HeaderBgColor { get; set; }

        public Color BackHeaderBgColor { get; set; }

		public bool AnonymAccessEnable { get; set; }

        public TViewModel ViewModel
        {
            // Yields null when no context is set or the context has another type, which is why the
            // callers check ViewModel for null.
            get { return base.BindingContext as TViewModel; }
        }

        /// <summary>
        /// Hides ContentPage.BindingContext with a typed, write-only setter, so only a TViewModel
        /// can be assigned through this type; it also raises PropertyChanged for BindingContext
        /// explicitly.
        /// </summary>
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

            // Needrefresh is passed to the load command. The flag is set only after the call
            // returns, so a second OnAppearing that comes later skips loading.
            ViewModel.ExecuteBaseLoadCommand(ViewModel.Needrefresh);
            ViewModel.IsInitialized = true;
        }

        protected override void OnDisappearing()
        {
            if (ViewModel != null)
                ViewModel.IsInitialized = false;

            base.OnDisappearing();
        }

        /// <summary>
        /// Resolved from AppResources once, when the type is initialized, so a later language
        /// change doesn't update these labels.
        /// </summary>
        private static readonly string Cancel = AppResources.TextCancel,
                                       PhoneCamera = AppResources.TextCamera,
                                       PhoneGallery = AppResources.TextGallery;

        protected Command GetOpenPhoto(Action<MediaFile> func)
        {
            return new Command(async (obj) =>
            {
                var selected = await DisplayActionSheet(AppResources.TextChooseFrom, Cancel, null, PhoneCamera, PhoneGallery);

                MediaFile image = null;

                // The sheet's labels come from this class's fields, but the choice is compared
                // with MenuViewModel's PhoneCamera and PhoneGallery, so a branch runs only when
                // the chosen text equals those.
                if (selected == MenuViewModel.PhoneCamera)
                {
                    // When the camera can't be used, image stays null and the callback is not
                    // called.
                    if (CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakePhotoSupported)
                    {
                        image = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions()
                        {
                            Directory = "Sample",
                            Name = "test.jpg"
                        });
                    }
                }
                else if (selected == MenuViewModel.PhoneGallery)
                {
                    if (!CrossMedia.Current.IsPickPhotoSupported)
                    {
                        // Without gallery support, an alert is shown and the command ends before
                        // the callback.
                        await DisplayAlert("No Gallery Access", ":", "OK");
                        return;
                    }

                    image = await CrossMedia.Current.PickPhotoAsync();
                }

                // Cancelling the sheet or the picker leaves image null, so func only ever receives
                // a real file.
                if (image != null)
                {
                    func(image);
                }
            });
        }

        private void Subscribe_AUTHENTICATED(string sender)
        {
            ViewModel.IsInitialized = false;
            OnAppearing();
        }

        private void Subscribe_REGION_CHANGED(string sender)
        {
            ViewModel.IsInitialized = false;
            OnAppearing();
        }
    }
}
