/*
 * Input for blocking a card, with nullable session, record and card ids.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class BlockCardInputParameter
    {
        public Guid? SessionId { get; set; }
        public Guid? Id { get; set; }
        public Guid? CardId { get; set; }
    }
}
