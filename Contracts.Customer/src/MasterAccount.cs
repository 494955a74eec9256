/*
 * Data contract pairing a Guid Id with an account number string.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class MasterAccount : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Number { get; set; }
    }
}
