/*
 * Extends the shared Identity contract with a single inquiry Guid.
 */
using System;
using Contracts.Shared;

namespace Contracts.Questionary
{
    public class InquiryIdentity : Identity
    {
        public Guid InquiryId { get; set; }
    }
}
