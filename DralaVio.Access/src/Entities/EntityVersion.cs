/*
 * Maps the Version table; unlike the other entities it is internal, has no base class, and its Id
 * is not auto-incremented.
 */
using SQLite;
using System;

namespace DralaVio.Access.Entities
{
    [Table("Version")]
    internal class EntityVersion
    {
        [PrimaryKey]
        public uint Id { get; set; }
        public uint Version { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
