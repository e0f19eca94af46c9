/*
 * Stores an answer for a project, component and UPRN in PropertyInformationIXDAZO, with optional
 * comments; those three keys and the answer are each indexed separately, not as one combined
 * index.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("PropertyInformationIXDAZO")]
    public class EntityPropertyInformationIXDAZO : EntityModifiableBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public int ProjectId { get; set; }

        [Indexed]
        public string ComponentId { get; set; }

        [Indexed]
        public string UPRN { get; set; }

        [Indexed]
        public string Answer { get; set; }

        public string Comments { get; set; }
    }
}
