/*
 * Holds first-level classification names per project in LookupClassification1IXDAZO;
 * Classification1 is indexed and declared at 100 characters.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupClassification1IXDAZO")]
    public class EntityLookupClassification1IXDAZO : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int ProjectId { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification1 { get; set; }
    }
}
