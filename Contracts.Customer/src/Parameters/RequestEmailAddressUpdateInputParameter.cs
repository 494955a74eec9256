/*
 * Extends SessionInputParameter with a nullable record id and the requested email address.
 */
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Customer.Parameters
{
    public class RequestEmailAddressUpdateInputParameter : SessionInputParameter
    {
        public Guid? Id { get; set; }
        public string EmailAddress { get; set; }
    }
}
