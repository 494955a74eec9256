/*
 * Same shape as the email address variant: a session plus a required record Id.
 */
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Customer.Parameters
{
    public class SendTokenForEmailVerificationInputParameter : SessionInputParameter
    {
        public Guid Id { get; set; }
    }
}
