/*
 * Input for resending an SMS, identified by a session id and a token.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer.Parameters
{
     public class ResendSmsInputParameter
    {
        public Guid SessionId { get; set; }
        public string Token { get; set; }
    }
}
