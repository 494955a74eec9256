/*
 * Question definition carrying its name, text, ordering number, numeric type code and optional
 * scale range.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Questionary
{
    public class Question : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public int Number { get; set; }

        public int Type { get; set; }

        /// <summary>
        /// Both bounds are nullable, so a question can have no scale, and nothing here keeps
        /// ScaleFrom at or below ScaleTo.
        /// </summary>
        public decimal? ScaleFrom { get; set; }

        public decimal? ScaleTo { get; set; }

        public bool CustomChoice { get; set; }
    }
}
