/*
 * Maps a join row in PropertyLocation linking a Property_Id to a Location_Id, keyed by
 * PropertyLocation_Id.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("PropertyLocation")]
    public class EntityPropertyLocation : EntityModifiableBase
    {
        [PrimaryKey, AutoIncrement]
        public int PropertyLocation_Id { get; set; }
        public int Property_Id { get; set; }
        public int Location_Id { get; set; }
    }

}
