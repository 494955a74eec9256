/*
 * Backs a detail screen for one ExtendedProductDetailModel. ExecuteLoadCommand copies the item's
 * title into Title, and ButtonCommand sends an action-sheet request through MessagingCenter so the
 * user can choose a list. The sheet's callback turns the chosen button text back into its Guid key
 * and passes it to PurshaseSelectedCommand. Bindable properties go through SetObservableProperty,
 * so bound views see each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
  public class ArticleDetailViewModel : BaseViewModel
  {
    private readonly Guid _newPurchareId;
    private Guid? _selectedProduct;
    private ExtendedProductDetailModel _item;
    private bool _pusharePickerIsVisible;
    private Dictionary<string, Guid> _pushareItemDictionary;

    public ArticleDetailViewModel(INavigation navigation) : base(navigation)
    {
      _newPurchareId = Guid.NewGuid();
      PushareItemDictionary = new Dictionary<string, Guid>();

      ButtonCommand = new Command(id =>
      {
        // Remembers the tapped id; a command parameter that is not a Guid leaves this null.
        _selectedProduct = id as Guid?;

        // Keyed by Id with Title as the value; ToDictionary throws if two entries share an Id.
        var items = new List<PurchaseDetailModel>()
          .ToDictionary(k => k.Id, v => v.Title);
        // Action maps the chosen label back to its key by value, so with two equal titles the
        // first match wins, and an unmatched label such as Cancel yields the default pair whose
        // Key is Guid.Empty.
        MessagingCenter.Send(new DisplayAlertParams
        {
          Title = AppResources.TextChooseList,
          Cancel = AppResources.TextCancel,
          Destruction = null,
          Buttons = items.Values.ToArray(),
          Action = async res => { IsBusy = true; PurshaseSelectedCommand.Execute(items.FirstOrDefault(p => p.Value == res).Key); IsBusy = false; }
        }, "DISPLAY_SHEET");
      });
      PurshaseSelectedCommand = new Command(async selectedPushareId =>
      {
        await Task.Delay(1);
      });
    }

    /// <summary>
    /// Static, so one instance is shared by every ArticleDetailViewModel.
    /// </summary>
    public static TaskCompletionSource<Guid> TaskAwait { get; set; }

    public ExtendedProductDetailModel Item
    {
      get { return _item; }
      set { SetObservableProperty(ref _item , value); }
    }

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

    public ICommand ButtonCommand { get; private set; }

    /// <summary>
    /// Item must be assigned before loading; with Item null, the read of Item.Title throws.
    /// </summary>
    public override async Task ExecuteLoadCommand(bool refresh)
    {
      try
      {
        Title = Item.Title;
      }
      finally
      {
        
      }
    }


    public ICommand PurshaseSelectedCommand { get; }
  }
}
