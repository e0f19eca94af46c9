/*
 * Lookup attribute row in the SQLite LookupAttribute table; Id has no AutoIncrement, so every
 * row's key must be set before insert.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupAttribute")]
    public class EntityLookupAttribute : EntityBase
    {
        [PrimaryKey]
        public int Id { get; set; }

        public string Type { get; set; }
        public string MaintenanceGroup { get; set; }
        public string Name { get; set; }
        public string DataType { get; set; }
        public bool IsPickList { get; set; }
        public short ListOrder { get; set; }
        public bool IsCloneable { get; set; }
        public bool IsMobile { get; set; }
        /// <summary>
        /// Ignore keeps Reference out of the table, so it is never stored or read back.
        /// </summary>
        [Ignore]
        public int Reference { get; set; }
    }
}
