/*
 * Records one attribute answer for a property, placed by location and sub-location, holding the
 * answer as both text Value and ValueId, plus comments and not-applicable flag.
 */
namespace DralaVio.Access.Entities
{
    using SQLite;

    [Table("PropertyAttribute")]
    public class EntityPropertyAttribute : EntityModifiableBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int AttributeId { get; set; }
        public int PropertyId { get; set; }
        public string Location { get; set; }
        public string SubLocation { get; set; }
        public string Value { get; set; }
        public int ValueId { get; set; }
        public string Comments { get; set; }
        public bool IsNotApplicable { get; set; }
        /// <summary>
        /// Marks deletion with a flag; the row itself stays in the table.
        /// </summary>
        public bool IsDeleted { get; set; }
    }
}
