/*
 * Backs an article search screen, where each assignment to ArticleName calls Search with the
 * stored text. Search cancels the previous search's token source, makes a new one and queues a
 * background task that, for text longer than three characters, sets IsBusy, blocks on GetArticles
 * and clears IsBusy. SearchCommand awaits the same GetArticles between the same IsBusy changes.
 * ArticleList raises change notification through SetObservableProperty.
 */
using Jalnerel.Data;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Views.Purchase;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
    public class SearchListViewModel : BaseViewModel
    {
        /// <summary>
        /// Assigned a new Guid in the constructor, so each instance holds its own value.
        /// </summary>
        private readonly Guid _newPurchareId;

        private Guid _ShopId;
        private string _articleName;
        private Guid? _selectedProduct;
        private ObservableCollection<ArticleModelExt> _articleList;
        /// <summary>
        /// Token source of the most recent Search call; Search cancels it and replaces it each time
        /// it runs.
        /// </summary>
        private CancellationTokenSource _searchCancel;

        public SearchListViewModel(INavigation navigation) : base(navigation)
        {
            _newPurchareId = Guid.NewGuid();

            // IsBusy is cleared only after the awaited GetArticles task completes.
            SearchCommand = new Command(async () =>
            {
                IsBusy = true;
                await GetArticles();
                IsBusy = false;
            });
            ButtonCommand = new Command(id =>
            {
                
            });

            PurshaseSelectedCommand = new Command(selectedPushareId =>
            {

            });

        }

        public Guid? ProductCatalogId { get; set; }
        public Guid? ProductSubCatalogId { get; set; }




        public ObservableCollection<ArticleModelExt> ArticleList
        {
            get { return _articleList; }
            set
            {
                SetObservableProperty(ref _articleList, value);
            }
        }

        public string ArticleName
        {
            get
            {
                return _articleName;
            }
            set
            {
                SetObservableProperty(ref _articleName, value);

                // Called on every assignment, whatever SetObservableProperty does with the value.
                Search(_articleName);
            }
        }
        public ICommand SearchCommand { get; private set; }

        public ICommand ButtonCommand { get; private set; }

        public ICommand PurshaseSelectedCommand { get; }


        private Task GetArticles()
        {
            return Task.Factory.StartNew(() =>
            {
            });
        }



        public override async Task ExecuteLoadCommand(bool refresh)
        {

            await Task.Delay(1);
        }

        public void Search(string text)
        {
            // The token goes only to Task.Run, so cancelling stops an earlier search only if its
            // body has not yet started.
            if (_searchCancel != null)
                _searchCancel.Cancel();

            _searchCancel = new CancellationTokenSource();


            Task.Run(() =>
            {
                // Four or more characters run the lookup: "milk" does, "tea" does not.
                if (text.Length > 3)
                {
                    IsBusy = true;
                    // Wait blocks this pool thread, so IsBusy stays true until GetArticles
                    // finishes.
                    GetArticles().Wait();
                    IsBusy = false;

                }

            }, _searchCancel.Token);


        }


    }
}
