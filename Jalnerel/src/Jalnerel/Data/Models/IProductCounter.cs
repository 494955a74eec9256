/*
 * Contract for a Count keyed by both Id and PurchaseListId.
 */
using System;

namespace Jalnerel.Data.Models
{
    public interface IProductCounter
    {
        Guid PurchaseListId { get; set; }
        Guid Id { get; set; }
        int Count { get; set; }
    }
}
