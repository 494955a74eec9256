/*
 * View model base for screens with one photo attachment. Setting the attachment path derives a
 * display name from it. The name raises change notifications, but the path itself does not.
 */
using System;
using System.Windows.Input;
using Jalnerel.Mobile.Helpers;
using Xamarin.Forms;
using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.ViewModels.Base
{
    public class PhotoViewModel : BaseViewModel
    {
        public PhotoViewModel(INavigation navigation) : base(navigation)
        {
        }

        private string _attachmentPath;
        /// <summary>
        /// Путь к файлу вложения
        /// </summary>
        public string AttachmentPath
        {
            get { return _attachmentPath; }
            set
            {
                _attachmentPath = value;
                // The name is the text after the last slash, so a/b/c.jpg gives c.jpg. A null path
                // throws here.
                string[] fileMas = _attachmentPath.Split('/');
                AttachmentName = fileMas.Length > 0 ? fileMas[fileMas.Length - 1] : _attachmentPath;
            }
        }
        /// <summary>
        /// Название вложения
        /// </summary>
        private string _attachmentName = AttachmentDefaultText;
        /// <summary>
        /// Starts as the localized default text until a path or another value is set.
        /// </summary>
        public string AttachmentName
        {
            get { return _attachmentName; }
            set { SetObservableProperty(ref _attachmentName, value); }
        }

        /// <summary>
        /// Команда добавления фотографии
        /// </summary>
        public ICommand AddPhoto { get; set; }

        /// <summary>
        /// Текст вложения по умолчанию
        /// </summary>
        public static readonly string AttachmentDefaultText = AppResources.TextAttachPhotoFile;
    }
}
