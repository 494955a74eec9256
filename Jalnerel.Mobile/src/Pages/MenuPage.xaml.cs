/*
 * Backs the slide-out menu page: it builds a MenuViewModel tied to the given RootPage, forwards
 * list selections to RootPage.NavigateAsync, and attaches a photo command to the view model. That
 * command, shared through the static GetPhotoCommand, lets a signed-in user take or pick a photo.
 * ReadFully turns the photo stream into bytes, which are resized and saved under a per-contact
 * name. It then sends messages so other subscribers can react.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media.Abstractions;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.ViewModels;
using Plugin.Media;

using Jalnerel.Mobile.Plugins.Files;

namespace Jalnerel.Mobile.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : MenuPagesPageXaml
    {
        public MenuPage(RootPage root)
        {
            InitializeComponent();
            Title = string.Empty;
            Icon = "menu.png";
            BindingContext = new MenuViewModel(Navigation)
                                 {
                                     MainPage = root
                                 };

            // Setting SelectedItem to null below raises ItemSelected again, so the null check
            // stops that second event from navigating; clearing it also lets the same item be
            // tapped again.
            lvMenu.ItemSelected += async (sender, e) =>
            {
                if (lvMenu.SelectedItem == null) return;
                await root.NavigateAsync(((MenuModel)e.SelectedItem).Menu, false);
                lvMenu.SelectedItem = null;
            };

            // The page itself is passed so the action sheet and alerts are shown on it.
            ViewModel.TapPhoto = GetPhotoCommand(this);
        }

        [Obsolete("use Jalnerel.Mobile.ViewModels.Base.PhotoViewModel")]
        public static Command GetPhotoCommand(Page page)
        {
            return new Command(async s =>
            {
                // When sign-in is still needed the command does nothing at all.
                if (!App.AccountService.NeedToSignIn)
                {
                    var action = await page.DisplayActionSheet(
                        Jalnerel.Mobile.Localize.AppResources.TextChooseFrom, 
                        ViewModels.MenuViewModel.Cancel, 
                        null, 
                        new[] 
                        {
                            ViewModels.MenuViewModel.PhoneCamera, 
                            ViewModels.MenuViewModel.PhoneGallery 
                        });

                    // Stays null on cancel, when the camera is unavailable, or when the picker
                    // returns nothing, and then nothing is saved or sent.
                    MediaFile medFile = null;
                    if (action == ViewModels.MenuViewModel.PhoneCamera)
                    {
                        if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                        {
                        }
                        else
                        {
                            await Task.Delay(1000);

                            medFile = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions()
                            {
                                Directory = "Sample",
                                Name = "test.jpg"
                            });
                        }
                    }
                    else if (action == ViewModels.MenuViewModel.PhoneGallery)
                    {
                        if (!CrossMedia.Current.IsPickPhotoSupported)
                        {
                            await page.DisplayAlert("No Gallery Access", ":", "OK");
                        }
                        else
                        {
                            await Task.Delay(1000);

                            medFile = await CrossMedia.Current.PickPhotoAsync();
                        }
                    }

                    if (medFile != null)
                    {
                        using (var stream = medFile.GetStream())
                        {
                            // The whole stream is copied into memory first, then handed to the
                            // platform resizer with 300 by 300 as the target size.
                            var bytes =
                                DependencyService.Get<IImageResizer>()
                                    .ResizeImage(ReadFully(stream), 300, 300);

                            // The name embeds the contact Id, so contact 42 gets "profile42.png".
                            DependencyService.Get<ISaveAndLoad>()
                                .Save("profile" + App.AccountService.CurrentContact.Id + ".png", bytes);

                            // Both messages are sent with an empty string as sender, so
                            // subscribers must listen on string senders to receive them.
                            MessagingCenter.Send(string.Empty, "AUTHENTICATED");

                            MessagingCenter.Send(string.Empty, "PHOTO_UPDATE");
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Copies the remaining stream in 16 KB chunks until Read returns 0, so the stream's length
        /// need not be known. For example, a 40,000-byte stream read in full chunks takes reads of
        /// 16,384, 16,384 and 7,232 bytes. An empty stream yields an empty array, and the input
        /// stream is left open for the caller.
        /// </summary>
        public static byte[] ReadFully(Stream input)
        {
            byte[] buffer = new byte[16*1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
    }
}
