/*
 * Backs a catalog screen that shows the catalog's product groups two per row. The constructor
 * takes its title from the catalog and wires SearchCommand to open ArticleSearchListPage for the
 * catalog id. Distribution pairs groups into ArticleGroupListModel rows whose tap command runs
 * PushArticleListPage. That method filters _productDetailModelCol by the tapped group's
 * GroupExternalId, stamps each product with the catalog period and an image fallback, and pushes
 * the list page. ExecuteLoadCommand uses IsBusy as a guard so that overlapping loads return at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.Pages.Purchases;
using Jalnerel.Mobile.SharedServices.ArticleGroup;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.ViewModels.Products.Models;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Pages;
using System.Net.Http;
using Jalnerel.Mobile.SharedServices.Offer;

namespace Jalnerel.Mobile.ViewModels
{
  public class ArticleGroupsViewModel : BaseViewModel
  {
    private readonly ProductCatalogModel _item;
    private ObservableCollection<ArticleGroupListModel> _articleGroupListModelList;
    private ObservableCollection<Product> _productDetailModelCol;


    public ArticleGroupsViewModel(INavigation navigation, ProductCatalogModel item) : base(navigation)
    {
      _item = item;
      Title = item.Title;
      SearchCommand = new Command(async () =>
      {
        await navigation.PushAsync(new ArticleSearchListPage(_item.Id){Title = "Поиск" });
      });
    }

    public ObservableCollection<ArticleGroupListModel> ArticleGroupListModelList
    {
      get { return _articleGroupListModelList; }
      set
      {
        _articleGroupListModelList = value;
        OnPropertyChanged(nameof(ArticleGroupListModelList));
      }
    }

    public ICommand SearchCommand { get; }

    public override async Task ExecuteLoadCommand(bool refresh)
    {
      try
      {
        // A load already in progress only ends the refresh indicator and returns without starting
        // another.
        if (IsBusy)
        {
          IsRefreshing = false;
          return;
        }
        IsBusy = true;
        IsLoading = true;
        // The busy, loading and refreshing flags are reset through Device.BeginInvokeOnMainThread,
        // on the UI thread that bound views read them from.
        Device.BeginInvokeOnMainThread(() =>
        {
          IsBusy = IsLoading = false;
          IsRefreshing = false;
        });
      }
      finally
      {
       
      }
    }

    /// <summary>
    /// Empties both collections in place rather than replacing them; the ?. calls skip collections
    /// that were never created.
    /// </summary>
    public override void Clear()
    {
      IsInitialized = false;
      _productDetailModelCol?.Clear();
      ArticleGroupListModelList?.Clear();
    }

    /// <summary>
    /// Pairs groups in input order, so items 1 and 2 fill one row and 3 and 4 the next. Five groups
    /// give three rows, the last holding only Item1. Empty input returns an empty collection. Each
    /// row gets its own Command bound to PushArticleListPage.
    /// </summary>
    private ObservableCollection<ArticleGroupListModel> Distribution(IEnumerable<ProductGroup> a)
    {
      var resultCol = new ObservableCollection<ArticleGroupListModel>();
      var source = new ArticleGroupListModel(new Command(PushArticleListPage));

      using (var enumerator = a.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          if (source.Item1 == null)
            source.AddItem1(enumerator.Current);
          else if (source.Item2 == null)
          {
            source.AddItem2(enumerator.Current);
            resultCol.Add(source);
            source = new ArticleGroupListModel(new Command(PushArticleListPage));
          }
        }
      }
      if (source.Item1 != null)
        resultCol.Add(source);
      return resultCol;
    }

    private void PushArticleListPage(object o)
    {
      // o must be the tapped ProductGroup and _productDetailModelCol must be set; otherwise the
      // filter throws when it first runs.
      var productGroup = o as ProductGroup;
      // AsEnumerable does not copy, so the foreach and the page factory each re-run the filter.
      // The edits persist because they land on the same Product objects.
      var products = _productDetailModelCol
        .Where(w => w.GroupExternalId.Equals(productGroup.GroupExternalId))
        .AsEnumerable();
      foreach (var model in products)
      {
        // Day.month format, for example a start of 3 March and an end of 9 March give "03.03 -
        // 09.03".
        model.PeriodString = $"{_item.StartDate:dd.MM} - {_item.EndDate:dd.MM}";
        // An image counts as missing when downloading it fails or returns zero bytes, and the
        // group icon URL is used instead.
        model.ImgUrl = IsUrlEmply(model.ImgUrl) ? model.GroupIconUrl : model.ImgUrl;
      }
      Navigation.PushAsync(PlatfromPageFactory.GetArticleListPage(products));
    }

    /// <summary>
    /// Downloads the whole resource and blocks on .Result until it arrives. Any exception,
    /// including a null or malformed URL, leaves the default of true.
    /// </summary>
    private bool IsUrlEmply(string url)
    {
      var isEmply = true;
      using (var httpClient = new HttpClient())
      {
        try
        {
          isEmply = httpClient.GetByteArrayAsync(url).Result.Length == 0;
        }
        catch (Exception)
        {
          // ignored
        }
      }
      return isEmply;
    }
  }
}
