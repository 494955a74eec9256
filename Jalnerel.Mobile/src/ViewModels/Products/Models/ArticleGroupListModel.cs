/*
 * Row model that pairs up to two product groups with one shared button command; the second button
 * stays hidden until AddItem2 supplies a second group.
 */
using Jalnerel.Mobile.SharedServices.Models;
using System.Windows.Input;
using Jalnerel.Data.Models;

namespace Jalnerel.Mobile.ViewModels.Products.Models
{
    public class ArticleGroupListModel
    {
        public ArticleGroupListModel(ICommand buttonCommand)
        {
            ButtonCommand = buttonCommand;
            IsVisibleButton2 = false;
        }

        public ProductGroup Item1 { get; set; }
        public ProductGroup Item2 { get; set; }

        public bool IsVisibleButton2 { get; set; }

        public ICommand ButtonCommand { get; set; }

        public void AddItem1(ProductGroup item1)
        {
            Item1 = item1;
        }

        /// <summary>
        /// Only this path shows the second button; setting Item2 directly leaves it hidden.
        /// </summary>
        public void AddItem2(ProductGroup item2)
        {
            Item2 = item2;
            IsVisibleButton2 = true;
        }
    }
}
