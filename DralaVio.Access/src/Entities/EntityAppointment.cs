/*
 * Appointment row in the SQLite Appointment table, keyed by a database-assigned AppointmentId and
 * linked to a property through PropertyId.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("Appointment")]
    public class EntityAppointment : EntityModifiableBase
    {
        [PrimaryKey]
        [AutoIncrement]
        public int AppointmentId { get; set; }

        public int PropertyId { get; set; }
        public DateTime AppointmentDate { get; set; }
        public string AmPm { get; set; }
        public int AmPmNumber { get; set; }
        public bool Visited { get; set; }
    }
}
