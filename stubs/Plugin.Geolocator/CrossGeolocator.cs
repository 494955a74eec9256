// Stands in for Plugin.Geolocator's CrossGeolocator: the device GPS, fed by a host.
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static DeviceGeolocator Current { get; } = new DeviceGeolocator();
    }

    public class DeviceGeolocator
    {
        public event EventHandler<PositionEventArgs> PositionChanged;

        public double DesiredAccuracy { get; set; }

        public bool IsListening { get; private set; }

        /// <summary>The last position a host set; null until then.</summary>
        public Position CurrentPosition { get; private set; }

        public Task StartListeningAsync(int minTime, double minDistance, bool includeHeading)
        {
            IsListening = true;
            return Task.CompletedTask;
        }

        public Task StopListeningAsync()
        {
            IsListening = false;
            return Task.CompletedTask;
        }

        /// <summary>For a host: sets the current position and raises PositionChanged when listening.</summary>
        public void SetPosition(double latitude, double longitude)
        {
            CurrentPosition = new Position { Latitude = latitude, Longitude = longitude };
            if (IsListening)
                PositionChanged?.Invoke(this, new PositionEventArgs(CurrentPosition));
        }
    }
}
