/*
 * One selectable option for a question: its text plus the owning question's Guid and name.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Questionary
{
    public class QuestionChoice : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }

        public string Text { get; set; }

        public Guid QuestionId { get; set; }

        public string QuestionName { get; set; }
    }
}
