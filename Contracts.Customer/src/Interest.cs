/*
 * Data contract for a named interest keyed by a Guid Id.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer
{
    public class Interest : IBusinessEntity<Guid>
    {
        public string Name { get; set; }
        public Guid Id { get; set; }
    }
}
