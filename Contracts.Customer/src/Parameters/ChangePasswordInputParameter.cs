/*
 * Adds a Password string to the Token inherited from TokenInputParameter.
 */
namespace Contracts.Customer.Parameters
{
    public class ChangePasswordInputParameter : TokenInputParameter
    {
        public string Password { get; set; }
    }
}
