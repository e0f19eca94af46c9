/*
 * Maps a row in Modules pairing an integer UserId with a module name string.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("Modules")]
    public class EntityModules : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Module { get; set; }
    }
}
