/*
 * Base input with an optional record Id and a required session id.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class IdentifierInputParameter
    {
        public Guid? Id { get; set; }
        public Guid SessionId { get; set; }
    }
}
