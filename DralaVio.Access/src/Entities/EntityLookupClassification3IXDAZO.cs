/*
 * Holds third-level classification rows per project, each carrying the full Classification1,
 * Classification2 and Classification3 path, with the same indexed 100-character columns as the
 * attribute and rate lookups.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupClassification3IXDAZO")]
    public class EntityLookupClassification3IXDAZO : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int ProjectId { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification1 { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification2 { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification3 { get; set; }
    }
}
