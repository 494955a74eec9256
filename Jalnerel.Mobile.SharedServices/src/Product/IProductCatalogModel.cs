/*
 * Read-only shape of a product catalog entry, with an active flag, a period from StartDate to
 * EndDate, and an icon URL.
 */
using System;

namespace Jalnerel.Mobile.SharedServices.Product
{
    public interface IProductCatalogModel
    {
        Guid Id { get; }
        bool IsActive { get; }
        string Name { get; }
        string Description { get; }
        DateTime StartDate { get; }
        DateTime EndDate { get; }
        string IconUrl { get; }
    }
}
