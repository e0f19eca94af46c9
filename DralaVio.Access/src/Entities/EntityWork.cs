/*
 * Records one costed work item in Work, linked by RateId and PropertyAttributeId, with float
 * quantity and cost, an action date, completed flag, condition and priority.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("Work")]
    public class EntityWork : EntityModifiableBase
    {

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int RateId { get; set; }
        public int PropertyAttributeId { get; set; }
        public float Quantity { get; set; }
        public DateTime ActionDate { get; set; } 
        public float Cost { get; set; }
        public bool Completed { get; set; }
        public string Condition { get; set; }
        public string Priority { get; set; }
    }
}
