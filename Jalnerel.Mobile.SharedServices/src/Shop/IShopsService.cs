using System;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Shop
{
    /// <summary>
    /// Shop lookup by region or by id. Both refresh flags default to true.
    /// </summary>
    public interface IShopsService
    {
        /// <summary>
        /// Если true то выводить только магазины, работающие 24 часа
        /// </summary>
        bool FilterWork24 { get; set; }

        /// <summary>
        /// Идентификатор последнего выбранного региона
        /// </summary>
        Guid SelectedRegion { get; set; }

        /// <summary>
        /// Looks a shop up by id, with the same parameters as GetOne.
        /// </summary>
        ShopDetail GetItemById(Guid id, bool refresh = true);

        IEnumerable<ShopDetail> GetAll(Guid regionId, bool filter = false, bool refresh = true);

        /// <summary>
        /// Takes a Guid and returns a Guid.
        /// </summary>
        Guid BindOrgUint(Guid id);
        ShopDetail GetOne(Guid shopId, bool refresh = true);
        /// <summary>
        /// A name-to-id map for the given region. Keys are strings, so every name must be unique.
        /// </summary>
        Dictionary<string, Guid> GetAllDictionaryByReg(Guid RegId);
    }
}
