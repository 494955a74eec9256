/*
 * Base input holding one token string, used by the password and phone inputs.
 */
namespace Contracts.Customer.Parameters
{
    public class TokenInputParameter
    {
        public string Token { get; set; }
    }
}
