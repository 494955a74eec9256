/*
 * Abstract base page for article details, bound to an ArticleDetailViewModel that the inherited
 * parameterless constructor obtains from ViewModelLocator.
 */
using Xamarin.Forms;
using CommonServiceLocator;

using Jalnerel;
using Jalnerel.Mobile;
using Jalnerel.Data;
using Jalnerel.Data.Contracts;

using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Jalnerel.Mobile.Extensions;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.Controls;
using Acr.UserDialogs;

namespace Jalnerel.Mobile.Pages
{
	public abstract class ArticleDetailPage_IOSXaml : ModelBoundContentPage<ArticleDetailViewModel>
	{
		protected ArticleDetailPage_IOSXaml ()
		{
		}
    }
}
