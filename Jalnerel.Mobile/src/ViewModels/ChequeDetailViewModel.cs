/*
 * View model for showing one cheque: the caller sets Item, then ExecuteLoadCommand uses its Score
 * and Id to fill IsNotRated and the list of cheque items. CreatePursharesCommand, built in the
 * constructor, opens a new purchase page with the current item list, Title and Item.ShopId, so
 * Item must be set before it runs. Clear empties the item list before the base clearing.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    /// <summary>
    ///     Модель отображения чека
    /// </summary>
    public class ChequeDetailViewModel : BaseViewModel
    {
        #region Constructors

        /// <summary>
        ///     Создаёт модель отображения чека
        /// </summary>
        public ChequeDetailViewModel(INavigation navigation) : base(navigation)
        {
            {
                _chequeItemList = new ObservableCollection<ChequeItemModel>();
                // The lambda reads ChequeItemList and Item when it executes, not when it is built,
                // so it passes whichever list the latest load assigned; a null Item throws here.
                CreatePursharesCommand = new Command(() => 
                    Navigation.PushAsync(PlatfromPageFactory.GetNewPurchasePage(ChequeItemList, Title, Item.ShopId)));
            }
        }

        #endregion Constructors

        #region Properties

        private ExChequeModel _item;

        /// <summary>
        ///     Свойство привязки к элементу данных отображения чека
        /// </summary>
        public ExChequeModel Item
        {
            get { return _item; }
            set
            {
                SetObservableProperty(ref _item, value);
            }
        }

        private bool _isNotRated;

        /// <summary>
        /// Свойство для обозначения отсутствия рейтинга
        /// </summary>
        public bool IsNotRated
        {
            get { return _isNotRated; }
            set
            {
                SetObservableProperty(ref _isNotRated, value);
            }
        }

        private ObservableCollection<ChequeItemModel> _chequeItemList;

        /// <summary>
        ///     Привязка к списку ChequeItemModel
        /// </summary>
        public ObservableCollection<ChequeItemModel> ChequeItemList
        {
            get { return _chequeItemList; }
            set
            {
                SetObservableProperty(ref _chequeItemList, value);
            }
        }

        private ICommand _createPursharesCommand;
        public ICommand CreatePursharesCommand
        {
            get { return _createPursharesCommand; }
            set
            {
                SetObservableProperty(ref _createPursharesCommand, value);
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        ///     Работа с данными и их привязки
        /// </summary>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // Runs before the background task so IsNotRated is set before the await; a Score of 0
            // counts as not rated, and _item must not be null.
            IsNotRated = _item.Score == 0;
            await
                Task.Factory.StartNew(() =>
                {
                    IsNotRated = _item.Score == 0;
                    // Runs inside Task.Factory.StartNew and assigns a new collection, replacing
                    // the one made in the constructor. Items with an empty ProductId are dropped:
                    // 5 items with 1 empty ProductId leave 4.
                    ChequeItemList = App.ChequeService.GetChequeItemListByChequeId(_item.Id)
                            .Where(p => p.ProductId != Guid.Empty)
                            .ToObservableCollection();
                });
        }

        public override void Clear()
        {
            // Empties the current collection in place, so the command would pass an empty list
            // until the next load.
            ChequeItemList.Clear();

            base.Clear();
        }

        #endregion Methods
    }
}
