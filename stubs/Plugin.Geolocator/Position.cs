// Stands in for Plugin.Geolocator.Abstractions' Position and PositionEventArgs.
using System;

namespace Plugin.Geolocator.Abstractions
{
    /// <summary>
    /// Holds only latitude and longitude; the plugin's Position also has accuracy, altitude,
    /// heading, speed and a timestamp.
    /// </summary>
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class PositionEventArgs : EventArgs
    {
        public PositionEventArgs(Position position)
        {
            Position = position;
        }

        public Position Position { get; }
    }
}
