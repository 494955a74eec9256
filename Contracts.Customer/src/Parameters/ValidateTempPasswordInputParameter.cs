/*
 * Adds a temporary password to the inherited token for validation.
 */
namespace Contracts.Customer.Parameters
{
    public class ValidateTempPasswordInputParameter: TokenInputParameter
    {
        public string TemporaryPassword { get; set; }
    }
}
