/*
 * Plain settable implementation of ILocationViewModel: a title, a description, a nullable latitude
 * and longitude so a location may lack coordinates, and a parameterless Action stored as Command.
 */
using System;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile
{
    public class LocationViewModel : ILocationViewModel
    {
        public LocationViewModel()
        {
        }
        #region ILocationViewModel implementation

        public Action Command { get; set; }

        public string Description { get; set; }

        public Nullable<double> Latitude { get; set; }

        public Nullable<double> Longitude { get; set; }

        public string Title { get; set; }

        #endregion
    }
}
