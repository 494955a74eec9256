/*
 * Empty ViewCell subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
	public class LineViewCell : ViewCell
	{
		public LineViewCell ()
		{
		}
	}
}
