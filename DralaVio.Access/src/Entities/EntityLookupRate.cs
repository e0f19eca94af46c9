/*
 * Maps one rate row in LookupRate: a reference and description, a collection and rate type, a
 * float cost per UOM, and a life counted in LifeUnit, keyed by an auto-assigned RateId.
 */
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("LookupRate")]
    public class EntityLookupRate : EntityBase
    {
        [PrimaryKey, AutoIncrement]
        public int RateId { get; set; }
        public string Reference { get; set; }
        public string Collection { get; set; }
        public string Description { get; set; }
        public string RateType { get; set; }
        public float Cost { get; set; }
        public int Life { get; set; }
        public string UOM { get; set; }
        public string LifeUnit { get; set; }
    }
}
