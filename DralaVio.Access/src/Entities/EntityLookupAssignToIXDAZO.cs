/*
 * Stores one assignment row in LookupAssignToIXDAZO: a UPRN string paired with an AssignTo string,
 * keyed by an auto-assigned Id.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupAssignToIXDAZO")]
    public class EntityLookupAssignToIXDAZO : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string UPRN { get; set; }

        public string AssignTo { get; set; }
    }
}
