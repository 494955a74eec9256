/*
 * Holds one of the user's coupons. MyCouponsHistoryViewModel copies service records into it field
 * by field, and SelectedMyCoupons reads it to show the name, the period label and the barcode.
 * StartAndEndDate turns the two nullable dates into a short label.
 */
using System;
namespace Jalnerel.Models
{
    public class MyCouponModel
    {
        public MyCouponModel()
        {
        }

        public DateTime? ActualEnd { get; set; }

        public DateTime? ActualStart { get; set; }

        /// <summary>
        /// SelectedMyCoupons uses this to choose the barcode format: 2, 3 and 4 give EAN-13, Code
        /// 128 and QR, and any other value falls back to Code 128.
        /// </summary>
        public int BarcodeVisualizationTypeCode { get; set; }

        public Guid? CardId { get; set; }

        public Guid? ContactId { get; set; }

        public string Description { get; set; }

        public Guid Id { get; set; }

        public bool IsActive { get; set; }

        public bool IsPurchased { get; set; }

        public string LogoUrl { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The text that SelectedMyCoupons encodes into the barcode image.
        /// </summary>
        public string Number { get; set; }

        public Guid? PartnerId { get; set; }

        public string PartnerName { get; set; }

        public int StatusType { get; set; }

        public string StartAndEndDate
        {
            get
            {
                // Day and month only, e.g. 5 March to 20 April gives "05.03 - 20.04"; the year is
                // dropped and a missing date is left blank.
                return $"{ActualStart?.ToString("dd.MM")} - {ActualEnd?.ToString("dd.MM")}";
            }
        }
    }
}
