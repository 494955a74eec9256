/*
 * Builds the app: clears the shared MvvmLight SimpleIoc container's registrations, loads the
 * XAML-declared content, then shows a FlyPage as the root page.
 */
namespace Jalnerel.Mobile
{
	using Jalnerel.Mobile.Controls;
	using Jalnerel.Mobile.Controls.Slideable;
	using Xamarin.Forms;
	using Jalnerel.Mobile.Pages;

	public partial class App : Application
	{
		public App()
		{
			GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Reset();
			
			this.InitializeComponent();

			this.MainPage = new FlyPage();
		}

		protected override void OnStart()
		{
		}

		protected override void OnSleep()
		{
		}

		protected override void OnResume()
		{
		}
	}
}
