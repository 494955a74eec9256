/*
 * Turns a purchase-related binding value into a display title of the form "Title (count)". It
 * accepts three model types and reads the same two fields from each. ConvertBack passes the value
 * through untouched.
 */
using System;
using Xamarin.Forms;
using System.Globalization;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ValueConverters;
using Jalnerel.Mobile.ViewModels.Purchases;

namespace Jalnerel.Mobile.ValueConverters
{
	public class PurchaseTitleValueConverter : IValueConverter
	{        
        public PurchaseTitleValueConverter()
		{           
		}

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The type checks run in order, and the first match wins. A null or unrecognised value
            // falls through to an empty string, so the binding still shows something. For example,
            // Title "Coffee" with PurchaseCount 3 gives "Coffee (3)".
            if (value is RecommendationDetailModel)
            {
                var recDetailModel = value as RecommendationDetailModel;
                return string.Format("{0} ({1})", recDetailModel.Title, recDetailModel.PurchaseCount);
            }
            else if (value is PurchaseDetailModel)
            {
                var purchaseModel = value as PurchaseDetailModel;
                return string.Format("{0} ({1})", purchaseModel.Title, purchaseModel.PurchaseCount);
            }
            else if (value is PurchasesItemViewModel)
            {
                var purchaseInListValueInListModel = value as PurchasesItemViewModel;
                // The list item wraps its detail model, so both fields come from the nested
                // PurchaseDetailModel, which is expected to be set.
                return string.Format("{0} ({1})", purchaseInListValueInListModel.PurchaseDetailModel.Title, purchaseInListValueInListModel.PurchaseDetailModel.PurchaseCount);
            }            
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the incoming value unchanged rather than parsing the title back.
            return value;
        }
	}
}
