/*
 * Facility record holding texts, an image string, an IsEnable flag and two keys; unlike Club and
 * Region, it is not marked Serializable.
 */
using System;

namespace Jalnerel.Data.Models
{
    public class Facility
    {
        public Facility() { }
        public string Title { get; set; }
        public bool IsEnable { get; set; }
        public string Image { get; set; }
        public string Description { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string ExternalId { get; set; }
    }
}
