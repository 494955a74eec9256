/*
 * Builds the city list inside a task started with Task.Factory.StartNew, marking the account's
 * current region with a check image and all other cities with a blank one. A tap looks the city up
 * again by Id, stores it as the current region, broadcasts REGION_CHANGED and pops the page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// City chooser: each row is (Id, name, check image); tapping a row makes that city the
    /// account's current region and tells the pages to reload.
    /// </summary>
    public class RegionViewModel : BaseListViewModel<Tuple<Guid, string, string>>
    {
        public RegionViewModel(INavigation navigation) : base(navigation)
        {
            TapCommand = new Command(async o =>
            {
                // The row carries only the Id, so the city is found again in GetCities; an Id no
                // longer listed makes the tap do nothing.
                var region = App.RegionService.GetCities().FirstOrDefault(r => r.Id == ((Tuple<Guid, string, string>)o).Item1);
                if (region == null)
                    return;
                App.AccountService.CurrentRegion = region;
                MessagingCenter.Send(string.Empty, "REGION_CHANGED");
                await Navigation.PopAsync();
            }, o => o is Tuple<Guid, string, string>);
        }

        public override async Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Factory.StartNew(() =>
            {
                // With no current region, currentId is null, so no row gets the check image.
                var currentId = App.AccountService.CurrentRegion?.Id;
                ItemList = App.RegionService.GetCities()
                    .Select(r => new Tuple<Guid, string, string>(r.Id, r.Name, r.Id == currentId ? "check.png" : "blank44.png"))
                    .ToObservableCollection();
            });
        }
    }
}
