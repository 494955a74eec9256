/*
 * Plain data contract for one inquiry: its start and end times, numeric status, question counts
 * and owning questionary, keyed by a Guid.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Questionary
{
    public class Inquiry : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public DateTime ActualEnd { get; set; }

        public DateTime ActualStart { get; set; }

        public int Status { get; set; }

        public int TotalQuestions { get; set; }

        /// <summary>
        /// Both counts are free setters, and nothing here keeps AnsweredQuestions at or below
        /// TotalQuestions.
        /// </summary>
        public int AnsweredQuestions { get; set; }

        public Guid QuestionaryId { get; set; }

        public string QuestionaryName { get; set; }
    }
}
