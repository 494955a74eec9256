// Stands in for Xamarin.Forms.Maps' Map: a plain view that keeps its pins and the last region moved to.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public enum MapType
    {
        Street
    }

    public class Map : View
    {
        public static readonly BindableProperty MapTypeProperty =
            BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);

        public static readonly BindableProperty IsShowingUserProperty =
            BindableProperty.Create(nameof(IsShowingUser), typeof(bool), typeof(Map), false);

        private MapSpan _visibleRegion;

        public Map()
        {
        }

        public Map(MapSpan region)
        {
            MoveToRegion(region);
        }

        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapType MapType
        {
            get { return (MapType)GetValue(MapTypeProperty); }
            set { SetValue(MapTypeProperty, value); }
        }

        public bool IsShowingUser
        {
            get { return (bool)GetValue(IsShowingUserProperty); }
            set { SetValue(IsShowingUserProperty, value); }
        }

        /// <summary>The region of the last MoveToRegion; null before the first.</summary>
        public MapSpan VisibleRegion
        {
            get { return _visibleRegion; }
            private set
            {
                _visibleRegion = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The region becomes VisibleRegion at once here. In Xamarin.Forms, MoveToRegion only
        /// records the request, and the renderer sets VisibleRegion after the native map moves.
        /// </summary>
        public void MoveToRegion(MapSpan region)
        {
            VisibleRegion = region;
        }
    }
}
