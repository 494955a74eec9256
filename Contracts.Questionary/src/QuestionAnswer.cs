/*
 * One contact's answer to a question within an inquiry, with a numeric TypeCode and several
 * nullable value slots: text, date, hours and minutes, scale and a chosen option.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Questionary
{
    public class QuestionAnswer : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }

        /// <summary>
        /// Not nullable here, unlike the Guid? contact fields on the input parameters.
        /// </summary>
        public Guid ContactId { get; set; }

        public Guid InquiryId { get; set; }

        public int TypeCode { get; set; }

        public bool CustomChoice { get; set; }

        public string Text { get; set; }

        public DateTime? Date { get; set; }

        public int? Hours { get; set; }

        public int? Minutes { get; set; }

        public decimal? Scale { get; set; }

        /// <summary>
        /// The Guid of the chosen option is paired with its name, just as the question and
        /// questionary Guids are paired with theirs below.
        /// </summary>
        public Guid? QuestionChoiceId { get; set; }

        public string QuestionChoiceName { get; set; }

        public Guid QuestionId { get; set; }

        public string QuestionName { get; set; }

        public Guid QuestionaryId { get; set; }

        public string QuestionaryName { get; set; }
    }
}
