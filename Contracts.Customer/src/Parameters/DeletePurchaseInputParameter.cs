/*
 * Adds nothing to IdentifierInputParameter, so the inherited Id and SessionId carry the whole
 * request.
 */
namespace Contracts.Customer.Parameters
{
    public class DeletePurchaseInputParameter : IdentifierInputParameter
    {
    }
}
