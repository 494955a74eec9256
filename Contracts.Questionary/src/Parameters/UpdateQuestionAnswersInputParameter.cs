/*
 * Input built on SessionInputParameter that names a contact, an inquiry and a question by nullable
 * Guids.
 */
using Contracts.Shared.Parameters;
using System;
using System.Collections.Generic;

namespace Contracts.Questionary.Parameters
{
    public class UpdateQuestionAnswersInputParameter : SessionInputParameter
    {
        public Guid? ContactId { get; set; }

        public Guid? InquiryId { get; set; }

        public Guid? QuestionId { get; set; }

        /// <summary>
        /// Because this is a list, several answers are sent in one input, and nothing here stops it
        /// being null or empty.
        /// </summary>
        public List<QuestionAnswer> Answers { get; set; }
    }
}
