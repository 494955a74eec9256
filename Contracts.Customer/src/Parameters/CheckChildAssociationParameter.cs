/*
 * Extends SessionInputParameter with nullable ContactId and Id for checking a child association.
 */
using System;
using Contracts.Shared.Parameters;

namespace Contracts.Customer.Parameters
{
    public class CheckChildAssociationParameter : SessionInputParameter
    {
        public Guid? ContactId { get; set; }
        public Guid? Id { get; set; }
    }
}
