/*
 * Adds a Rating to ChequeModel that, when set to a value different from Score, sends it through
 * App.ChequeService.RateCheque and updates Score; the copying constructor wraps an existing
 * ChequeModel.
 */
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.SharedServices.Cheque;

namespace Jalnerel.Mobile.ViewModels.Purchases
{
    public class ExChequeModel : ChequeModel
    {
        int _rating;

        public ExChequeModel()
        {
        }

        public ExChequeModel(ChequeModel cheque)
        {
            Id = cheque.Id;
            Title = cheque.Title;
            Date = cheque.Date;
            DateString = cheque.DateString;
            Sum = cheque.Sum;
            SumString = cheque.SumString;
            AddressString = cheque.AddressString;
            ShopId = cheque.ShopId;
            Number = cheque.Number;
            PositionsCount = cheque.PositionsCount;
            DiscountSum = cheque.DiscountSum;
            DiscountSumString = cheque.DiscountSumString;
            Discount = cheque.Discount;
            DiscountString = cheque.DiscountString;
            SumWithDiscount = cheque.SumWithDiscount;
            SumWithDiscountString = cheque.SumWithDiscountString;
            Score = cheque.Score;

            // Score was just copied, so value equals Score and the setter only stores _rating
            // without sending a rating.
            Rating = cheque.Score;
        }

        public new int Rating
        {
            get { return _rating; }
            set
            {
                if (value != Score)
                {
                    App.ChequeService.RateCheque(Id, value, ShopId);
                    // Score is updated after the call, so setting the same value again does not
                    // rate twice.
                    Score = value;
                }
                _rating = value;
            }
        }

    }
}
