/*
 * Holds one survey's tenant-preference form as plain data: surveyor and tenant contact details,
 * the tenant's finish choices for kitchen and bathroom, and the tenant's signature. Nullable
 * fields let an unanswered question stay distinct from false or a default date.
 */
using System;

namespace DralaVio.Core.Transfer
{
    public class TransferTenantPreferenceKB
    {
        #region Surveyor

        public string UPRN { get; set; }
        public string SurveyorName { get; set; }
        public string OrganisationName { get; set; }
        public DateTime? SurveyDate { get; set; }
        public string TenantName { get; set; }
        public string TenantTelephone { get; set; }
        public string TenantEmail { get; set; }

        #endregion

        #region Tenant

        /// <summary>
        /// Null means the kitchen question was not answered, which differs from false.
        /// </summary>
        public bool? IsKitchenRequired { get; set; }
        public string FasciaChoice { get; set; }
        public string WorktopChoice { get; set; }
        public string HandlesChoice { get; set; }
        public string PaintKitchenChoice { get; set; }
        public string PaintBathroomChoice { get; set; }
        public string FlooringBathroomChoice { get; set; }
        public string FlooringKitchenChoice { get; set; }
        public string TileBathroomChoice { get; set; }
        public string TileKitchenChoice { get; set; }
        public string WetRoomFloorChoice { get; set; }
        public DateTime? TenantSignatureDate { get; set; }
        /// <summary>
        /// The signature travels as an inline file, and its date is held separately in
        /// TenantSignatureDate.
        /// </summary>
        public TransferInlineFile TenantSignature { get; set; }

        #endregion
    }
}
