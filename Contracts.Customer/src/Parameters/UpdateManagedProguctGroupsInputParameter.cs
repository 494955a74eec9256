/*
 * Extends SessionInputParameter with managed product groups, each carrying an Allowed flag, for an
 * optional card id.
 */
using System.Collections.Generic;
using Contracts.Shared.Parameters;

namespace Contracts.Customer.Parameters
{
    public class UpdateManagedProguctGroupsInputParameter : SessionInputParameter
    {
        public List<ManagedProductGroup> ManagedProductGroups { get; set; }
        public System.Guid? CardId { get; set; }
    }
}
