/*
 * Extends IdentifierInputParameter with the list of interests to store.
 */
using System.Collections.Generic;

namespace Contracts.Customer.Parameters
{
    public class UpdateInterestsInputParameter : IdentifierInputParameter
    {
        public List<Interest> Interests { get; set; }
    }
}
