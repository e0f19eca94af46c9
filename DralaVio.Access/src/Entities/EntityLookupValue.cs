/*
 * Maps one named value row in LookupValue, tied to an attribute by its integer AttributeId.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupValue")]
    public class EntityLookupValue : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int AttributeId { get; set; }
        public string Name { get; set; }
    }
}
