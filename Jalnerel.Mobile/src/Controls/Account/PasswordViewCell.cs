/*
 * A ViewCell subclass that sets no View, adds no members and has an empty constructor, so it
 * behaves as a base ViewCell.
 */
using CommonServiceLocator;
using Xamarin.Forms;

using Jalnerel.Data.Profile;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Controls;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.ViewModels.Base;

namespace Jalnerel.Mobile.Controls.Account
{
    /// <summary>
    /// Cell with no content of its own.
    /// </summary>
    public class PasswordViewCell : ViewCell
    {
        public PasswordViewCell()
        {
        }
    }
}
