/*
 * Input for an SMS request with a session, a record id and a phone number, typed as
 * IBusinessEntity over Guid.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer.Parameters
{
    public class RequestSmsInputParameter : IBusinessEntity<Guid>
    {
        public Guid SessionId { get; set; }
        public Guid Id { get; set; }
        public string MobilePhone { get; set; }
    }
}
