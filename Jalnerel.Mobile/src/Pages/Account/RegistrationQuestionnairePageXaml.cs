/*
 * Abstract base that ties the questionnaire page to RegistrationQuestionnaireViewModel through
 * ModelBoundContentPage.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels.Account;

namespace Jalnerel.Mobile.Pages.Account
{
    public abstract class RegistrationQuestionnairePageXaml : ModelBoundContentPage<RegistrationQuestionnaireViewModel>
    {
        protected RegistrationQuestionnairePageXaml()
        {
        }
    }
}
