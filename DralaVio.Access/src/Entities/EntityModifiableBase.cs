/*
 * Adds nullable LastSyncDate and ModifiedOn timestamps to derived entities; null means the time
 * was never set.
 */
using SQLite;
using System;

namespace DralaVio.Access.Entities
{
    public class EntityModifiableBase : EntityBase
    {
        public DateTime? LastSyncDate { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
