/*
 * Extends IdentifierInputParameter with the name and icon URL for the copy.
 */
namespace Contracts.Customer.Parameters
{
    public class CopyPurchaseListInputParameter: IdentifierInputParameter
    {
        public string Name { get; set; }
        public string IconUrl { get; set; }
    }
}
