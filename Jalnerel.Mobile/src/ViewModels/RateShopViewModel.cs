/*
 * The choose command opens the shops page in choose mode and waits for the picked shop's id, then
 * shows that shop's address. The send command needs a shop and a score, adds the rating on a
 * background task and, when the service gives a result, resets score, comment and photo while
 * keeping the shop.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Contracts.Customer;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    /// Rates a shop from 1 to 5 with a comment and an optional photo, sent through the rating
    /// service.
    /// </summary>
    public class RateShopViewModel : PhotoViewModel
    {
        private Guid _selectedShopId;
        private string _addressShop;
        private int _score;
        private string _comment;

        public RateShopViewModel(INavigation navigation) : base(navigation)
        {
            AddressShop = AppResources.TextChooseShop;
            // The shops page is opened in choose mode and hands the chosen id back through
            // TaskAwait.
            ChooseShopCommand = new Command(async () =>
            {
                // TaskAwait is static, so each choice gets a new source; awaiting an already
                // completed one would return the previous id at once.
                ShopsViewModel.TaskAwait = new TaskCompletionSource<Guid>();
                await Navigation.PushAsync(PlatfromPageFactory.GetShopsPage(AppResources.TextShopChoice, false, true));
                SelectedShopId = await ShopsViewModel.TaskAwait.Task;
                // If the service finds no such shop the address becomes null, not the prompt.
                AddressShop = App.ShopsService.GetOne(SelectedShopId)?.AddressString;
            });
            SendCommand = new Command(async () =>
            {
                // Score 0 means no score: it is the start value and the value after a send;
                // Guid.Empty means no shop was picked.
                if (SelectedShopId == Guid.Empty || Score < 1)
                {
                    DialogService.ShowError(AppResources.ErrorFillAllFields);
                    return;
                }
                IsBusy = true;
                // The rating has no attachment field, so the uploaded photo's address goes with
                // the comment.
                var comment = string.IsNullOrEmpty(AttachmentPath) ? Comment : Comment + "\n" + AttachmentPath;
                // With no comment and a photo the text is a newline then the path, since null
                // concatenates as empty; bounds 1 and 5 give the score's scale.
                var result = await Task.Factory.StartNew(() => App.RateShopService.AddOne(new Rating
                {
                    OrgUnitId = SelectedShopId,
                    ContactId = App.AccountService.CurrentContact.Id,
                    Score = Score,
                    Comment = comment,
                    LowerBound = 1,
                    UpperBound = 5
                }));
                IsBusy = false;
                // On a null result the form stays filled; busy was cleared just above either way.
                if (result == null) return;
                DialogService.ShowSuccess(AppResources.TextDone);
                Score = 0;
                Comment = null;
                AttachmentPath = string.Empty;
                AttachmentName = AttachmentDefaultText;
            });
        }

        public Guid SelectedShopId
        {
            get { return _selectedShopId; }
            set { SetObservableProperty(ref _selectedShopId, value); }
        }

        public string AddressShop
        {
            get { return _addressShop; }
            set { SetObservableProperty(ref _addressShop, value); }
        }

        public int Score
        {
            get { return _score; }
            set { SetObservableProperty(ref _score, value); }
        }

        public string Comment
        {
            get { return _comment; }
            set { SetObservableProperty(ref _comment, value); }
        }

        public ICommand ChooseShopCommand { get; }

        public ICommand SendCommand { get; }
    }
}
