/*
 * Maps a project-scoped rate row in LookupRateIXDAZO, filed under a component and three indexed
 * classification levels, with an indexed description, a unit of measure and a float AdjustedRate.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupRateIXDAZO")]
    public class EntityLookupRateIXDAZO : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public int ProjectId { get; set; }

        public string ComponentId { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification1 { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification2 { get; set; }

        [Indexed, MaxLength(100)]
        public string Classification3 { get; set; }

        [Indexed, MaxLength(256)]
        public string Description { get; set; }

        /// <summary>
        /// Declared at 10 characters, but SQLite does not enforce declared lengths, so longer text
        /// is still stored.
        /// </summary>
        [MaxLength(10)]
        public string UOM { get; set; }

        public float AdjustedRate { get; set; }
    }
}
