/*
 * Shows either an add button or a plus/minus stepper with a count for a product bound as
 * IProductCounter, and raises that count when the user adds it to a purchase list. Taps on the
 * plus and minus elements run the add and remove tasks. A click on a button whose CommandParameter
 * is a Guid sends a MessagingCenter request to show a sheet of list names, and the chosen name
 * sets the model's item and list ids before adding. Each count change is followed by
 * UpdateControls, which redraws on the main thread.
 */
using Acr.UserDialogs;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.SharedServices.Models;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
namespace Jalnerel.Mobile.Controls
{
    public partial class AddToList : ContentView
    {
        /// <summary>
        /// Set only from OnBindingContextChanged; the tap commands and the sheet action all read
        /// and change this same instance.
        /// </summary>
        IProductCounter model;
        public AddToList()
        {
            InitializeComponent();
            var tapAddGestureRecognizer = new TapGestureRecognizer();
            tapAddGestureRecognizer.Command = new Command(async () => await AddItemToList());
            btnPlus.GestureRecognizers.Add(tapAddGestureRecognizer);
            var tapMinusGestureRecognizer = new TapGestureRecognizer();
            tapMinusGestureRecognizer.Command = new Command(async () => await RemoveItemFromList());
            btnMinus.GestureRecognizers.Add(tapMinusGestureRecognizer);
        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A context of any other type leaves the previous model and the display as they were.
            if (this.BindingContext is IProductCounter)
            {
                model = (IProductCounter)this.BindingContext;
                UpdateControls();
            }
        }

        void UpdateControls()
        {
            // Marshalled to the main thread because AddItemToList calls this from a background
            // task. Example: Count 0 shows only btnAdd with label "0"; after one add, Count 1
            // hides btnAdd and shows the stepper with "1".
            Device.BeginInvokeOnMainThread(() =>
            {
                btnAdd.IsVisible = model.Count == 0;
                stepper.IsVisible = !btnAdd.IsVisible;
                lblCount.Text = model.Count.ToString();
            });
        }

        void Handle_Clicked(object sender, EventArgs e)
        {
            var button = sender as Button;
            if (button == null)
                return;

            var itemId = button.CommandParameter as Guid?;

            if (itemId == null)
                return;

            var items = GetPurchaseListWithNewItem();
            MessagingCenter.Send(new DisplayAlertParams
            {
                Title = AppResources.TextChooseList,
                Cancel = AppResources.TextCancel,
                Destruction = null,
                Buttons = items.Values.ToArray(),
                Action = async res =>
                {
                    model.Id = itemId.Value;
                    // Maps the chosen label back to its list id; with duplicate labels the first
                    // one wins, and a result matching no entry yields Guid.Empty.
                    model.PurchaseListId = items.FirstOrDefault(p => p.Value == res).Key;
                    await AddItemToList();
                }
            }, "DISPLAY_SHEET");
        }


        async Task RemoveItemFromList()
        {
            await Task.Factory.StartNew(() =>
            {
                ArticleUserDetailModel purchaseItem = GetExistPurchaseInList(model.PurchaseListId, model.Id);

                if (purchaseItem != null)
                {
                    
                }
            });
        }

        async Task AddItemToList()
        {
            await Task.Factory.StartNew(() =>
            {
                Guid? purchaseId = null;

                ArticleUserDetailModel purchaseItem = GetExistPurchaseInList(model.PurchaseListId, model.Id);

                if (purchaseItem != null)
                {
                    return;
                }
                else
                {
                    model.Count++;
                    UpdateControls();
                }
            });
        }


        ArticleUserDetailModel GetExistPurchaseInList(Guid listId, Guid itemId)
        {
            return null;
        }

        System.Collections.Generic.Dictionary<Guid, string> GetPurchaseListWithNewItem()
        {
            var items = GetPurchaseList();
            // A fresh Guid keys the add-new choice so it does not clash with a list id, and a new
            // dictionary per call keeps it out of later results.
            items.Add(Guid.NewGuid(), AppResources.TextAddNew);
            return items;
        }

        System.Collections.Generic.Dictionary<Guid, string> GetPurchaseList()
        {
            return new System.Collections.Generic.Dictionary<Guid, string>();
        }
    }
}
