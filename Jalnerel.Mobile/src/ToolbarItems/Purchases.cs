/*
 * Two toolbar items each show an action sheet of localized captions and run the branch whose case
 * number equals the position of the chosen caption in their own list. PurchaseDetail works on the
 * one purchase list held by its view model: it can put the list in a calendar event, mail it, copy
 * its products, merge another list into it, share it to a social network or delete it. Purchases
 * works on all lists: it can start a new one, copy one, open the union page or edit a chosen list.
 * Both store the constructor arguments in fields that the command lambda reads later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Pages.Purchases;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Pages.Recipes;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.ToolbarItems
{
    /// <summary>
    /// Шерударование списка покупок
    /// </summary>
    public class PurchaseDetail : ToolbarItem
    {
        /// <summary>
        /// Ссылка на вьюмодель
        /// </summary>
        private readonly PurchaseDetailViewModel _viewModel;
        /// <summary>
        /// Ссылка на навигатор
        /// </summary>
        private readonly INavigation _navigation;
        /// <summary>
        /// Ссылка на текущую страницу
        /// </summary>
        private readonly ContentPage _currentPage;
        /// <summary>
        /// Элементы действий с листом покупок
        /// </summary>
        private readonly List<string> _testDictionary;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="viewModel">Ссылка на вьюмодель</param>
        /// <param name="navigation">Ссылка на навигатор</param>
        /// <param name="currentPage">Ссылка на текущую страницу</param>
        public PurchaseDetail(PurchaseDetailViewModel viewModel, INavigation navigation, ContentPage currentPage)
        {
            // The order of these captions is the contract with the switch below, so case 0 is
            // scheduling and case 5 is deletion; inserting or reordering captions without
            // renumbering the cases runs the wrong action.
            _testDictionary = new List<string>
            {
                AppResources.TextSchedulePurchase,
                AppResources.TextSendByMail,
                AppResources.TextCopyProducts,
                AppResources.TextCombineOtherList,
                AppResources.TextShareList,
                AppResources.TextDeleteList
            };

            // The first action runs on iOS and the second on Android; other platforms get no icon
            // from this call.
            Device.OnPlatform(() => Icon = (FileImageSource)ImageSource.FromFile("share.png"), () => Icon = (FileImageSource)ImageSource.FromFile("options.png"));

            _viewModel = viewModel;
            _navigation = navigation;
            _currentPage = currentPage;
            Command = new Command(async o =>
            {
                // Cancel, dismissal or any text not in the list makes IndexOf return -1, which
                // matches no case, so nothing happens.
                var resultString = await _currentPage.DisplayActionSheet(AppResources.TextActions, AppResources.TextCancel, null, _testDictionary.ToArray());
                var resultString2 = string.Empty;
                switch (_testDictionary.IndexOf(resultString))
                {
                    case 0:
                        resultString2 = String.Empty;
                        // Each article becomes one line, for example Number 1, Title "Milk", Count
                        // 2 gives "1. Milk (2)" followed by a newline.
                        foreach (var VARIABLE in _viewModel.ArticleList)
                        {
                            resultString2 += string.Format("{0}. {1} ({2})\n", VARIABLE.Number, VARIABLE.Title,VARIABLE.Count);
                        }
                        // The shop is needed for the event address and coordinates, so the cast to
                        // Guid below is reached only when OrgUnitId has a value.
                        if (_viewModel?.Item?.OrgUnitId != null)
                        {
                            var shop = App.ShopsService.GetOne((Guid)_viewModel.Item.OrgUnitId, false);
                            // The event is proposed for the same time tomorrow, with the list
                            // title as subject and the article lines as body.
                            DependencyService.Get<IShowCalendar>().ShowCalendar(DateTime.Now.AddDays(1), _viewModel.Item.Title, resultString2, shop.AddressString, shop.Latitude, shop.Longitude);
                        }
                        else
                        {
                            Services.DialogService.ShowError(AppResources.ErrorNoShop);
                        }
                        break;
                    case 1:
                        resultString2 = string.Empty;
                        foreach (var VARIABLE in _viewModel.ArticleList)
                        {
                            resultString2 += string.Format("{0}. {1} ({2})\n", VARIABLE.Number, VARIABLE.Title, VARIABLE.Count);
                        }
                        // Mail uses the same article text as the calendar branch, with the list
                        // title as subject.
                        DependencyService.Get<IShowMail>().ShowMail(_viewModel.Item.Title, resultString2);
                        break;
                    case 2:
                        await _navigation.PushAsync(new PurchaseCopyProductPage(_viewModel.Item));
                        break;
                    case 3:
                        // The busy flag is raised before the picker opens and is cleared by the
                        // callback once a choice comes back.
                        _viewModel.IsBusy = true;
                        await PurchaseListUi.Show(_viewModel, _currentPage, Guid.Empty, viewModel.Item.Id, id =>
                        {
                            // A Guid.Empty id means no list was picked, so nothing is merged and
                            // the page stays open.
                            if (!id.Equals(Guid.Empty))
                            {
                                // The picked list is merged with the current list's id as the
                                // second argument, and then this detail page is popped.
                                AccountPurchareCache.PurchaseMerge(App.AccountService, id, _viewModel.Item.Id);
                                _navigation.PopAsync();
                            }
                            _viewModel.IsBusy = false;
                        });
                        break;
                    case 4:
                        
                        var cancelButton = AppResources.TextCancel;
                        var itemsButton = new[] { AppResources.TextVK, AppResources.TextFB };
                        // A second action sheet asks which network to share to; its answer decides
                        // between the VK and Facebook branches.
                        var resultDialog = await _currentPage.DisplayActionSheet(AppResources.TextSocialNetwork, cancelButton, null, itemsButton);
                        if (resultString != null && !resultString.Equals(cancelButton))
                        {
                            resultString2 = string.Empty;
                            foreach (var VARIABLE in _viewModel.ArticleList)
                            {
                                resultString2 += string.Format("{0}. {1} ({2})\n", VARIABLE.Number, VARIABLE.Title, VARIABLE.Count);
                            }
                            // On iOS a modal sharing page is pushed, while other platforms hand
                            // the same text to the platform ISocialSharing service.
                            if (resultDialog == AppResources.TextVK)
                            {
                                if (Device.OS == TargetPlatform.iOS)
                                    await _navigation.PushModalAsync(new VKSharingPage(_viewModel.Item.Title + "\n" + resultString2, null));
                                else
                                {
                                    DependencyService.Get<ISocialSharing>().SharingVK(_viewModel.Item.Title + "\n" + resultString2, null);
                                }
                            }
                            else if (resultDialog == AppResources.TextFB)
                            {
                                if (Device.OS == TargetPlatform.iOS)
                                    await _navigation.PushModalAsync(new FBSharingPage(_viewModel.Item.Title + "\n" + resultString2, null));
                                else
                                {
                                    DependencyService.Get<ISocialSharing>().SharingFB(_viewModel.Item.Title + "\n" + resultString2, null);
                                }
                            }
                        }
                        break;
                    case 5:
                        var resultDialogForDelete =
                            await _currentPage.DisplayAlert(AppResources.TextListDeletion + string.Format(" '{0}'", _viewModel.Item.Title),
                                AppResources.PromtReallyDelete, AppResources.TextYes, AppResources.TextCancel);
                        // DisplayAlert returns true only for the Yes button, so Cancel leaves the
                        // list untouched.
                        if (resultDialogForDelete)
                        {
                            // The page is popped first, then the list id is sent as the sender
                            // string of the "DELETE_PURSHARES" message, so any subscriber to that
                            // name receives the id to act on.
                            await _currentPage.Navigation.PopAsync();
                            var id = _viewModel.Item.Id;
                            MessagingCenter.Send(id.ToString(), "DELETE_PURSHARES");
                        }
                        break;
                }
            });
        }
    }

    /// <summary>
    /// Действия со списками покупок
    /// </summary>
    public class Purchases : ToolbarItem
    {
        /// <summary>
        /// Ссылка на вьюмодель
        /// </summary>
        private PurchasesViewModel _viewModel;
        /// <summary>
        /// Ссылка на навигатор
        /// </summary>
        private readonly INavigation _navigation;
        /// <summary>
        /// Ссылка на текущую страницу
        /// </summary>
        private readonly Page _currentPage;
        /// <summary>
        /// Элементы действий с листом покупок
        /// </summary>
        private readonly List<string> _dictionary;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="viewModel">Ссылка на вьюмодель</param>
        /// <param name="navigation">Ссылка на навигатор</param>
        /// <param name="currentPage">Ссылка на текущую страницу</param>
        public Purchases(PurchasesViewModel viewModel, INavigation navigation, Page currentPage)
        {
            // The position of each caption is the case number in the switch below, so the list and
            // the cases must change together.
            _dictionary = new List<string>()
            {
                AppResources.TextNewList,
                AppResources.TextListsCopying,
                AppResources.TextConsolidateSeveral,
                AppResources.TextListEdit,
            };

            Device.OnPlatform(() => Icon = (FileImageSource)ImageSource.FromFile("share.png"), () => Icon = (FileImageSource)ImageSource.FromFile("options.png"));

            _navigation = navigation;
            _currentPage = currentPage;
            _viewModel = viewModel;
            Command = new Command(async comm =>
            {

                // A cancelled or dismissed sheet yields a value whose IndexOf is -1, so no case
                // runs.
                var resultString = await _currentPage.DisplayActionSheet(AppResources.TextActions, AppResources.TextCancel, null, _dictionary.ToArray());
                switch (_dictionary.IndexOf(resultString))
                {
                    case 0:
                        await _navigation.PushAsync(PlatfromPageFactory.GetNewPurchasePage());
                        break;
                    case 1:
                        _viewModel.IsBusy = true;
                        // The service lists and the cached lists are joined and ordered newest
                        // first, so the picker shows recent lists at the top.
                        var serviceList = App.PurchaseService.GetListByUserId(true);
                        var accountList = AccountPurchareCache.CacheGetPurchases(App.AccountService);
                        var concat = serviceList.Concat(accountList).OrderByDescending(o => o.DateCreated);
                        // ToDictionary throws an ArgumentException if the same Id appears in both
                        // sources, because keys must be unique.
                        var dict = concat.ToDictionary(k => k.Id, v => v.Title);
                        await PurchaseListUi.Show(_viewModel, _currentPage, dict,
                            id =>
                            {
                                // Concat is a deferred query, so this lookup enumerates and sorts
                                // the joined lists again inside the callback.
                                var source = concat.FirstOrDefault(f => f.Id.Equals(id));
                                // The copy is added to the cache with Id set to Guid.Empty, and
                                // the id it is stored under is taken from the return value; a
                                // title "Weekly" becomes "Weekly Copy".
                                var newId = AccountPurchareCache.CacheAddPurchase(App.AccountService, new PurchaseDetailModel()
                                {
                                    DateCreated = DateTime.Now,
                                    DateModified = DateTime.Now,
                                    Favorite = false,
                                    IconUrl = source.IconUrl,
                                    Id = Guid.Empty,
                                    Title = string.Format("{0} Copy", source.Title),
                                    OrgUnitId = source.OrgUnitId,
                                    PurchaseCount = 0
                                });
                                IEnumerable<ArticleUserDetailModel> articleList = new List<ArticleUserDetailModel>();
                                // Articles are read from the cache when the source list lives
                                // there, and otherwise from the purchase service.
                                if (AccountPurchareCache.IsCachePurchase(App.AccountService, id))
                                {
                                    articleList = AccountPurchareCache.CacheGetArticleListByPurchareId(App.AccountService, id);
                                }
                                else
                                {
                                    articleList = App.PurchaseService.GetAllByPurchaseList(id);
                                }
                                // Each article keeps its own Id, count, discount and title, but
                                // PurchaseListId is set to newId so the copies belong to the new
                                // list.
                                AccountPurchareCache.CacheAddArticles(App.AccountService,
                                    articleList.Select(
                                        s =>
                                            new ArticleUserDetailModel()
                                            {
                                                Id = s.Id,
                                                Count = s.Count,
                                                Discount = s.Discount,
                                                Number = s.Number,
                                                ProductId = s.ProductId,
                                                PurchaseListId = newId,
                                                PriceDiscounted = s.PriceDiscounted,
                                                Title = s.Title
                                            }));
                                // The new-purchase page opens on the copy, and the busy flag
                                // raised before the picker is cleared.
                                _navigation.PushAsync(PlatfromPageFactory.GetNewPurchasePage(newId));
                                _viewModel.IsBusy = false;
                            });
                        break;
                    case 2:
                        await _navigation.PushAsync(PlatfromPageFactory.GetPurchasesUnionPage());
                        break;
                    case 3:
                        _viewModel.IsBusy = true;
                        // Both id arguments are Guid.Empty here, and the callback opens the edit
                        // page for whatever id the picker returns.
                        await PurchaseListUi.Show(_viewModel, _currentPage, Guid.Empty, Guid.Empty, id =>
                        {
                            _navigation.PushAsync(PlatfromPageFactory.GetNewPurchasePage(id));
                            _viewModel.IsBusy = false;
                        });
                        break;
                }

            });
        }
    }
}
