/*
 * Input built on SessionInputParameter that names a contact, an inquiry and a question, plus the
 * single answer to bind.
 */
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Questionary.Parameters
{
    public class BindQuestionAnswerInputParameter : SessionInputParameter
    {
        public Guid? ContactId { get; set; }

        public Guid? InquiryId { get; set; }

        public Guid? QuestionId { get; set; }

        public QuestionAnswer Answer { get; set; }
    }
}
