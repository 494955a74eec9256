/*
 * Holds the state for a two-segment favorites screen: the segment labels and selected index, plus
 * a recipe list and a news list, each paired with an emptiness flag. The list setters work out the
 * flag before storing the list and raising its notification. Loading finishes without filling
 * either list, so both stay null until assigned from outside.
 */
using GalaSoft.MvvmLight.Command;
using Jalnerel.Mobile.Api;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.Customer;
using Jalnerel.Mobile.SharedServices.FavoriteCategory;
using Jalnerel.Mobile.SharedServices.LoyaltyCard;
using Jalnerel.Mobile.SharedServices.QrFavorite;
using Jalnerel.Mobile.SharedServices.Recipes;
using Jalnerel.Mobile.SharedServices.Session;
using Jalnerel.Mobile.SharedServices.Version;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Views;
using CommonServiceLocator;
using System.Threading.Tasks;
using Xamarin.Forms;
using Jalnerel.MobileXF.Helpers;
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Api.Json;
using System;
using Newtonsoft.Json;
using Jalnerel.Mobile.SharedServices.News;

namespace Jalnerel.Mobile.ViewModels
{
    public class FavoriteViewModel : BaseViewModel
    {
        private bool _recipeListEmpty = false;
        private bool _newListEmpty = false;
        private ObservableCollection<RecipeExt> _recipeList;
        private ObservableCollection<News> _newList;
        private int _segmentItem;
        private string _segmentList;

        /// <summary>
        /// Passes null as the navigation argument to the base constructor.
        /// </summary>
        public FavoriteViewModel()
            : base(null)
        {
            // Both labels go into one string with ';' between them; SegmentItem 0 selects the
            // first, the recipes label.
            SegmentList = AppResources.Receipts + ";" + AppResources.MenuItemPromotions;
            SegmentItem = 0;
        }

        public int SegmentItem
        {
            get { return _segmentItem; }
            set { this.SetObservableProperty(ref _segmentItem, value); }
        }

        public string SegmentList
        {
            get { return _segmentList; }
            set { this.SetObservableProperty(ref _segmentList, value); }
        }

        public bool RecipeListEmpty
        {
            get { return _recipeListEmpty; }
            set { this.SetObservableProperty(ref _recipeListEmpty, value); }
        }

        public bool NewListEmpty
        {
            get { return _newListEmpty; }
            set { this.SetObservableProperty(ref _newListEmpty, value); }
        }

        public ObservableCollection<RecipeExt> RecipeList
        {
            get { return _recipeList; }
            set
            {
                // The flag is set at assignment only. A null or empty collection gives true, one
                // with three items gives false, and later Add or Clear calls on that same
                // collection leave the flag as it was.
                if(value == null || value.Count == 0)
                {
                    RecipeListEmpty = true;
                }
                else
                {
                    RecipeListEmpty = false;
                }

                this.SetObservableProperty(ref _recipeList, value);
            }
        }

        public ObservableCollection<News> NewList
        {
            get { return _newList; }
            set
            {
                // Same rule as RecipeList: a null or empty news collection sets NewListEmpty to
                // true.
                if (value == null || value.Count == 0)
                {
                    NewListEmpty = true;
                }
                else
                {
                    NewListEmpty = false;
                }

                this.SetObservableProperty(ref _newList, value);
            }
        }

        public async override Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Factory.StartNew(() => { });
        }

        /// <summary>
        /// Empties both collections in place before the base Clear runs. Both lists must already be
        /// assigned, because Clear is called on them directly.
        /// </summary>
        public override void Clear()
        {
            RecipeList.Clear();
            NewList.Clear();
            base.Clear();
        }
    }
}
