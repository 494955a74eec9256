/*
 * Extends SessionInputParameter with the token and code used to verify a mobile phone.
 */
using Contracts.Shared.Parameters;

namespace Contracts.Customer.Parameters
{
    public class VerifyMobilePhoneInputParameter : SessionInputParameter
    {
        public string Token { get; set; }
        public string Code { get; set; }
    }
}
