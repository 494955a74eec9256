/*
 * Keeps a Xamarin.Forms Map's pins in step with a bound list of location view models and frames
 * the map around them. A change to ItemsSource or NeedRefresh, or a new PointLocation reference,
 * calls AddPins. AddPins rebuilds every pin and then calls PositionMap when at least one pin
 * exists. Tapping a pin finds the view model with the same title and runs its Command. PositionMap
 * centers either on the item nearest PointLocation or on the mean of all coordinates, and applies
 * the region a second time after 500 ms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Behaviors
{
    public class MapBehavior : BindableBehavior<Map>
    {
        /// <summary>
        /// Only assigning a different collection raises propertyChanged. Adding or removing items
        /// in the same collection does not rebuild the pins.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
             BindableProperty.Create(
                    propertyName: "ItemsSource",
                    returnType: typeof(IEnumerable<ILocationViewModel>),
                    declaringType: typeof(MapBehavior),
                    defaultValue: default(IEnumerable<ILocationViewModel>),
                    propertyChanged: (bindable, oldValue, newValue) =>
                    {
                        var behaviors = bindable as MapBehavior;
                        if (behaviors == null) return;
                        behaviors.AddPins();
                    });

        public IEnumerable<ILocationViewModel> ItemsSource
        {
            get { return (IEnumerable<ILocationViewModel>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// AddPins never reads this value, so any change to it only forces a rebuild. Because the
        /// default is already true, the first binding must set it to false to have an effect.
        /// </summary>
        public static readonly BindableProperty NeedRefreshProperty =
                BindableProperty.Create(
                    propertyName: "NeedRefresh",
                    returnType: typeof(bool),
                    declaringType: typeof(MapBehavior),
                    defaultValue: true,
                    propertyChanged: (bindable, oldValue, newValue) =>
                    {
                        var behaviors = bindable as MapBehavior;
                        if (behaviors == null) return;
                        behaviors.AddPins();
                    });

        public bool NeedRefresh
        {
            get { return (bool)GetValue(NeedRefreshProperty); }
            set { SetValue(NeedRefreshProperty, value); }
        }

        /// <summary>
        /// The oldValue == newValue test compares references. PositionMap reads this item's
        /// Latitude.Value and Longitude.Value, so both coordinates must be set.
        /// </summary>
        public static readonly BindableProperty PointLocationProperty =
            BindableProperty.Create(
                propertyName: "PointLocation",
                returnType: typeof(ILocationViewModel),
                declaringType: typeof(MapBehavior),
                defaultValue: default(ILocationViewModel),
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var behaviors = bindable as MapBehavior;
                    if (behaviors == null || oldValue == newValue) return;
                    behaviors.AddPins();
                });

        public ILocationViewModel PointLocation
        {
            get { return (ILocationViewModel)GetValue(PointLocationProperty); }
            set { SetValue(PointLocationProperty, value); }
        }

        /// <summary>
        /// _map stays null until AddPins runs with an attached map, which tells AddPins that the
        /// IsVisible handler still has to be added. _isFirstTime limits that handler to a single
        /// positioning.
        /// </summary>
        private Map _map;
        private bool _isFirstTime = true;
        private void AddPins()
        {
            // If AssociatedObject is still null, _map stays null and the next call again counts as
            // the first call.
            bool isFirstCall = _map == null;
            _map = this.AssociatedObject;
            if (_map == null)
            {
                return;
            }

            if (isFirstCall) //on first call we are subscribing to map initialization to make sure we can initialize it properly
            {
                _map.PropertyChanged += (sender, e) =>
                {
                    // This fires on the first IsVisible change, whether the map is being shown or
                    // hidden.
                    if (_isFirstTime && e.PropertyName == "IsVisible")//we can only initialize properly when map is visible because if the map finishes loading then its not initialized
                    {
                        this.PositionMap();
                        _isFirstTime = false;
                    }
                };
            }

            // Walking backwards keeps RemoveAt from shifting indexes that are still to be visited.
            // Unhooking Clicked stops old pins from calling PinOnClicked.
            for (int i = _map.Pins.Count - 1; i >= 0; i--)
            {
                _map.Pins[i].Clicked -= PinOnClicked;
                _map.Pins.RemoveAt(i);
            }

            // With no items the map ends with no pins and keeps its current region.
            if (ItemsSource == null || !ItemsSource.Any())
            {
                return;
            }
            // Items missing either coordinate get no pin, which makes the .Value reads below safe.
            var validLocations = ItemsSource.Where(x => x.Latitude.HasValue && x.Longitude.HasValue);

            // ToArray runs the Select once, so each pin is created and subscribed exactly once. A
            // lazy sequence would build new pins on every enumeration.
            var pins = validLocations.Select(x =>
            {
                var pin = new Pin
                {
                    Type = PinType.SearchResult,
                    Position = new Position(x.Latitude.Value, x.Longitude.Value),
                    Label = !string.IsNullOrEmpty(x.Title) ? x.Title : string.Empty,
                    Address = !string.IsNullOrEmpty(x.Description) ? x.Description : string.Empty,
                };

                pin.Clicked += PinOnClicked;
                return pin;
            }).ToArray();

            _map.Pins.Clear();
            foreach (var pin in pins)
            {
                _map.Pins.Add(pin);
            }
            // PositionMap also uses only items that have both coordinates, so a pin count above
            // zero means it has something to frame.
            if(_map.Pins.Count != 0)
            {
                 PositionMap();
            }   
           
        }

        private void PinOnClicked(object sender, EventArgs eventArgs)
        {
            var pin = sender as Pin;
            if (pin == null)
            {
                return;
            }

            // Pins are matched back to items by Label == Title. A null Title produced an empty
            // Label, so such a pin matches nothing. With duplicate titles, the first item's
            // Command runs.
            var viewmodel = this.ItemsSource.FirstOrDefault(x => x.Title == pin.Label);
            if (viewmodel == null)
            {
                return;
            }
            viewmodel.Command?.Invoke();
        }

        private void PositionMap()
        {
            // The 'M' passed to CalculateDistance matches neither 'K' nor 'N', so the result stays
            // in statute miles.
            Position centerPosition;
			double distance;
			
			// The Min, Max and Average calls below read Value on nullable coordinates, so only
			// items with both a latitude and longitude are used.
			var locations = ItemsSource?.Where(x => x.Latitude.HasValue && x.Longitude.HasValue).ToList();
			if (locations == null || !locations.Any()) { return; }
			
            if (PointLocation != null)
            {
                // With PointLocation set, the map is centered on the nearest item rather than on
                // the point itself.
                var closest = locations.GetNearest(PointLocation);
                centerPosition = new Position(closest.Latitude.Value, closest.Longitude.Value);
                // The radius is twice the point-to-nearest distance, so a nearest item 4 miles
                // away gives an 8-mile radius. A single item always gets 3 miles.
                distance = locations.Count() > 1 ? MapHelper.CalculateDistance(this.PointLocation.Latitude.Value, this.PointLocation.Longitude.Value, centerPosition.Latitude, centerPosition.Longitude, 'M') * 2 : 3;
            }
            else
            {
                var left = locations.Min(x => x.Longitude);
                var bottom = locations.Min(x => x.Latitude);
                var right = locations.Max(x => x.Longitude);
                var top = locations.Max(x => x.Latitude);

                // Half of the bottom-left to top-right diagonal becomes the radius. For example, a
                // diagonal of 10 miles gives a radius of 5.
                distance = locations.Count() > 1 ? MapHelper.CalculateDistance(bottom.Value, left.Value, top.Value, right.Value, 'M') / 2 : 3;
                // The center is the mean of all coordinates, not the middle of the bounding box.
                centerPosition = new Position(locations.Average(x => x.Latitude.Value), locations.Average(x => x.Longitude.Value));
            }
			
			//work around to set right region
			AssociatedObject.MoveToRegion(MapSpan.FromCenterAndRadius(centerPosition, Distance.FromMiles(distance)));
            //work around to set right region
			Device.StartTimer(TimeSpan.FromMilliseconds(500), () =>
            {
                // Both moves capture the same center and distance, so the delayed move repeats the
                // first one exactly.
                AssociatedObject.MoveToRegion(MapSpan.FromCenterAndRadius(centerPosition, Distance.FromMiles(distance)));
                // Returning false stops the timer, so the delayed move runs once.
                return false;
            });
		}
	}
}
