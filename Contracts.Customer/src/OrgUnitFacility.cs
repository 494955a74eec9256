/*
 * Data contract for a named org unit facility keyed by Guid.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer
{
    public class OrgUnitFacility : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
