/*
 * A map control that rebuilds its pins whenever ItemsSource is set, moves the view to fit them,
 * and turns pin clicks into a command call. The ItemsSource property callback clears the map,
 * subscribes each pin's Clicked event to OnClicked, and records each Pin with its Guid in
 * _pinList. OnClicked later reads _pinList to find the Guid it passes to ItemClickCommand. The
 * rebuild runs in the property-changed callback, so it depends on a collection being assigned to
 * ItemsSource.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Jalnerel.Mobile.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Jalnerel.Mobile.Controls.Map
{
    public class ExtendedMap : Xamarin.Forms.Maps.Map
    {
        /// <summary>
        /// Maps each shown Pin to the Id of the PinEx it came from; Add throws if the same Pin
        /// object appears twice in one collection.
        /// </summary>
        private readonly Dictionary<Pin, Guid> _pinList = new Dictionary<Pin, Guid>();
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create<ExtendedMap, ObservableCollection<PinEx>>(p => p.ItemsSource,
            new ObservableCollection<PinEx>(), propertyChanged:
                (bindable, value, newValue) =>
                {
                    if (newValue is ObservableCollection<PinEx>)
                    {
                        // Bounds start at opposite extremes, so the first pin sets both the
                        // minimum and the maximum.
                        double minLat = double.MaxValue, maxLat = double.MinValue, minLon = double.MaxValue, maxLon = double.MinValue;

                        var map = (ExtendedMap)bindable;
                        map.Pins.Clear();
                        map._pinList.Clear();
                        
                        foreach (var pinEx in (ObservableCollection<PinEx>)newValue)
                        {
                            pinEx.Item.Clicked += map.OnClicked;

                            maxLat = maxLat > pinEx.Item.Position.Latitude ? maxLat : pinEx.Item.Position.Latitude;
                            minLat = minLat < pinEx.Item.Position.Latitude ? minLat : pinEx.Item.Position.Latitude;

                            maxLon = maxLon > pinEx.Item.Position.Longitude ? maxLon : pinEx.Item.Position.Longitude;
                            minLon = minLon < pinEx.Item.Position.Longitude ? minLon : pinEx.Item.Position.Longitude;

                            map.Pins.Add(pinEx.Item);
                            map._pinList.Add(pinEx.Item, pinEx.Id);
                        }

                        // An empty collection leaves the region as it was. A single pin gives a
                        // zero-sized span, so a 0.3 mile radius is used instead. With two pins at
                        // (10, 20) and (12, 24), the center is (11, 22) and the span is 2 by 4
                        // degrees.
                        if (map.Pins.Count > 0)
                            map.MoveToRegion(map.Pins.Count == 1
                                ? MapSpan.FromCenterAndRadius(map.Pins[0].Position, Distance.FromMiles(0.3))
                                : new MapSpan(new Position((maxLat + minLat) / 2, (maxLon + minLon) / 2),
                                    maxLat - minLat, maxLon - minLon));
                    }
                });


        /// <summary>
        /// The command's Execute receives the Guid of the clicked pin, not the Pin itself.
        /// </summary>
        public static BindableProperty ItemClickCommandProperty = BindableProperty.Create<ExtendedMap, ICommand>(x => x.ItemClickCommand,
            default(ICommand));

        /// <summary>
        /// CanExecute is checked with the event args, but Execute gets the Guid looked up from the
        /// sender pin.
        /// </summary>
        private void OnClicked(object sender, EventArgs e)
        {

            if (sender != null && ItemClickCommand != null && ItemClickCommand.CanExecute(e))
            {

                ItemClickCommand.Execute(_pinList[sender as Pin]);
            }
        }


        public ExtendedMap(MapSpan region) : base(region)
        {
        }

        /// <summary>
        /// Starts centered on Location.DefaultPosition, 0.3 miles across, with the user's location
        /// shown.
        /// </summary>
        public ExtendedMap()
        {
            MoveToRegion(MapSpan.FromCenterAndRadius(Location.DefaultPosition, Distance.FromMiles(0.3)));
            IsShowingUser = true;
        }

        public ObservableCollection<PinEx> ItemsSource
        {
            set { SetValue(ItemsSourceProperty, value); }
            get { return (ObservableCollection<PinEx>)GetValue(ItemsSourceProperty); }
        }

        public ICommand ItemClickCommand
        {
            set { SetValue(ItemClickCommandProperty, value); }
            get { return (ICommand)GetValue(ItemClickCommandProperty); }
        }
    }
}
