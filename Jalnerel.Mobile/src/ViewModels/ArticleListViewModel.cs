/*
 * Backs a list screen of products wrapped as ExtendedProductDetailModel. One constructor receives
 * the products, wraps each one and titles the page with the first item's GroupName. The other
 * constructor leaves ArticleList unset and creates ButtonCommand and PurshaseSelectedCommand.
 * ExecuteLoadCommand fetches nothing and only clears IsRefreshing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
  public class ArticleListViewModel : BaseViewModel
  {
    private readonly Guid _newPurchareId;
    private Guid? _selectedProduct;
    private bool _pusharePickerIsVisible;
    private Dictionary<string, Guid> _pushareItemDictionary;
    private ObservableCollection<ExtendedProductDetailModel> _articleList;

    public ArticleListViewModel(INavigation navigation, IEnumerable<Product> list) : base(navigation)
    {
      _newPurchareId = Guid.NewGuid();
      PushareItemDictionary = new Dictionary<string, Guid>();
      // Keeps the input order; the source sequence is read here into the collection.
      ArticleList = list.Select(p => new ExtendedProductDetailModel(p)).ToObservableCollection();
      // Empty input leaves Title null through FirstOrDefault and ?.
      Title = ArticleList.FirstOrDefault()?.GroupName;
    }

    /// <summary>
    /// This overload never assigns ArticleList, so bindings to it see null until it is set.
    /// </summary>
    public ArticleListViewModel(INavigation navigation) : base(navigation)
    {
      _newPurchareId = Guid.NewGuid();
      PushareItemDictionary = new Dictionary<string, Guid>();

      ButtonCommand = new Command(id => { });
      PurshaseSelectedCommand = new Command(async selectedPushareId =>
      {
      });
    }

    /// <summary>
    /// Static, so one instance is shared by every ArticleListViewModel.
    /// </summary>
    public static TaskCompletionSource<Guid> TaskAwait { get; set; }

    public ICommand ButtonCommand { get; private set; }

    public ICommand PurshaseSelectedCommand { get; }

    public bool PusharePickerIsVisible
    {
      get { return _pusharePickerIsVisible; }
      set { SetObservableProperty(ref _pusharePickerIsVisible, value); }
    }

    public Dictionary<string, Guid> PushareItemDictionary
    {
      get { return _pushareItemDictionary; }
      set { SetObservableProperty(ref _pushareItemDictionary, value); }
    }

    public ObservableCollection<ExtendedProductDetailModel> ArticleList
    {
      get { return _articleList; }
      set { SetObservableProperty(ref _articleList, value); }
    }

    /// <summary>
    /// Nothing is loaded; clearing IsRefreshing ends any refresh state a view has set.
    /// </summary>
    public override async Task ExecuteLoadCommand(bool refresh)
    {
      try
      {
        IsRefreshing = false;
      }
      finally
      {
      }
    }
  }
}
