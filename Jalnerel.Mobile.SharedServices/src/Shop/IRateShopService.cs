/*
 * Requires one method, AddOne, which takes a Rating and returns a nullable Guid.
 */
using Contracts.Customer;

namespace Jalnerel.Mobile.SharedServices.Shop
{
    public interface IRateShopService
    {
        System.Guid? AddOne(Rating rating);
    }
}
