/*
 * Extends SessionInputParameter with a list of Child records and a nullable contact id for
 * updating a contact's children.
 */
using System.Collections.Generic;
using Contracts.Customer;
using Contracts.Shared.Parameters;

namespace Contracts.Customer.Parameters
{
    public class ContactUpdateChildrenInputParameter : SessionInputParameter
    {
        public List<Child> Children { get; set; }
        public System.Guid? ContactId { get; set; }
    }
}
