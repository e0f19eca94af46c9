/*
 * Row in the SQLite DisabledAdaptations table, tied to a property through PropertyId, holding
 * tenant contact details, required works, signature file names and comments.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("DisabledAdaptations")]
    public class EntityDisabledAdaptations : EntityModifiableBase
    {
        [PrimaryKey,AutoIncrement]
        public int Id { get; set; }

        public int PropertyId { get; set; }
        public string TenantName { get; set; }
        public string TenantTelephone { get; set; }
        public string TenantEmail { get; set; }
        public string WorksRequired { get; set; }
        public string IllnessDisability { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a record without a tenant signature still carries
        /// DateTime.MinValue.
        /// </summary>
        public DateTime TenantSignatureDate { get; set; }
        public string TenantSignatureFilename { get; set; }
        public string RLOName { get; set; }
        public string RLOSignatureFilename { get; set; }
        public string Comments { get; set; }
    }
}
