/*
 * Adds a session id and a confirmation code to the inherited Token.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class ConfirmMobilePhoneInputParameter : TokenInputParameter
    {
        public Guid SessionId { get; set; }

        public string Code { get; set; }
    }
}
