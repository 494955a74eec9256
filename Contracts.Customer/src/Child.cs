/*
 * Data contract for a child linked to a contact through ContactId, with optional age, gender code
 * and birth date.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class Child : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public Guid ContactId { get; set; }
        public string Name { get; set; }
        public int? Age { get; set; }
        public int? GenderCode { get; set; }
        public DateTime? BirthDate { get; set; }
    }
}
