/*
 * Answers region queries from fixed in-memory data. Both lists give the same seven cities, each
 * with Guid.Empty as its Id. A lookup by coordinates always yields the same city, and binding a
 * region changes nothing.
 */
using System;
using System.Collections.Generic;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Data.Models;

namespace Jalnerel.Mobile.SharedServices.Region
{
    public class RegionFakeService : BaseService, IRegionService
    {
        private readonly IRegionCustomerRepository _regionRepository;

        public RegionFakeService(IRegionCustomerRepository regionRepository, ISessionStateMonitor sessionState)
            : base(sessionState)
        {
            _regionRepository = regionRepository;
        }

        /// <summary>
        /// Builds a new array on each call, so one caller's changes to the result never reach
        /// another caller.
        /// </summary>
        public IEnumerable<Jalnerel.Data.Models.Region> GetAreas()
        {
            return new Jalnerel.Data.Models.Region[]
            {
                new Jalnerel.Data.Models.Region {City = "Москва", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Калининград", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Санкт-Петербург", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Махачкала", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Магадан", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Владивосток", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Красноярск", Id = Guid.Empty},
            };
        }

        /// <summary>
        /// Gives the same seven entries as GetAreas, but from its own array literal, so editing one
        /// list leaves the other unchanged.
        /// </summary>
        public IEnumerable<Jalnerel.Data.Models.Region> GetCities()
        {
            return new Jalnerel.Data.Models.Region[]
            {
                new Jalnerel.Data.Models.Region {City = "Москва", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Калининград", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Санкт-Петербург", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Махачкала", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Магадан", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Владивосток", Id = Guid.Empty},
                new Jalnerel.Data.Models.Region {City = "Красноярск", Id = Guid.Empty},
            };
        }

        /// <summary>
        /// The body is empty, so regionId is ignored and nothing is stored.
        /// </summary>
        public void BindRegion(Guid regionId)
        {
            
        }


        /// <summary>
        /// Latitude and longitude are never read, so any position, in range or not, maps to Москва
        /// with an empty Id.
        /// </summary>
        public Jalnerel.Data.Models.Region GetOneByLocation(double latitude, double longitude)
        {
            return new Jalnerel.Data.Models.Region { City = "Москва", Id = Guid.Empty };
        }
    }
}
