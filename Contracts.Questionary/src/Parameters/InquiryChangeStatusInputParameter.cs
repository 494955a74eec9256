/*
 * Carries only a nullable contact Guid and Id, with no field for the target status.
 */
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Questionary.Parameters
{
    public class InquiryChangeStatusInputParameter : SessionInputParameter
    {
        public Guid? ContactId { get; set; }

        public Guid? Id { get; set; }
    }
}
