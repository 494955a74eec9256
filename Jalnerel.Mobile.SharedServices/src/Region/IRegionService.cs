/*
 * Lists regions of two kinds, areas and cities, both as Region models.
 */
using System.Collections.Generic;
using Jalnerel.Data.Models;

namespace Jalnerel.Mobile.SharedServices.Region
{
    public interface IRegionService
    {
        IEnumerable<Data.Models.Region> GetAreas();
        IEnumerable<Data.Models.Region> GetCities();
    }
}
