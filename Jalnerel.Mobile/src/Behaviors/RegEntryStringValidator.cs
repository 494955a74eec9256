using Jalnerel.Mobile.Controls.Account;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Behaviors
{
    /// <summary>
    /// The behaviour of the registration entries; PhoneEntryStringValidator declares its IsValid
    /// property on this type.
    /// </summary>
    public class RegEntryStringValidator : Behavior<RegistrationEntryView>
    {
    }
}
