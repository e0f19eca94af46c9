/*
 * Maps one tenant in TenantDetail to a project and an address, with title, forename, surname and a
 * Safeguard string.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("TenantDetail")]
    public class EntityTenantDetail : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int TenantId { get; set; }
        public int ProjectId { get; set; }
        public int AddressId { get; set; }
        public string Title { get; set; }
        public string Forename { get; set; }
        public string Surname { get; set; }
        public string Safeguard { get; set; }
    }
}
