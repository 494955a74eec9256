/*
 * Social account link keyed by a string Id rather than a Guid, with an integer type and a contact
 * id.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class SocialAccount : IBusinessEntity<string>
    {
        public int Type { get; set; }
        public Guid ContactId { get; set; }
        public string Id { get; set; }
    }
}
