/*
 * Single-string input for a password change request, keyed by phone or email.
 */
namespace Contracts.Customer.Parameters
{
    public class RequestPasswordChangeInputParameter
    {
        public string PhoneOrEmail { get; set; }
    }
}
