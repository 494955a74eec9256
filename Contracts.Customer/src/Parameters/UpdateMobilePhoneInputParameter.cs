/*
 * Extends SessionInputParameter with a required record Id and the new mobile phone number to set.
 */
using Contracts.Shared.Interfaces;
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Customer.Parameters
{
    public class UpdateMobilePhoneInputParameter : SessionInputParameter
    {
        public Guid Id { get; set; }
        public string MobilePhone { get; set; }
    }
}
