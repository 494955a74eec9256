/*
 * Input for setting a default card, in which the record, session and card ids are all nullable.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer.Parameters
{
    public class BindDefaultCardInputParameter
    {
        public Guid? Id { get; set; }
        public Guid? SessionId { get; set; }
        public Guid? CardId { get; set; }
    }
}
