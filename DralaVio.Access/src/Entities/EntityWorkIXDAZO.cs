/*
 * Records a work line per project, component and UPRN in WorkIXDAZO, with its assignee, three
 * float quantities (sync, current and adjusted), a float total cost, a short status code, comments
 * and an approval flag; project, component and UPRN are indexed.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("WorkIXDAZO")]
    public class EntityWorkIXDAZO : EntityModifiableBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        [Indexed]
        public int ProjectId { get; set; }

        [Indexed]
        public string ComponentId { get; set; }

        [Indexed]
        public string UPRN { get; set; }

        public string AssignTo { get; set; }

        public float SyncQuantity { get; set; }

        public float Quantity { get; set; }
        
        public float AdjustedQuantity { get; set; }

        public float TotalCost { get; set; }
        
        public short Status { get; set; }
        
        public string Comments { get; set; }
        
        public bool Approved { get; set; }
    }
}
