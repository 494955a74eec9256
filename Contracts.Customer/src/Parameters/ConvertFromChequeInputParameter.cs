/*
 * Extends SessionInputParameter with the contact and cheque to convert from, plus the name and
 * icon URL for the result.
 */
using Contracts.Shared.Interfaces;
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Customer.Parameters
{
    public class ConvertFromChequeInputParameter : SessionInputParameter
    {
        public Guid ContactId { get; set; }
        public Guid ChequeId { get; set; }
        public string IconUrl { get; set; }
        public string Name { get; set; }
    }
}
