/*
 * Project lookup row whose ProjectId is a supplied primary key, not an auto-incremented one.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupProjectIXDAZO")]
    public class EntityLookupProjectIXDAZO : EntityModifiableBase
    {
        [PrimaryKey]
        public int ProjectId { get; set; }
        /// <summary>
        /// MaxLength sets the declared column length to 100.
        /// </summary>
        [MaxLength(100)]
        public string ProjectGroup { get; set; }
        public string ProjectName { get; set; }
        public string ContractorName { get; set; }
    }

}
