/*
 * Platform hooks for reading the current culture, setting the locale and setting up the app.
 */
using System.Globalization;

namespace Jalnerel.Mobile.Common
{
	public interface ICommon
	{
		CultureInfo GetCurrentCultureInfo();

		void SetLocale();

		void SetupApp();
	}
}
