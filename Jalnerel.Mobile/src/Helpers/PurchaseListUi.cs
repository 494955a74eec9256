/*
 * Lets the user pick a purchase list from an action sheet and passes the chosen list's Guid to a
 * callback. Each Show overload runs on a background task, sets the view model busy, builds an
 * id-to-title dictionary and hands it to ShowUi. ShowUi shows the sheet on the main thread, maps
 * the chosen text back to an id and clears the busy flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Helpers
{
    public class PurchaseListUi
    {
        [Obsolete("lokk at PurchaseCopyProductViewModel CopyButtonCommand")]
        public static Task Show(BaseViewModel baseViewModel, Page currentPage,
            Guid newPurchareId, Action<Guid> action)
        {
            return Task.Run(() =>
            {
                baseViewModel.IsBusy = true;

                // Ids must be unique across both sources, since ToDictionary throws on a repeated
                // key.
                var userPurchases = App.PurchaseService.GetListByUserId(true);
                var accountPurchases = AccountPurchareCache.CacheGetPurchases(App.AccountService);

                var pushareItemDictionary =
                    userPurchases.Concat(accountPurchases)
                        .OrderByDescending(o => o.DateCreated)
                        .ToDictionary(k => k.Id, v => v.Title);

                // The extra entry's key is the caller's newPurchareId, so choosing it returns that
                // id; Add throws if a list already has that id.
                pushareItemDictionary.Add(newPurchareId, "Добавить новый");

                ShowUi(baseViewModel, currentPage, pushareItemDictionary, action);
            });
        }

        public static Task Show(BaseViewModel baseViewModel, Page currentPage,
            Guid newPurchareId, Guid currentPurchareId, Action<Guid> action)
        {
            return Task.Run(() =>
            {
                baseViewModel.IsBusy = true;

                var userPurchases = App.PurchaseService.GetListByUserId(true);
                var accountPurchases = AccountPurchareCache.CacheGetPurchases(App.AccountService);

                var pushareItemDictionary =
                    userPurchases.Concat(accountPurchases)
                        .OrderByDescending(o => o.DateCreated)
                        .Where(w => !w.Id.Equals(currentPurchareId))
                        .ToDictionary(v => v.Id, k => k.Title);

                ShowUi(baseViewModel, currentPage, pushareItemDictionary, action);
            });
        }


        public static Task Show(BaseViewModel baseViewModel, Page currentPage,
            Dictionary<Guid, string> pushareItemDictionary, Action<Guid> action)
        {
            return Task.Run(() =>
            {
                baseViewModel.IsBusy = true;

                ShowUi(baseViewModel, currentPage, pushareItemDictionary, action);
            });
        }

        [Obsolete("Use Messaging Center Pattern")]
        private static void ShowUi(BaseViewModel baseViewModel, Page currentPage,
            Dictionary<Guid, string> pushareItemDictionary,
            Action<Guid> action)
        {
            // Show runs on a pool thread, so the sheet is marshalled to the main thread; the
            // returned task completes once this is queued, not when the user chooses.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var cancel = AppResources.TextCancel;
                var entries = pushareItemDictionary.ToList();
                // A repeated title gets its 1-based position appended, so IndexOf maps each button
                // back to one entry: Milk, Bread, Milk become Milk, Bread, Milk (3).
                var buttons = entries
                    .Select((p, i) => entries.Take(i).Any(e => e.Value == p.Value)
                        ? p.Value + " (" + (i + 1) + ")"
                        : p.Value)
                    .ToArray();
                var result = await currentPage.DisplayActionSheet(
                    AppResources.TextChooseList, cancel, null,
                    buttons);

                // The result is null when the sheet is dismissed and the cancel text when Cancel
                // is tapped; neither calls the action.
                if (result != null && !result.Equals(cancel))
                {
                    action.Invoke(entries[Array.IndexOf(buttons, result)].Key);
                }

                // Cleared after every outcome, including cancel.
                baseViewModel.IsBusy = false;
            });
        }
    }
}
