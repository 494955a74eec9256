/*
 * Input carrying a nullable session id with a token and a code for card inclusion.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class IncludeCardInputParameter
    {
        public Guid? SessionId { get; set; }
        public string Token { get; set; }
        public string Code { get; set; }
    }
}
