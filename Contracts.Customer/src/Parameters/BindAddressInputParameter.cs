/*
 * Input naming a record and a session, with optional city and state ids and free-text street and
 * building.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer.Parameters
{
    public class BindAddressInputParameter
    {
        public Guid Id { get; set; }
        public Guid SessionId { get; set; }

        public Guid? CityId { get; set; }
        public Guid? StateId { get; set; }
        public string Street { get; set; }
        public string Building { get; set; }
    }
}
