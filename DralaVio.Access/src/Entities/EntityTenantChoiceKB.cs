/*
 * Records a tenant's kitchen and bathroom choices for one property in TenantChoiceKB, with tenant
 * contact details, surveyor and organisation, and a signature file name and date. Each choice is
 * held as an integer id, and the kitchen choices sit alongside a KitchenRequired flag.
 */
using SQLite;
using System;

namespace DralaVio.Access.Entities
{
    [Table("TenantChoiceKB")]
    public class EntityTenantChoiceKB : EntityModifiableBase
    {
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        public int PropertyId { get; set; }

        public string TenantName { get; set; }

        public string TenantTelephone { get; set; }

        public string TenantEmail { get; set; }

        public bool KitchenRequired { get; set; }

        /// <summary>
        /// Choice ids are ints, so a choice that was never set reads as 0.
        /// </summary>
        public int FaciasChoiceId { get; set; }

        public int WorktopsChoiceId { get; set; }

        public int HandlesChoiceId { get; set; }

        public int PaintKitchenChoiceId { get; set; }

        public int PaintBathroomChoiceId { get; set; }

        public int FlooringKitchenChoiceId { get; set; }

        public int FlooringBathroomChoiceId { get; set; }

        public int TilesKitchenChoiceId { get; set; }

        public int TilesBathroomChoiceId { get; set; }

        public int WetRoomFlooringBathroomChoiceId { get; set; }

        public string TenantSignatureFilename { get; set; }

        /// <summary>
        /// Not nullable, so an unsigned record holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime TenantSignatureDate { get; set; }

        public string SurveyorName { get; set; }

        public string OrganisationName { get; set; }
    }
}
