/*
 * Manages purchase lists and their items: it adds, copies, merges, updates and removes lists, and
 * adds, recounts and removes items. Most changes return a nullable Guid instead of throwing. The
 * interface also inherits IServiceShare over PurchaseDetailModel.
 */
using System;
using System.Collections.Generic;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Purchase
{
    public interface IPurchaseService : IServiceShare<PurchaseDetailModel>
    {
        IEnumerable<ArticleUserDetailModel> GetAllByPurchaseList(Guid id);
        /// <summary>
        /// This overload also reports the failure code through errorCode; the one below it does
        /// not. In both, type defaults to 1.
        /// </summary>
        Guid? Add(string iconUrl, string name, Guid? orgUnitId, out string errorCode, int type = 1);
        Guid? Add(string iconUrl, string name, Guid? orgUnitId, int type = 1);
        Guid? AddItem(Guid productId, Guid purchaseListId, int number, decimal? dprice = null);
        Guid? AddItem(Guid productId, Guid purchaseListId, int number, int count, decimal? dprice = null);
        Guid? UpdateItemCount(Guid purchaseListId, Guid purchaseId, int count);
        Guid? MergeList(Guid destinationId, Guid sourcePurchaseListId);
        Guid? CopyList(Guid sourcePurchaseListId, string name,string iconUrl);
        Guid? UpdateList(Guid listId, string newName, string newIconUrl, Guid contactId, DateTime? dateCreated, DateTime? dateModified, int? type, Guid? orgUnitId);
        void RemoveList(Guid listId);
        void RemoveItem(Guid itemId);
        PurchaseDetailModel GetOnePurchaseList(Guid listId);
    }
}
