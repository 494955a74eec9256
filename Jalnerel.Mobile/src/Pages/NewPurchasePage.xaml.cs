/*
 * Sets up a page for creating or editing a purchase list and binds it to a NewPurchaseViewModel.
 * Each constructor sets a localized title, builds the XAML, then assigns BindingContext. The view
 * model is either supplied by the caller, built for an existing purchase id, or built from
 * optional cheque data.
 */
using System;
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
    public partial class NewPurchasePage : NewPurchasePageXaml
    {
        private readonly NewPurchaseViewModel _viewModel;

        public NewPurchasePage(NewPurchaseViewModel viewModel)
        {
            Title = AppResources.TextListCreation;
            InitializeComponent();

            // The supplied view model is bound as given and is not stored in _viewModel.
            BindingContext = viewModel;
        }

        public NewPurchasePage(Guid purchaseId)
        {
            Title = AppResources.TextListEdit;
            InitializeComponent();
            // The view model receives this page's Navigation.
            _viewModel = new NewPurchaseViewModel(Navigation)
            {
                PurchaseId = purchaseId
            };

            BindingContext = _viewModel;
        }

        /// <summary>
        /// With every argument omitted, this constructor produces an empty new list that is not
        /// marked as coming from a cheque.
        /// </summary>
        public NewPurchasePage(ObservableCollection<ChequeItemModel> chequeItemList = null, string titleCheque = null,
            Guid? shopIdCheque = null)
        {
            Title = AppResources.TextNewList;
            InitializeComponent();

            _viewModel = new NewPurchaseViewModel(Navigation);

            // A null list and an empty list take the same path, so both clear IsFromCheque and
            // leave ChequeItemList null.
            if (chequeItemList != null && chequeItemList.Count > 0)
            {
                _viewModel.IsFromCheque = true;

                _viewModel.ChequeItemList = new ObservableCollection<ChequeItemModel>();

                foreach (var item in chequeItemList)
                {
                    // Each item is copied into a new model with Count, ProductId, Discount, Price
                    // and Title, so edits in the view model do not change the caller's items.
                    var temp = new ChequeItemModel();

                    temp.Count = item.Count;

                    temp.ProductId = item.ProductId;

                    temp.Discount = item.Discount;

                    temp.Price = item.Price;

                    temp.Title = item.Title;

                    _viewModel.ChequeItemList.Add(temp);
                }

                // The cheque title fills both the editable Name and TitleCheque.
                _viewModel.Name = titleCheque;

                _viewModel.ShopIdCheque = shopIdCheque;

                _viewModel.TitleCheque = titleCheque;
            }
            else
            {
                _viewModel.IsFromCheque = false;
                _viewModel.ChequeItemList = null;
            }

            BindingContext = _viewModel;
        }
    }
}
