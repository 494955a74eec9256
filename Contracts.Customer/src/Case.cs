/*
 * Data contract for a customer case, tied to one contact by ContactId and optionally to an org
 * unit and a cheque, with a title, a description, coded status fields and contact-time
 * preferences, typed as IBusinessEntity over Guid.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class Case : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateStatusChanged { get; set; }
        public Guid? OrgUnitId { get; set; }
        public Guid? ChequeId { get; set; }
        public Guid ContactId { get; set; }
        public string OrgUnitAddress { get; set; }
        public string OrgUnitName { get; set; }
        public string OrgUnitRegion { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Status, type and the communication fields are nullable integer codes, so each one may be
        /// absent.
        /// </summary>
        public int? Status { get; set; }
        public int? Type { get; set; }
        public int? CommunicationMethod { get; set; }
        public int? CommunicationPeriod { get; set; }
        public int? TimeCommunicateFrom { get; set; }
        public int? TimeCommunicateTill { get; set; }
        public bool IsResponseRequired { get; set; }
    }
}
