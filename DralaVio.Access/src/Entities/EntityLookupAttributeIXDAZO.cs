/*
 * Describes one attribute row in LookupAttributeIXDAZO, filed under a project, a component and
 * three classification levels, with a name and the rules for capturing its answer: input type,
 * photo limit, mandatory and enabled flags.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupAttributeIXDAZO")]
    public class EntityLookupAttributeIXDAZO : EntityBase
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
        public string Name { get; set; }

        /// <summary>
        /// Stored as the enum's integer, and aliases such as YesNo and Switch have the same number
        /// as Boolean, so they read back as Boolean.
        /// </summary>
        public InputType InputType { get; set; }
        
        public int MaxPhotosAllowed { get; set; }
        
        public bool IsMandatory { get; set; }

        public bool IsEnabled { get; set; }
    }
}
