/*
 * A tabbed login page that switches to its second tab when it is opened for registration or when a
 * social-login or registration message arrives.
 */
using System;
using FormsToolkit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Base;

namespace Jalnerel.Mobile.Pages.Account
{
	public partial class LoginTabPage : StyledTabbedPage
	{
		readonly bool _isReg;

		public LoginTabPage(bool isReg = false)
		{
			InitializeComponent ();
			_isReg = isReg;
			// Children[1] needs at least two tabs, which exist only after InitializeComponent has
			// run.
			MessagingService.Current.Subscribe<SocialData> ("SOCIAL_LOGIN", (m, info) => CurrentPage = Children[1]);
			MessagingService.Current.Subscribe<SocialData> ("GO_REGISTR", (m, info) => CurrentPage = Children[1]);
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();

			// The tab switch waits until the page appears, when its tabs are in place.
			if (_isReg) 
				CurrentPage = Children[1];
		}
	}
}
