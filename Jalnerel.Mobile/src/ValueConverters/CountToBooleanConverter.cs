/*
 * Binding converter that turns a count into true when it is nonzero.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ValueConverters
{
    public class CountToBooleanConverter : IValueConverter
    {
        public CountToBooleanConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int count;
            try
            {
                // Any value that is not a boxed int, including null, counts as zero and so gives
                // false.
                count = (int)value;
            }
            catch
            {
                count = 0;
            }
            return !(count == 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The input comes back as it is, without turning a bool back into a count.
            return value;
        }
    }
}
