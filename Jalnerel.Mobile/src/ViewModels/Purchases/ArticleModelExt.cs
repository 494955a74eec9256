using System.Windows.Input;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
    /// <summary>
    /// A found product as a list row: display strings plus the command its add button runs.
    /// </summary>
    public class ArticleModelExt : ArticleModel
    {
        public ArticleModelExt(ICommand buttonCommand)
        {
            ButtonCommand = buttonCommand;
        }

        public ICommand ButtonCommand { get; }

        public string DiscountString { get; set; }

        public string SumString { get; set; }

        public bool IsDiscount { get; set; }
    }
}
