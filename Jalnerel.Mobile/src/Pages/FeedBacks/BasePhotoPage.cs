/*
 * Generic page base that creates its PhotoViewModel-derived view model by reflection and wires
 * that model's AddPhoto command to upload the picked file.
 */
using System;
using Jalnerel.Mobile.Plugins.Files;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.ViewModels.Base;
using Acr.UserDialogs;
using System.Threading.Tasks;

namespace Jalnerel.Mobile.Pages.FeedBacks
{
    public class BasePhotoPage<T> : ModelBoundContentPage<T> where T : PhotoViewModel
    {
        protected readonly T VM;

        public BasePhotoPage()
        {
            // T needs a public constructor taking an INavigation, or CreateInstance throws when
            // the page is constructed.
            VM = (T)Activator.CreateInstance(typeof(T), Navigation);
            VM.AddPhoto = GetOpenPhoto(async (file) =>
            {
                try
                {
                    // The upload runs on a background task while the label shows loading text. On
                    // failure the error is shown and the label is reset to its default.
                    await Task.Factory.StartNew(() =>
                    {
                        ViewModel.AttachmentName = AppResources.TextLoadingInProgress;
                        ViewModel.AttachmentPath = DependencyService.Get<ISaveAndLoad>().Upload(file);
                    });
                }
                catch (Exception ex)
                {
                    await DisplayAlert(AppResources.TextError, ex.Message, "OK");
                    ViewModel.AttachmentName = PhotoViewModel.AttachmentDefaultText;
                }
            });

        }
    }
}
