/*
 * Defines a list cell type that adds nothing to the Xamarin.Forms ViewCell it extends.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{    
   public class CustomViewCell : ViewCell
   {
      public CustomViewCell()
      {
      }
   }
}
