/*
 * Maps one named value for a component in LookupValueIXDAZO, with a short integer ListOrder for
 * sequencing.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupValueIXDAZO")]
    public class EntityLookupValueIXDAZO : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string ComponentId { get; set; }

        public string Name { get; set; }

        public short ListOrder { get; set; }
    }
}
