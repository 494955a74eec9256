/*
 * Questionary record with a name, a description, a decimal Bonus and an AppreciationText, keyed by
 * a Guid.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Questionary
{
    public class Questionary : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public decimal Bonus { get; set; }

        public string AppreciationText { get; set; }
    }
}
