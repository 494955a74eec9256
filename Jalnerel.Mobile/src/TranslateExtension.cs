/*
 * XAML markup extension that looks up Text as a key in the embedded AppResources resources and
 * returns the translated string, or the key itself when no translation exists.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Globalization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Jalnerel.Mobile.Common;

namespace Jalnerel.Mobile
{
	[ContentProperty ("Text")]
	public class TranslateExtension : IMarkupExtension
	{
		private readonly CultureInfo ci;
		private const string ResourceId = "Jalnerel.Mobile.Localize.AppResources";

		public TranslateExtension ()
		{
			// On other platforms ci stays null, so GetString falls back to the current UI culture.
			if (Device.OS == TargetPlatform.iOS || Device.OS == TargetPlatform.Android) {
				ci = DependencyService.Get<ICommon> ().GetCurrentCultureInfo ();
			}
		}

		public string Text { get; set; }

		public object ProvideValue (IServiceProvider serviceProvider)
		{
			if (Text == null) {
				return string.Empty;
			}

			var resourceManager = new ResourceManager (ResourceId, typeof(TranslateExtension).GetTypeInfo ().Assembly);
			var translation = resourceManager.GetString (Text, ci);
			if (translation == null) {
				translation = Text;
			}

			return translation;
		}
	}
}
