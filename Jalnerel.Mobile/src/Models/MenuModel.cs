/*
 * Holds one menu entry's image, text, count and menu kind; the constructor makes every new entry
 * start visible by setting IsVisibleItem to true.
 */
namespace Jalnerel.Mobile.Models
{
    using Enums;

    public class MenuModel
    {
        public MenuModel()
        {
            IsVisibleItem = true;
        }

        public string ImgUrl { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public int Count { set; get; }

        public MenuType Menu { get; set; }

        public bool IsVisibleItem { get; set; }
    }
}
