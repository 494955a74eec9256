/*
 * Holds the shop filter page's choices: a city picked from a name-to-id dictionary and a
 * round-the-clock flag. Loading reads the cities and the current choices from the shop service.
 * SaveCommand announces "SHOP_FILTER" and leaves the page. Clear writes the city and flag back to
 * App.ShopsService before emptying the collections, so the choices reach the service there and not
 * when Save runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Data.Models;
using Jalnerel.MobileXF.Helpers;
using CommonServiceLocator;

namespace Jalnerel.Mobile.ViewModels
{
    public class ShopsFilterViewModel:Base.BaseViewModel
    {
        public ShopsFilterViewModel(INavigation navigation) : base(navigation)
        {
            RegionItemDictionary = new Dictionary <string, Guid>();
            ServicesList = new List <Facility>().ToObservableCollection();
            SaveCommand = new Command(() =>
            {
                // The message carries an empty string as sender; subscribers get no filter values
                // in it and must read them from the shop service.
                MessagingCenter.Send(string.Empty, "SHOP_FILTER");
                // Leaving the page is what leads to Clear, where the choices are written back.
                Navigation.PopAsync();
            });
        }

        private bool _filterWork24;

        public bool FilterWork24
        {
            get
            {
                return _filterWork24;
            }
            set
            {
                SetObservableProperty(ref _filterWork24, value);
            }
        }

        #region Public Properties
        private ObservableCollection <Facility> _servicesList;

        public ObservableCollection <Facility> ServicesList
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

        private Dictionary <string,Guid> _regionItemDictionary;

        /// <summary>
        /// Maps each city's display name to its id for the picker; filled on load.
        /// </summary>
        public Dictionary <string, Guid> RegionItemDictionary
        {
            get
            {
                return _regionItemDictionary;
            }
            set
            {
                SetObservableProperty(ref _regionItemDictionary, value);
            }
        }

        private Guid _selectedRegionId;

        public Guid SelectedRegionId
        {
            get
            {
                return _selectedRegionId;
            }
            set
            {
                SetObservableProperty(ref _selectedRegionId, value);
            }
        }

        public ICommand SaveCommand { get; }

        #endregion
        private Facility _serviceWork24;
        public Facility ServiceWork24
        {
            get
            {
                return _serviceWork24;
            }
            set
            {
                SetObservableProperty(ref _serviceWork24, value);
            }
        }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Factory.StartNew(BaseLoadCommand);
        }

        private void BaseLoadCommand()
        {
            var regionList = App.RegionService.GetCities();
            // Cities with a null Name are dropped because a dictionary key can't be null; two
            // cities with the same name would make ToDictionary throw.
            RegionItemDictionary = regionList
                .Where(o => o.Name != null)
                .ToDictionary(key => key.Name, val => val.Id);
            // The default city is the first in the list, or the account's current region when the
            // list is empty.
            Jalnerel.Data.Models.Region firstCity = App.RegionService.GetCities().FirstOrDefault();
            Guid? cityId = firstCity?.Id;
            if (!cityId.HasValue)
            {
                cityId = App.AccountService.CurrentRegion.Id;
            }
            // A saved region other than Guid.Empty wins; Guid.Empty means none has been chosen
            // yet, so the default above is used.
            SelectedRegionId = ServiceLocator.Current.GetInstance<SharedServices.Shop.IShopsService>().SelectedRegion.Equals(Guid.Empty)
                ? cityId.Value
                : ServiceLocator.Current.GetInstance<SharedServices.Shop.IShopsService>().SelectedRegion;
            FilterWork24 = App.ShopsService.FilterWork24;
        }

        public override void Clear()
        {
            // Writing back here is what applies the choices, and it runs before the collections
            // are emptied.
            App.ShopsService.FilterWork24 = FilterWork24;
            App.ShopsService.SelectedRegion = SelectedRegionId;
            RegionItemDictionary.Clear();
            ServicesList.Clear();
            base.Clear();
        }
    }
}
