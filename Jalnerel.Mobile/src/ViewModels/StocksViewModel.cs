/*
 * View model for a news and promotions screen that holds a news list, a catalog list, a banner
 * image path and a partner website URL, plus commands that open the website, a news detail page,
 * an article group page, or the login or card page. ExecuteLoadCommand starts a background task
 * that reads partner data and the news list, keeps only items with an image, sorts them newest
 * first and wraps each in a NewsModelEx with its position and a tap command. IsBusy keeps loads
 * from overlapping, and the finally block always clears the flags. LandingCommand is created in
 * the constructor; the other three commands are built on first read and cached.
 */
using static Jalnerel.Mobile.App;
using Jalnerel.Mobile.ArticleGroup;
using Jalnerel.Mobile.Res;
using Jalnerel.Mobile.SharedServices.ArticleGroup;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.MobileXF.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.ViewModels
{
    public class StocksViewModel : BaseViewModel
    {
        #region fields

        private int _indexNew;
        private string _fackeUrl;
        private ImageSource _uri;
        private Command _tapCommandCoupon;
        private Command _tapCatalogCommand;
        private Command _cardTappedCommand;
        private ObservableCollection<NewsModelEx> _newsList = new ObservableCollection<NewsModelEx>();
        private ObservableCollection<ProductCatalogModel> _catalogList = new ObservableCollection<ProductCatalogModel>();

        #endregion fields

        public StocksViewModel(INavigation navigation) : base(navigation)
        {
            NewsList = Enumerable.Empty<NewsModelEx>().ToObservableCollection();
            CatalogList = Enumerable.Empty<ProductCatalogModel>().ToObservableCollection();
            // Banner shown until partner data supplies a BannerUrl.
            FackeUrl = "loading.png";
            
            // Does nothing while WebSiteUrl is empty, as it stays until a load finds a partner
            // website; otherwise the URL goes to the platform's IShowUrl implementation.
            LandingCommand = new Command(() =>
            {
                if (!string.IsNullOrEmpty(WebSiteUrl))
                {
                    DependencyService.Get<Jalnerel.Mobile.IShowUrl>().OpenUrl(WebSiteUrl);
                }
            });
            
        }
        #region properties

        public string WebSiteUrl { get; set; } = string.Empty;

        public int IndexNew
        {
            get { return _indexNew; }
            set { SetObservableProperty(ref _indexNew, value); }
        }

        public string FackeUrl
        {
            get { return _fackeUrl; }
            set { SetObservableProperty(ref _fackeUrl, value); }
        }

        public ImageSource Uri
        {
            get { return _uri; }
            set { SetObservableProperty(ref _uri, value); }
        }

        public ObservableCollection<NewsModelEx> NewsList
        {
            get { return _newsList; }
            set { SetObservableProperty(ref _newsList, value); }
        }

        public ObservableCollection<ProductCatalogModel> CatalogList
        {
            get { return _catalogList; }
            set
            {
                SetObservableProperty(ref _catalogList, value);
            }
        }

        #endregion

        #region commands

        public ICommand CardTappedCommand
        {
            get
            {
                return _cardTappedCommand ?? (_cardTappedCommand = new Command(async e =>
                {
                    // A user who must sign in gets the login page pushed modally inside an
                    // ImageBaseNavigationPage; everyone else goes to the card page.
                    if (AccountService.NeedToSignIn)
                    {
                        await Navigation.PushModalAsync(new Jalnerel.Mobile.Pages.Base.ImageBaseNavigationPage(Navigation, Jalnerel.Mobile.Pages.PlatfromPageFactory.GetLoginPage(false)));
                    }
                    else
                    {
                        await Navigation.PushAsync(Jalnerel.Mobile.Pages.PlatfromPageFactory.GetChangeCardPage(false, false, AppResources.TextMyCard));
                    }


                }));
            }
        }

        public ICommand TapCommandCoupon
        {
            get
            {
                return _tapCommandCoupon ?? (_tapCommandCoupon = new Command(async e =>
                {
                    if (e == null
                    )
                        return;
                    // The parameter must be a boxed int that is a valid index into NewsList; any
                    // other type fails the cast.
                    int index = (int)e;
                    await Navigation.PushAsync(Jalnerel.Mobile.Pages.PlatfromPageFactory.GetStockDetalPage(NewsList[index]));
                }));
            }
        }

        public ICommand LandingCommand { get; set; }

        public ICommand TapCatalogCommand
        {
            get
            {
                return _tapCatalogCommand ?? (_tapCatalogCommand = new Command(async e =>
                {
                    if (e == null)
                        return;
                    var product = ((ProductCatalogModel)e);
                    // ArticleType is a 1-based position in CatalogList: ArticleType 3 gives index
                    // 2, the third entry, which is what is opened; values outside the list are
                    // ignored.
                    int index = product.ArticleType - 1;
                    if (index >= 0 && index < CatalogList.Count)
                    {
                        await Navigation.PushAsync(PlatfromPageFactory.GetArticleGroupsPage(CatalogList[index]));
                    }
                }));
            }
        }
        #endregion

        #region methods

        public override async Task ExecuteLoadCommand(bool refresh)
        {

            // A load already in progress makes later calls return, so refresh and first load do
            // not run twice at once.
            if (IsBusy)
                return;

            IsBusy = true;
            bool newsIsBuzy = true;

            IsLoading = IsRefreshing = IsBusy = newsIsBuzy;
            // The task is started but not awaited, so this method returns straight away and the
            // flags stay set until the finally block runs.
            Task.Factory.StartNew(() =>
            {
                try
                {
                // With no current contact the partner id is null, and that null is passed on to
                // GetList.
                var contactPartnerId = AccountService.CurrentContact?.PartnerId;
                var partnerData = AccountService.GetPartnerData();
                if (partnerData != null)
                {
                    // Only non-null values overwrite, so the loading.png banner and the empty
                    // website remain when partner data lacks them.
                    if (partnerData.BannerUrl != null)
                        FackeUrl = partnerData.BannerUrl;
                    if (partnerData.WebSite != null)
                        WebSiteUrl = partnerData.WebSite;
                }
                // Items without an ImageURL are dropped; the rest are ordered by ActualStart,
                // newest first.
                var news = App.NewsService.GetList(contactPartnerId, true).Where(p => !String.IsNullOrEmpty(p.ImageURL)).OrderByDescending(p => p.ActualStart).ToObservableCollection();
                if (news != null && news.Count() > 0)
                {
                    // i rises once per projected item as the result is enumerated, so three items
                    // get Index 0, 1 and 2, matching their positions in NewsList.
                    int i = 0;
                    // NewsList is replaced only when at least one item remains, so an empty result
                    // keeps the previous list.
                    NewsList = news.Select(p => new NewsModelEx(p)
                    {
                        Index = i++,
                        Tap = new Command(async e =>
                        {
                            if (e == null
                            )
                                return;
                            int index = (int)e;

                            await Navigation.PushAsync(Jalnerel.Mobile.Pages.PlatfromPageFactory.GetStockDetalPage(NewsList[index]));
                        })
                    }).ToObservableCollection();


                }

                }
                catch (Exception ex)
                {
                    // Errors go to debug output and are not rethrown, so a failed load leaves
                    // earlier lists and banner in place.
                    System.Diagnostics.Debug.WriteLine(ex);
                }
                finally
                {
                newsIsBuzy = false;
                // Clears the loading flags once loading has finished, whether or not it
                // succeeded.
                IsLoading = IsRefreshing = IsBusy = newsIsBuzy;
                }
            });
        }
        #endregion
    }

    /// <summary>
    /// Wraps a NewModel, copying six of its properties, and adds an Index and a Tap command for
    /// binding; the object initializer in the load runs after this constructor, so its Tap replaces
    /// the one set here.
    /// </summary>
    public class NewsModelEx : NewModel
    {
        public ICommand Tap { get; set; }
        public int Index { get; set; }

        public NewsModelEx(NewModel news)
        {
            ActualEnd = news.ActualEnd;
            ActualStart = news.ActualStart;
            Description = news.Description;
            Id = news.Id;
            ImageURL = news.ImageURL;
            Title = news.Title;
            // Gives Tap a command that does nothing, so it is non-null right after construction.
            Tap = new Command(e =>
            {
                return;
            });
        }
    }
}
