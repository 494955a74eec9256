/*
 * Declares the feedback data model, a plain set of settable properties with no logic, and a
 * feedback service that only passes the session monitor to its base.
 */
using System;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using Jalnerel.Data.Models;
using Jalnerel.Data.Utilities;
using Jalnerel.Helpers.Logger;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Interface;

namespace Jalnerel.Mobile.SharedServices.Feedback
{
    public class FeedbackModel
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// DateString is set on its own; nothing here derives it from Date.
        /// </summary>
        public string DateString { get; set; }
        public int Status { get; set; }
        public string Address { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Status and FeddbackType are plain ints with no range enforced here.
        /// </summary>
        public int FeddbackType { get; set; }
        public string ChequeScanImagePath { get; set; }
		public string AttachmentPath { get; set; }

    }

    public class FeedbackService : BaseService, IFeedbackService
    {
        public FeedbackService(ISessionStateMonitor sessionState) : base(sessionState) { }
    }
}
