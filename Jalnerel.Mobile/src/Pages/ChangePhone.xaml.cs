/*
 * Sets up the phone-change page by building its XAML-defined controls and then binding them to a
 * new ChangePhoneViewModel that receives the page's navigation.
 */
using Xamarin.Forms;
using Jalnerel.MobileXF;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.Effects;
using ImageCircle.Forms.Plugin.Abstractions;
using Jalnerel.Mobile.Pages.UIComponents.AccountVerify;
using Jalnerel.Mobile.UIComponents;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Resources;
using Jalnerel.Mobile.Models;
using Akavache;
using Jalnerel.MobileXF.Extensions;
using Jalnerel.Mobile.UIComponents.RefferalProgram;
using Jalnerel.SocialLib.Facebook;
using Jalnerel.Mobile.Models.Loyalty;
using Jalnerel.Mobile.SharedServices.Models;
using FormsToolkit;
using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.Pages
{
	public partial class ChangePhone : ChangePhoneXaml
	{
		public ChangePhone ()
		{
			// InitializeComponent runs first so the controls exist before their bindings resolve
			// against the context set on the next line.
			InitializeComponent ();
			BindingContext = new ChangePhoneViewModel (Navigation);
		}
	}

	/// <summary>
	/// A non-generic base type that fixes the page's model type to ChangePhoneViewModel.
	/// </summary>
	public abstract class ChangePhoneXaml : ModelBoundContentPage<ChangePhoneViewModel> 
	{
		protected ChangePhoneXaml ()
		{
		}
	}
}
