/*
 * Input naming a card by its number, with nullable session and record ids.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class RequestCardInclusionInputParameter
    {
        public Guid? SessionId { get; set; }
        public Guid? Id { get; set; }
        public string CardNumber { get; set; }
    }
}
