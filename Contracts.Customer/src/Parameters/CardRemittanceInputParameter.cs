/*
 * Input for moving a money amount from a donor card to a donee card within a session.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class CardRemittanceInputParameter
    {
        public Guid? SessionId { get; set; }
        public Guid? CardDonorId { get; set; }
        public Guid? CardDoneeId { get; set; }
        public decimal MoneyAmount { get; set; }
    }
}
