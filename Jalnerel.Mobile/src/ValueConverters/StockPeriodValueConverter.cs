/*
 * Formats the actual start and end of the item behind a StockDetailViewModel as a "start - end"
 * period string for display. It uses a shorter format on iOS.
 */
using System;
using Xamarin.Forms;
using System.Globalization;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.ValueConverters
{
	public class StockPeriodValueConverter : IValueConverter
	{        
        public StockPeriodValueConverter()
		{           
		}

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is StockDetailViewModel)
            {
                var stockDetailModel = value as StockDetailViewModel;

                // On iOS the start shows only day and month, and the end uses a two-digit year.
                // Other platforms show four-digit years on both ends.
                if (Device.OS == TargetPlatform.iOS)
                    return string.Format("{0:dd.MM} - {1:dd.MM.yy}", stockDetailModel.Item.ActualStart, stockDetailModel.Item.ActualEnd);
                else
                    return string.Format("{0:dd.MM.yyyy} - {1:dd.MM.yyyy}", stockDetailModel.Item.ActualStart, stockDetailModel.Item.ActualEnd);
            }
            // Any value that is not a StockDetailViewModel, including null, yields an empty
            // string.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
	}
}
