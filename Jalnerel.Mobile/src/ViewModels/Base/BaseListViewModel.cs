/*
 * Base for view models that show a list of T. The constructor starts ItemList as an empty
 * ObservableCollection, so views can bind before data arrives.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Base
{
  public abstract class BaseListViewModel<T> : BaseViewModel
  {
    private ICommand _tapCommand;
    private ObservableCollection<T> _itemList;

    protected BaseListViewModel(INavigation navigation) : base(navigation)
    {
      ItemList = new ObservableCollection<T>();
    }
    
    public ICommand TapCommand
    {
      get { return _tapCommand; }
      set { SetObservableProperty(ref _tapCommand, value); }
    }

    /// <summary>
    /// Replacing the collection raises a property change, while adding to it raises the
    /// collection's own change events instead.
    /// </summary>
    public ObservableCollection<T> ItemList
    {
      get { return _itemList; }
      set { SetObservableProperty(ref _itemList, value); }
    }
  }
}
