/*
 * Base for view models that show a single item of type T. The new() constraint lets the
 * constructor start Item as a fresh instance, so Item is non-null after construction.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Base
{
  public abstract class BaseItemViewModel<T> : BaseViewModel where T : class , new()
  {
    private ICommand _tapCommand;
    private T _item;

    protected BaseItemViewModel(INavigation navigation) : base(navigation)
    {
      Item = new T();
    }

    /// <summary>
    /// Settable with change notification, so subclasses can assign it after construction.
    /// </summary>
    public ICommand TapCommand
    {
      get { return _tapCommand; }
      set { SetObservableProperty(ref _tapCommand, value); }
    }

    public T Item
    {
      get { return _item; }
      set { SetObservableProperty(ref _item, value); }
    }
  }
}
