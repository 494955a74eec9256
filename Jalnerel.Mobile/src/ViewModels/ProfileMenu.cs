/*
 * Profile menu entries numbered from 1, running from Cheque at 1 to MyProfile at 6.
 */
namespace Jalnerel.Mobile.ViewModels
{
    public enum ProfileMenu
    {
        Cheque = 1,
        Favorit,
        Notifications,
        Requests,
        MasterAccount,
        MyProfile
    }
}
