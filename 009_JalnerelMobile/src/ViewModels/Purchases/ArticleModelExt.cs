using System.Windows.Input;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
    /// <summary>
    /// A product found by a search, with its display texts and the command that adds it to a list.
    /// </summary>
    public class ArticleModelExt : ArticleModel
    {
        public ArticleModelExt(ICommand command)
        {
            Command = command;
        }

        public ICommand Command { get; }
        public string DiscountString { get; set; }
        public string SumString { get; set; }
        public bool IsDiscount { get; set; }
    }
}
