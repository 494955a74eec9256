/*
 * Data contract for a private office message with text, a creation date, and byte-sized status and
 * priority codes.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer
{
    public class PrivateOfficeMessage: IBusinessEntity<Guid>
    {
        public string Text { get; set; }
        public DateTime DateCreated { get; set; }
        public byte Status { get; set; }
        public byte Priority { get; set; }

        public Guid Id { get; set; }
    }
}
