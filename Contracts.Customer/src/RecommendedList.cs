/*
 * Adds nothing to PurchaseListBase and serves as a separate type for recommended lists.
 */
namespace Contracts.Customer
{
    public class RecommendedList : PurchaseListBase
    {
    }
}
