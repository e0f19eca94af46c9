/*
 * Maps a row in PlannedWorks holding a work description string for an address, keyed by WorkId.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("PlannedWorks")]
    public class EntityPlannedWork : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int WorkId { get; set; }
        public int AddressId { get; set; }
        public string Work { get; set; }
    }
}
