/*
 * Plain settable data for one profile row: title, description, image, an optional settings icon
 * with its command and visibility, and toggle and editable flags. It raises no change
 * notifications.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    public class MyProfileModel
    {
        public MyProfileModel()
        {
        }

        public string Title { get; set; }

        public string Description { get; set; }

        public string ImgUrl  { get; set; }

        public string SettingImgUrl { get; set; }

        public bool SettingIsVisible { get; set; }

        public Command SettingCommand { get; set; }

        public bool IsToggled { get; set; }

        public bool IsEditable { get; set; }
    }
}
