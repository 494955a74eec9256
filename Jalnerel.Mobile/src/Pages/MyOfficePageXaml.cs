/*
 * Abstract page base: ModelBoundContentPage specialised to MyOfficeViewModel, constructible only
 * by subclasses.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.SharedServices.Query;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
    public abstract class MyOfficePageXaml : ModelBoundContentPage<MyOfficeViewModel>
    {
        protected MyOfficePageXaml() 
        {
        }
    }
}
