/*
 * Shows one shop's details and keeps its distance and map pin current as the device moves. Loading
 * fetches the shop by id and fills in the address, a single map pin and four label/value rows. The
 * geolocator's PositionChanged handler then recomputes the distance on each new fix and rewrites
 * the title, pin and distance text. The map command reads both the loaded shop and the last fix,
 * so it draws a route once a position has arrived and only a point before that. Clear detaches the
 * position handler and loading attaches it again, so the two bracket each showing of the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.MobileXF.Helpers;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// Each ItemList row pairs a localized label with one field of the shop.
    /// </summary>
    public class ShopDetailViewModel : Base.BaseListViewModel<KeyValuePair<string, string>>
    {
        public ShopDetailViewModel(Guid id, INavigation navigation) : base(navigation)
        {
            _id = id;
            PinList = new ObservableCollection <ShopDetail>();
            ServicesList = new List <Data.Models.Facility>().ToObservableCollection ();
            TapText = AppResources.TextGetDirections;
            // The command needs both coordinates; a shop with only one of them, or no shop loaded
            // yet, falls through to the alert.
            ShowMapCommand = new Command(() =>
            {
                if (ItemFromService != null)
                {
                    if (ItemFromService.Latitude.HasValue)
                    {
                        if (ItemFromService.Longitude.HasValue)
                        {
                            // _currentPosition stays null until the first PositionChanged fires,
                            // so before any fix the map shows the shop alone, and after one it
                            // asks for a route from the device to the shop.
                            if (_currentPosition != null)
                            {
                                DependencyService.Get<IShowMap>()
                                    .ShowRoute(_currentPosition.Latitude.ToString(),
                                        _currentPosition.Longitude.ToString(), ItemFromService.Latitude.ToString(),
                                        ItemFromService.Longitude.ToString());
                            }
                            else
                            {
                                DependencyService.Get<IShowMap>()
                                    .ShowPoint(ItemFromService.Latitude.ToString(), ItemFromService.Longitude.ToString());
                            }
                            // Returning here keeps a shown map from also raising the
                            // no-coordinates alert.
                            return;
                        }
                    }
                }
                // Sent under "DISPLAY_ALERT" with the localized text as sender; whatever
                // subscribes to that message shows it.
                MessagingCenter.Send(AppResources.TextShopNoCoords, "DISPLAY_ALERT");
            });
            // The handler is attached per instance; Clear detaches it and loading attaches it again.
            CrossGeolocator.Current.PositionChanged += Current_PositionChanged;
            // This sets the shared CrossGeolocator.Current instance, so the setting reaches every
            // user of that geolocator, not just this page.
            CrossGeolocator.Current.DesiredAccuracy = 100;
        }

        #region Public Properties
        private string _distanceString;
        public string DistanceString
        {
            get
            {
                return _distanceString;
            }
            set
            {
                SetObservableProperty (ref _distanceString, value);
            }
        }
        private string _addresstring;
        public string AddressString
        {
            get
            {
                return _addresstring;
            }
            set
            {
                SetObservableProperty(ref _addresstring, value);
            }
        }

        private ObservableCollection<ShopDetail> _pinList;
        public ObservableCollection<ShopDetail> PinList
        {
            get
            {
                return _pinList;
            }
            set
            {
                SetObservableProperty(ref _pinList, value);
            }
        }
        /// <summary>
        /// Last fix from the geolocator; stays null until the first position event, which
        /// ShowMapCommand checks for.
        /// </summary>
        private Position _currentPosition;

        private ObservableCollection <Data.Models.Facility> _servicesList;
        public ObservableCollection <Data.Models.Facility> ServicesList
        {
            get
            {
                return _servicesList;
            }
            set
            {
                SetObservableProperty(ref _servicesList, value);
            }
        }

        private Tuple<string, string> _titleDescription;
        public Tuple<string, string> TitleDescription
        {
            get
            {
                return _titleDescription;
            }
            set
            {
                SetObservableProperty(ref _titleDescription, value);
            }
        }


        private KeyValuePair<string, string> _footer;
        public KeyValuePair<string, string> Footer
        {
            get
            {
                return _footer;
            }
            set
            {
                SetObservableProperty(ref _footer, value);
            }
        }


        private ShopDetail _itemFromService;
        public ShopDetail ItemFromService
        {
            get
            {
                return _itemFromService;
            }
            set
            {
                SetObservableProperty(ref _itemFromService, value);
            }
        }

        public ICommand ShowMapCommand { get; set; }

        private string _tapText;
        public string TapText
        {
            get
            {
                return _tapText;
            }
            set
            {
                SetObservableProperty(ref _tapText, value);
            }
        }
        #endregion
        private void Current_PositionChanged(object sender, PositionEventArgs e)
        {
            // Stored even when no shop is loaded yet, so the map command can still route from it
            // later.
            _currentPosition = e.Position;
            if (ItemFromService != null)
            {
                // UpdateDistance takes the new fix's latitude and longitude and returns the shop
                // whose AddressString and DistanceTypeString are used below.
                ShopDetail item = ItemFromService.UpdateDistance(e.Position.Latitude, e.Position.Longitude);

                // The second element now carries the distance text, replacing the empty one set at
                // load.
                TitleDescription = new Tuple<string, string>(item.AddressString ?? string.Empty, item.DistanceTypeString);
                if (item.Latitude.HasValue)
                {
                    if (item.Longitude.HasValue)
                    {
                        // Pins get an empty description, as at load; a new collection is assigned
                        // rather than edited, so the PinList setter raises its change notice.
                        item.Description = string.Empty;
                        var pins = new ObservableCollection<ShopDetail> {item};
                        PinList = pins;
                    }
                }

                // Title and DistanceString repeat the same address and distance for bindings that
                // read them separately.
                Title = item.AddressString;
                DistanceString = item.DistanceTypeString;
            }
        }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // Removing before adding keeps exactly one subscription however many times the page
            // loads, since the constructor has already attached one.
            CrossGeolocator.Current.PositionChanged -= Current_PositionChanged;
            CrossGeolocator.Current.PositionChanged += Current_PositionChanged;
            // The fetch runs off the calling thread through Task.Factory.StartNew.
            await Task.Factory.StartNew(BaseLoadCommand);
        }

        private async Task BaseLoadCommand()
        {
            await Task.Delay(0);
            Guid emptyGuid = Guid.Empty;
            // An empty id means there is no shop to show, and the view model keeps its empty
            // defaults.
            if (!emptyGuid.Equals(_id))
            {
                ItemFromService = App.ShopsService.GetOne(_id, false);
                if (ItemFromService != null)
                {
                    // The description is blanked before the shop becomes the pin.
                    ItemFromService.Description = string.Empty;
                    PinList = new ObservableCollection<ShopDetail> {ItemFromService};
                    AddressString = _itemFromService.AddressString;
                    // The distance is unknown until the first position event, so the second
                    // element starts empty.
                    TitleDescription = new Tuple<string, string>(_itemFromService.AddressString ?? string.Empty, string.Empty);
                    // Four rows in fixed order: metro, phone, working hours, payment; a missing
                    // value shows as an empty string rather than null.
                    ItemList = new ObservableCollection<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>(AppResources.TextMetro,
                            _itemFromService.Stations ?? string.Empty),
                        new KeyValuePair<string, string>(AppResources.PlaceholderPhone,
                            _itemFromService.Phone ?? string.Empty),
                        new KeyValuePair<string, string>(AppResources.TextWorkingHours,
                            _itemFromService.Work ?? string.Empty),
                        new KeyValuePair<string, string>(AppResources.TextPayment,
                            _itemFromService.Payment ?? string.Empty)
                    };
                    // After a load ServicesList is null, which is why Clear uses ?. on it.
                    ServicesList = null;
                }
            }
        }

        public override void Clear()
        {
            CrossGeolocator.Current.PositionChanged -= Current_PositionChanged;
            ItemList.Clear();
            ServicesList?.Clear();
            base.Clear();
        }

        private readonly Guid _id;
    }
}
