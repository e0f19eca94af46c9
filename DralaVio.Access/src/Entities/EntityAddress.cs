/*
 * Address row mapped by sqlite-net to the Address table, with Id assigned by the database on
 * insert. Longitude and Latitude are nullable, so a row can exist without coordinates.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("Address")]
    public class EntityAddress : EntityModifiableBase
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }

        public string UPRN { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Postcode { get; set; }
        public double? Longitude { get; set; }
        public double? Latitude { get; set; }
        public int ProjectId { get; set; }
        public bool Safeguard { get; set; }
        public string WorkDeclaration { get; set; }
        public bool WorkAuthorised { get; set; }
        public string WorkAuthorisedSignedBy { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so an address that was never signed holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime WorkAuthorisedSignedDate { get; set; }
        public string WorkAuthorisedSignatureFilename { get; set; }
    }
}
