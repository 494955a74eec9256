/*
 * Serializable property bag for a club with no logic: a Guid Id, a string ExternalId, description
 * texts, a join string and an IsMember flag.
 */
using System;

namespace Jalnerel.Data.Models
{
    [Serializable]
    public class Club
    {
        public Club() { }

        public string Description1 { get; set; }
        public string Description2 { get; set; }
        public string ExternalId { get; set; }
        public Guid Id { get; set; }
        public string More { get; set; }
        public string JoinStringValue { get; set; }
        public bool IsMember { get; set; }
    }
}
