/*
 * Abstract page type that fixes its model-bound base page to MenuViewModel and adds no members.
 */
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.Pages.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
   public abstract class MenuPagesPageXaml : ModelBoundContentPage<MenuViewModel>
   {
   }
}
