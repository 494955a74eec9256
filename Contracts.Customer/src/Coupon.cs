/*
 * Data contract for a coupon: descriptive text, a number and a logo, optional links to a card, a
 * partner and a contact, an optional validity window, and flags for active and purchased state.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class Coupon : IBusinessEntity<Guid>
    {
        public string Name { get; set; }
        public string PartnerName { get; set; }
        public string Description { get; set; }
        public string Number { get; set; }
        public int StatusType { get; set; }
        public Guid? CardId { get; set; }
        public bool IsActive { get; set; }
        public Guid? PartnerId { get; set; }
        public string LogoUrl { get; set; }
        public Guid? ContactId { get; set; }
        public DateTime? ActualStart { get; set; }
        public DateTime? ActualEnd { get; set; }
        public bool IsPurchased { get; set; }
        public int BarcodeVisualizationTypeCode { get; set; }
        public Guid Id { get; set; }
    }
}
