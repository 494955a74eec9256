namespace Jalnerel.Mobile.Controls.Purchases
{
    /// <summary>
    /// A purchase-list icon: the image file shown normally and the one shown when selected.
    /// </summary>
    public class IconItem
    {
        public string DefaultImage { get; set; }

        public string SelectedImage { get; set; }
    }
}
