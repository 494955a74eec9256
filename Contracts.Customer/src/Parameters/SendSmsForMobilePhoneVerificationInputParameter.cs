/*
 * Extends SessionInputParameter with a required record Id for phone verification by SMS.
 */
using System;
using Contracts.Shared.Interfaces;
using Contracts.Shared.Parameters;

namespace Contracts.Customer.Parameters
{
    public class SendSmsForMobilePhoneVerificationInputParameter : SessionInputParameter
    {
        public Guid Id { get; set; }
    }
}
