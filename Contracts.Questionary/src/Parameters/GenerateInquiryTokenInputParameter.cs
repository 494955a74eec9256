/*
 * Input built on SessionInputParameter with a nullable contact Guid and a nullable Id; null leaves
 * either unset.
 */
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Questionary.Parameters
{
    public class GenerateInquiryTokenInputParameter : SessionInputParameter
    {
        public Guid? ContactId { get; set; }

        public Guid? Id { get; set; }
    }
}
