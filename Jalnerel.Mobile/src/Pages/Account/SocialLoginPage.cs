/*
 * Hands a social sign-in result of type T to a finish action chosen by the caller; VK and Facebook
 * subclasses fix T. The constructor stores the navigation and the finish action in static members,
 * so the most recently constructed page of a given T decides where the static
 * SuccessfulLoginAction and FaultLoginAction delegates lead. Success ignores a null user and sends
 * any exception from the finish action to App.GlobalExceptionHandler. Failure ignores the error
 * text and pops the modal from RootNavPage.
 */
using System;
using Jalnerel.Mobile.Models;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Account
{
    public class VkLoginPage : SocialLoginPage<VKData>
    {
        public VkLoginPage(INavigation navigation,
                           Action<VKData, INavigation> finishAction) : base(navigation, finishAction)
        {
        }
    }

    public class FbLoginPage : SocialLoginPage<FacebookData>
    {
        public FbLoginPage(INavigation navigation,
                           Action<FacebookData, INavigation> finishAction) : base(navigation, finishAction)
        {
        }
    }

    public class SocialLoginPage<T> : ContentPage
    {
        public static INavigation RootNavPage { get; set; }
        private static Action<T, INavigation> _finishAction;

        public SocialLoginPage(INavigation navigation, Action<T, INavigation> finishAction)
        {
            // Static fields are per closed generic type, so VK and Facebook pages keep separate
            // navigation and finish actions.
            RootNavPage = navigation;
            _finishAction = finishAction;
        }

        public static Action<string> FaultLoginAction
        {
            get
            {
                return async (error) =>
                {
                    await RootNavPage.PopModalAsync();
                };
            }
        }

        public static Action<T> SuccessfulLoginAction
        {
            get
            {
                return (user) =>
                {
                    if (user == null)
                    {
                        return;
                    }

                    try
                    {
                        _finishAction?.Invoke(user, RootNavPage);
                    }
                    catch (Exception ex)
                    {
                        App.GlobalExceptionHandler(ex);
                    }
                };
            }
        }
    }
}
