using System;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
    /// <summary>
    /// A shopping list as a row of the purchase lists.
    /// </summary>
    public class PurchasesItemViewModel
    {
        public PurchasesItemViewModel(PurchaseDetailModel model)
        {
            PurchaseDetailModel = model;
        }

        public PurchaseDetailModel PurchaseDetailModel { get; }

        public DateTime? DateCreated => PurchaseDetailModel.DateCreated;
    }
}
