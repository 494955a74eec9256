/*
 * Abstract page base: ModelBoundContentPage specialised to MyProfileViewModel, constructible only
 * by subclasses.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
    public abstract class MyProfilePageXaml : ModelBoundContentPage<MyProfileViewModel>
    {
        protected MyProfilePageXaml()
        {

        }
    }
}
