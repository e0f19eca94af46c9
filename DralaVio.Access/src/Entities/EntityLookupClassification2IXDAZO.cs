/*
 * Holds second-level classification rows per project, each carrying a Classification1 and a
 * Classification2 value; both columns are indexed and declared at 100 characters.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupClassification2IXDAZO")]
    public class EntityLookupClassification2IXDAZO : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int ProjectId { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification1 { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification2 { get; set; }
    }
}
