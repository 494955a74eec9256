/*
 * Input for setting a new email address on a record within a session.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class UpdateEmailAddressInputParameter
    {
        public Guid SessionId { get; set; }
        public Guid Id { get; set; }
        public string EmailAddress { get; set; }
    }
}
