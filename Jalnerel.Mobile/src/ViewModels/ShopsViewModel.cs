/*
 * Loads the shops of a region from the shops service and shows them three ways: as a list sorted
 * by title, as map pins and as map location items. As the device position changes, the list is
 * re-sorted by distance. The constructor wires up the filter message, the tap and filter commands
 * and the geolocator listener. ExecuteLoadCommand fetches on a worker thread, then rebuilds
 * ShopList, ItemList and MapItems inside a main-thread callback. Position updates re-sort the
 * lists only after a load has stored the service result in _itemListFromService. In choose-shop
 * mode a tap completes the static TaskAwait with the chosen id and pops the page, instead of
 * opening the shop detail page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Jalnerel.Mobile.Common;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.Pages;
using Plugin.Geolocator;
using Jalnerel.MobileXF.Helpers;
using Plugin.Geolocator.Abstractions;
using Jalnerel.Mobile.Common.ObjectModel;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Controls.Map;
using Xamarin.Forms.Maps;
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Localize;
using FormsToolkit;
using Jalnerel.Mobile.ViewModels.Base;
using Position = Xamarin.Forms.Maps.Position;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// The base list type is PinEx, so ItemList holds the pins built for the map.
    /// </summary>
    public class ShopsViewModel : BaseListViewModel<PinEx>
    {
        /// <summary>
        /// The "SHOP_FILTER" message sets this flag, and the next load passes it to
        /// ShopsService.GetAll; after the constructor, nothing in this class sets it back to false.
        /// </summary>
        bool filter;

        public ShopsViewModel(bool showFavorite, INavigation navigation, bool isChooseShop = false) : base(navigation)
        {
            filter = false;
            _isChooseShop = isChooseShop;
            // The subscription is registered with this instance as subscriber; the handler ignores
            // the sender string and only marks later loads as filtered.
            MessagingCenter.Subscribe<string>(this, "SHOP_FILTER", (sender) =>
            {
                filter = true;
            });
            ShopList = new ObservableCollection<ShopDetail>();
            ItemList = new ObservableCollection<PinEx>();

            ShowFavorite = showFavorite;

            ShopListTitle = AppResources.ByList;
            ShopMapTitle = AppResources.ByMap;

            FilterButtonCommand = new Command(() =>
            {
                IsInitialized = false;
                Navigation.PushAsync(PlatfromPageFactory.GetShopsFilterPage());
            });

            // The tap parameter can be a bare Guid or a ShopDetail row; any other value leaves id
            // as Guid.Empty and still opens the detail page. On iOS the title stays the generic
            // shop text; on other platforms the shop's address becomes the page title.
            TapCommand = new Command((o) =>
            {
                var title = AppResources.TextShop;
                var id = Guid.Empty;
                if (o is Guid)
                {
                    id = (Guid)o;
                }
                else if (o is ShopDetail)
                {
                    if (Xamarin.Forms.Device.OS != TargetPlatform.iOS)
                        title = ((ShopDetail)o).AddressString;
                    id = ((ShopDetail)o).Id;
                }
                // func returns an async lambda; calling it starts the push without awaiting it, so
                // the command returns before navigation completes.
                var func = this.func(true, title, id);
                func();
            });
            // The handler is attached to the shared CrossGeolocator instance. Listening is started
            // only if it is not already running, with 2000 and 50 as the minimum time and distance
            // arguments.
            CrossGeolocator.Current.PositionChanged += Current_PositionChanged;
            CrossGeolocator.Current.DesiredAccuracy = 100;
            if (!CrossGeolocator.Current.IsListening)
                CrossGeolocator.Current.StartListeningAsync(2000, 50, false);

            // Choose mode hides the favorites segment and replaces TapCommand, so the detail-page
            // command built above is not used in this mode.
            if (isChooseShop)
            {
                ShowFavorite = false;
                TapCommand = new Command((o) =>
                {
                    var id = Guid.Empty;
                    if (o is Guid)
                    {
                        id = (Guid)o;
                    }
                    else if (o is ShopDetail)
                    {
                        id = ((ShopDetail)o).Id;
                    }
                    // With no pending selection, the tap only pops the page.
                    if (TaskAwait != null)
                    {
                        // Resetting RegionId means later loads of this instance fall back to the
                        // selected or account region.
                        RegionId = null;
                        // Only the first result is kept if the task was already completed, so a
                        // second tap before the pop is ignored; a new TaskCompletionSource is
                        // needed for each selection.
                        TaskAwait.TrySetResult(id);
                    }
                    Navigation.PopAsync();
                });
            }
        }

        /// <summary>
        /// When set, ExecuteLoadCommand loads this region instead of the one it resolves.
        /// </summary>
        public Guid? RegionId { get; set; }

        /// <summary>
        /// Static, so every instance shares it; choose-mode taps and choose-mode map items complete
        /// it with the chosen shop id.
        /// </summary>
        public static TaskCompletionSource<Guid> TaskAwait { get; set; }

        #region Properties

        /// <summary>
        /// Builds the choose-mode action for a map item. It uses the same id rules as the choose
        /// TapCommand, but leaves RegionId unchanged and awaits the pop.
        /// </summary>
        private Action funcChoose(object o)
        {
            return async () =>
            {
                var id = Guid.Empty;
                if (o is Guid)
                {
                    id = (Guid)o;
                }
                else if (o is ShopDetail)
                {
                    id = ((ShopDetail)o).Id;
                }
                if (TaskAwait != null)
                    TaskAwait.TrySetResult(id);
                await Navigation.PopAsync();
            };
        }

        /// <summary>
        /// Captures title and id when called, so each map item built in ExecuteLoadCommand opens
        /// the detail page of its own shop.
        /// </summary>
        private Action func(bool isFavorite, string title, Guid id)
        {
            return async () =>
            {
                 await Navigation.PushAsync(PlatfromPageFactory.GetShopDetailPage(title, id));
            };
        }

        private ShopDetailViewModel _favorite;
        public ShopDetailViewModel Favorite
        {
            get { return _favorite; }
            set { SetObservableProperty(ref _favorite, value); }
        }

        IList<ILocationViewModel> _mapItems;
        public IList<ILocationViewModel> MapItems
        {
            get { return this._mapItems; }
            set { SetObservableProperty(ref this._mapItems, value); }
        }

        private IEnumerable<ShopDetail> _itemListFromService;
        ILocationViewModel _currentLocation;
        public ILocationViewModel CurrentLocation
        {
            get { return this._currentLocation; }
            set { SetObservableProperty(ref _currentLocation, value); }
        }

        /// <summary>
        /// Runs on each geolocator update and does nothing until a load has filled
        /// _itemListFromService. ShopList is rebuilt from the full service result, so distance
        /// order replaces the title order set by the load.
        /// </summary>
        private void Current_PositionChanged(object sender, PositionEventArgs e)
        {
            if (_itemListFromService != null)
            {
                ShopList = _itemListFromService.UpdateDistance(e.Position.Latitude, e.Position.Longitude).OrderBy(p => p.Distance).ToObservableCollection();
                if (FavoriteShopList != null)
                {
                    FavoriteShopList = FavoriteShopList.UpdateDistance(e.Position.Latitude, e.Position.Longitude).OrderBy(p => p.Distance).ToObservableCollection();
                }
                // A new location object is assigned on every update, so observers of
                // CurrentLocation are notified each time.
                CurrentLocation = new LocationViewModel() { Latitude = e.Position.Latitude, Longitude = e.Position.Longitude };
            }
        }

        /// <summary>
        /// Each read creates a new command, which opens the shops page with the choose-shop title.
        /// </summary>
        public Command AddFavorite
        {
            get
            {
                return new Command(
                    (s) =>
                    {
                        Navigation.PushAsync(PlatfromPageFactory.GetShopsPage(AppResources.TextChooseShop, false));
                    });
            }
        }

        int _segmentItem;
        public int SegmentItem
        {
            get { return this._segmentItem; }
            set { SetObservableProperty(ref this._segmentItem, value); }
        }

        string _segmentList;
        public string SegmentList
        {
            // The getter rebuilds the semicolon-separated segment labels from _showFavorite on
            // every read, so a value assigned through the setter is replaced at the next read. For
            // example, with _showFavorite true it returns ByList;ByMap;TextFav (three segments);
            // otherwise it returns two.
            get
            {
                this._segmentList = _showFavorite ?
                 AppResources.ByList + ";" + AppResources.ByMap + ";" + AppResources.TextFav
                 : AppResources.ByList + ";" + AppResources.ByMap;
                return this._segmentList;
            }
            set { SetObservableProperty(ref this._segmentList, value); }
        }

        bool _showFavorite = true;
        public bool ShowFavorite
        {
            get { return this._showFavorite; }
            set { SetObservableProperty(ref this._showFavorite, value); }
        }

        string _titleFavorite = string.Empty;
        public string TitleFavorite
        {
            get { return this._titleFavorite; }
            set { SetObservableProperty(ref this._titleFavorite, value); }
        }

        private bool _isChooseShop;
        
        ObservableCollection<ShopDetail> _shopList;
        public ObservableCollection<ShopDetail> ShopList
        {
            get { return this._shopList; }
            // Unlike the other properties, this setter raises the change notification on every
            // assignment, even when the same instance is assigned.
            set { this._shopList = value; OnPropertyChanged("ShopList");}
        }

        ObservableCollection<ShopDetail> _favoriteShopList;
        public ObservableCollection<ShopDetail> FavoriteShopList
        {
            get { return this._favoriteShopList; }
            set { SetObservableProperty(ref this._favoriteShopList, value); }
        }

        public string ShopListTitle { get; set; }

        public string ShopMapTitle { get; set; }

        public ICommand FilterButtonCommand { get; set; }

        /// <summary>
        /// Pull to refresh on the lists: loads the shops again.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () => await ExecuteLoadCommand(true));
        #endregion

        /// <summary>
        /// If a load is already busy, this only stops the refresh indicator. Otherwise the whole
        /// fetch runs inside the awaited worker task.
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            if (IsBusy)
            {
                IsRefreshing = false;
                return;
            }
            // Fetches on a worker thread; the bound collections below are updated on the UI thread.
            await Task.Factory.StartNew(() =>
            {
                IsLoading = true;
                // Region order: the shops service's selected region if it is not Guid.Empty,
                // otherwise the account's current region, then the first city. If none of these
                // gives a region, the method returns with the collections unchanged.
                var regionId = App.ShopsService.SelectedRegion.Equals(Guid.Empty) ? App.AccountService.CurrentRegion?.Id : App.ShopsService.SelectedRegion;

                if (regionId == null)
                {
                    regionId = App.RegionService.GetCities().FirstOrDefault()?.Id;
                }
                if (regionId == null)
                {
                    return;
                }

                // RegionId takes precedence here, but the fallback chain above must still produce
                // a region, or the method has already returned.
                if (RegionId != null)
                    _itemListFromService = App.ShopsService.GetAll((Guid)RegionId, filter, App.IsConnected);
                else
                    _itemListFromService = App.ShopsService.GetAll((Guid)regionId, filter, App.IsConnected);

                Device.BeginInvokeOnMainThread(() =>
                {
                // The old collections are emptied before being replaced, so any view still holding
                // those instances sees them empty.
                if (MapItems != null)
                    MapItems.Clear();
                if (ItemList != null) ItemList.Clear();

                ShopList = _itemListFromService.OrderBy(p => p.Title).ToObservableCollection();

                // A shop with either coordinate missing gets no pin or map item, but still appears
                // in ShopList; blank titles and addresses become empty pin labels.
                ItemList = _itemListFromService.Where(t => t.Latitude != null && t.Longitude != null)
                                               .Select(p => new PinEx()
                                               {
                                                   Id = p.Id,
                                                   Item = new Pin()
                                                   {
                                                       Type = PinType.Place,
                                                       Position = new Position(p.Latitude.Value, p.Longitude.Value),
                                                       Label = !string.IsNullOrWhiteSpace(p.Title) ? p.Title : string.Empty,
                                                       Address = !string.IsNullOrWhiteSpace(p.AddressString) ? p.AddressString : string.Empty,
                                                   }
                                               })
                                               .ToObservableCollection();

                // Built from the title-sorted ShopList, so map items follow title order; each
                // item's command depends on the mode.
                MapItems = ShopList.Where(p => p.Latitude != null && p.Longitude != null).Select(
                    p => new LocationViewModel
                    {
                        Title = p.AddressString,
                        Latitude = p.Latitude.Value,
                        Longitude = p.Longitude.Value,
                        Command = _isChooseShop ? funcChoose(p.Id) : func(ShowFavorite, p.Title, p.Id)
                    }).ToList<ILocationViewModel>();

                // The busy, refreshing and loading flags are cleared inside the main-thread
                // callback, after all three collections have been assigned.
                IsBusy = false;
                IsRefreshing = false;
                IsLoading = false;
                });
            });
        }

        /// <summary>
        /// Empties each current collection in place, skipping any that are null, before the base
        /// class clears its own state.
        /// </summary>
        public override void Clear()
        {
            if (ShopList != null)
                ShopList.Clear();
            if (ItemList != null)
                ItemList.Clear();
            if (MapItems != null)
                MapItems.Clear();
            base.Clear();
        }
    }
}
