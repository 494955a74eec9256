/*
 * Adapts callers' callbacks for shop selection and hands them to two private helpers along with a
 * sheet title. BindShop and BindShopAllRegion take a name-only action and wrap it in the
 * name-and-Guid callback the helpers expect, discarding the Guid, while ShopListShow forwards its
 * own title and two-argument callback.
 */
using System;
using System.Threading.Tasks;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Helpers
{
    /// <summary>
    /// Public entry points pass a sheet title and an optional callback, taking a name and a Guid,
    /// to the private helpers.
    /// </summary>
    public class ShopBuilderUi
    {
        public static void BindShop(BaseViewModel baseViewModel, Page currentPage, Action<String> action = null)
        {
            // The adapter is async, so the caller's action runs after the awaited task completes.
            BaseFunction(baseViewModel, currentPage, AppResources.TextChooseFavorite, async (name, id) =>
            {
                await Task.Factory.StartNew(() =>
                {
                });
                // The ?. skips a null action, so callers may omit it, and only the name is passed
                // on.
                action?.Invoke(name);
            });
        }

        public static void BindShopAllRegion(BaseViewModel baseViewModel, Page currentPage,
            Action<String> action = null)
        {
            // Unlike BindShop, this adapter is synchronous and calls the action directly.
            BaseFunctionAllRegion(baseViewModel, currentPage, AppResources.TextChooseFavorite, (name, id) =>
            {
                action?.Invoke(name);
            });
        }

        public static void ShopListShow(BaseViewModel baseViewModel, Page currentPage, string title,
            Action<string, Guid> action = null)
        {
            // Passes the caller's title and callback through unchanged.
            BaseFunction(baseViewModel, currentPage, title, action);
        }


        private static void BaseFunction(BaseViewModel baseViewModel, Page currentPage, String title,
            Action<string, Guid> action = null)
        {
        }

        private static void BaseFunctionAllRegion(BaseViewModel baseViewModel, Page currentPage, String title,
            Action<string, Guid> action = null)
        {
        }
    }
}
