using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Base
{
    /// <summary>
    /// Base of the view models: change notification, the busy flags the pages bind, and the load
    /// hook that ModelBoundContentPage and ModelBoundTabbedPage call when the page appears.
    /// </summary>
    public abstract class BaseViewModel : INotifyPropertyChanged
    {
        private string _title;
        private bool _isBusy;
        private bool _isInitialized;
        private bool _isLoading;
        private bool _isRefreshing;

        protected BaseViewModel(INavigation navigation)
        {
            Navigation = navigation;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public INavigation Navigation { get; set; }

        public string Title
        {
            get { return _title; }
            set { SetObservableProperty(ref _title, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetObservableProperty(ref _isBusy, value); }
        }

        /// <summary>
        /// Set by the page once the load has started, and cleared when the page disappears or
        /// after a login or region change, so the next appearance loads again.
        /// </summary>
        public bool IsInitialized
        {
            get { return _isInitialized; }
            set { SetObservableProperty(ref _isInitialized, value); }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            set { SetObservableProperty(ref _isLoading, value); }
        }

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { SetObservableProperty(ref _isRefreshing, value); }
        }

        /// <summary>
        /// The refresh argument of the load a page starts when it appears: true asks the services
        /// for fresh data (CacheService.GetData's refresh), not only the cached copy.
        /// </summary>
        public bool Needrefresh { get; protected set; } = true;

        /// <summary>
        /// Loads the view model's data; the view models override it.
        /// </summary>
        public virtual Task ExecuteLoadCommand(bool refresh)
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Starts ExecuteLoadCommand without waiting for it, so OnAppearing returns at once.
        /// </summary>
        public async void ExecuteBaseLoadCommand(bool refresh)
        {
            await ExecuteLoadCommand(refresh);
        }

        public virtual void Clear()
        {
        }

        protected Task PushAsync(Page page)
        {
            return Navigation.PushAsync(page);
        }

        protected void SetObservableProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;

            field = value;
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
