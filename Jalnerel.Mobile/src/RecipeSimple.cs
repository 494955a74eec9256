/*
 * Adds a settable Xamarin.Forms Color named ColorGroup to the shared recipe model.
 */
using Jalnerel.Mobile.SharedServices.Models;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    public class RecipeSimple : RecipeModel
    {
        public RecipeSimple()
            : base() { }
        public Color ColorGroup { get; set; }
    }
}
