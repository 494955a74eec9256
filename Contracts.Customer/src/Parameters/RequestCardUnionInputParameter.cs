/*
 * Same shape as the inclusion request: a card number plus nullable session and record ids.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class RequestCardUnionInputParameter
    {
        public Guid? SessionId { get; set; }
        public Guid? Id { get; set; }
        public string CardNumber { get; set; }
    }
}
