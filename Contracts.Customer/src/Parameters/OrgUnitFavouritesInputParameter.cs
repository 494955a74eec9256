/*
 * Input listing org unit ids for a record's favourites, with nullable session and record ids.
 */
using System;
using System.Collections.Generic;

namespace Contracts.Customer.Parameters
{
    public class OrgUnitFavouritesInputParameter
    {
        public Guid? SessionId { get; set; }
        public List<Guid> OrgUnitIds { get; set; }
        public Guid? Id { get; set; }
    }
}
