/*
 * Adds an Allowed flag to ProductGroup, inheriting its Id and Name.
 */
namespace Contracts.Customer
{
    public class ManagedProductGroup : ProductGroup
    {
        public bool Allowed { get; set; }
    }
}
