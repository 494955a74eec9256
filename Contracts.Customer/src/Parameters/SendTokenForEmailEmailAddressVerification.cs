/*
 * Extends SessionInputParameter with a required record Id for email verification.
 */
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Customer.Parameters
{
    public class SendTokenForEmailEmailAddressVerification : SessionInputParameter
    {
        public Guid Id { get; set; }
    }
}
