/*
 * Maps one selectable tenant choice in LookupTenantChoiceKB: a category, a ListOrder integer, a
 * file name and a description, keyed by an auto-assigned ChoiceId.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupTenantChoiceKB")]
    public class EntityLookupTenantChoiceKB : EntityBase
    {
        public EntityLookupTenantChoiceKB()
        {
        }

        [PrimaryKey, AutoIncrement]
        public int ChoiceId { get; set; }
        public string Category { get; set; }
        public int ListOrder { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
    }
}
