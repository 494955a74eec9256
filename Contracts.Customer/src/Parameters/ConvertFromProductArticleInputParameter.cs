/*
 * Like the cheque variant but keyed by a product article and an org unit; its ids are
 * non-nullable, so an unset id reads as Guid.Empty.
 */
using Contracts.Shared.Interfaces;
using Contracts.Shared.Parameters;
using System;

namespace Contracts.Customer.Parameters
{
    public class ConvertFromProductArticleInputParameter : SessionInputParameter
    {
        public Guid ContactId { get; set; }
        public Guid ProductArticleId { get; set; }
        public Guid OrgUnitId { get; set; }
        public string IconUrl { get; set; }
        public string Name { get; set; }
    }
}
