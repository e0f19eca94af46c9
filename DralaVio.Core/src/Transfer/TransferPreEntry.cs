/*
 * Carries one pre-entry survey for an address UPRN, with who surveyed it, for which organisation
 * and when. Fields are grouped by name prefix into General, Kitchen and Bathroom sections.
 * Nullable dates, numbers and flags let an unanswered question stay null, which keeps it distinct
 * from a recorded false or zero. String fields carry free-text or chosen answers as given.
 */
using System;

namespace DralaVio.Core.Transfer
{
    public class TransferPreEntry
    {
        public string UPRN { get; set; }
        public string SurveyorName { get; set; }
        public string OrganisationName { get; set; }
        public DateTime? SurveyDate { get; set; }
        /// <summary>
        /// General section: facts about the whole property, such as bedroom count and the boiler,
        /// stopcock, meter and consumer unit locations. A null bedroom count means no value was
        /// recorded.
        /// </summary>
        public int? GeneralNoOfBedrooms { get; set; }
        public string GeneralBoilerName { get; set; }
        public string GeneralBoilerType { get; set; }
        public string GeneralStopcocksLocation { get; set; }
        public string GeneralSmokeAndHeatsExisting { get; set; }
        public string GeneralGasMeterLocation { get; set; }
        public string GeneralElectricCCULocation { get; set; }
        public string GeneralComments { get; set; }
        /// <summary>
        /// Kitchen section. String fields hold the recorded answer as text, while the nullable
        /// booleans below separate yes, no and not answered.
        /// </summary>
        public string KitchenExtractorFan { get; set; }
        public string KitchenRadiatorReposition { get; set; }
        public string KitchenKitchenDiner { get; set; }
        public bool? KitchenServingHatchBlockUp { get; set; }
        public bool? KitchenCupboardRemove { get; set; }
        public bool? KitchenLarderRemove { get; set; }
        public string KitchenWallCovering { get; set; }
        public string KitchenCeilingCovering { get; set; }
        public string KitchenFloorCovering { get; set; }
        public string KitchenTaps { get; set; }
        public string KitchenDoorsInstallation { get; set; }
        public string KitchenGlazingReplaced { get; set; }
        public bool? KitchenFuseboardPresent { get; set; }
        public string KitchenComments { get; set; }
        /// <summary>
        /// Bathroom section, starting with any existing OT adaptations and whether an OT referral
        /// is required.
        /// </summary>
        public string BathroomOTAdaptationsExisting { get; set; }
        public bool? BathroomOTReferralRequired { get; set; }
        public string BathroomExtractorFan { get; set; }
        public bool? BathroomBathReverse { get; set; }
        public string BathroomShowerElectric { get; set; }
        public string BathroomWCSeparate { get; set; }
        public string BathroomWindowRestrictors { get; set; }
        public string BathroomWorks { get; set; }
        public string BathroomWallCovering { get; set; }
        public string BathroomCeilingCovering { get; set; }
        public string BathroomFloorCovering { get; set; }
        /// <summary>
        /// Room and fixture sizes are whole numbers with no unit set by this type; null means not
        /// measured.
        /// </summary>
        public int? BathroomBathroomLength { get; set; }
        public int? BathroomBathroomWidth { get; set; }
        public int? BathroomWCLength { get; set; }
        public int? BathroomWCWidth { get; set; }
        public int? BathroomBathLength { get; set; }
        public string BathroomRadiatorReposition { get; set; }
        public bool? BathroomCupboardRemove { get; set; }
        public bool? BathroomShowerRefit { get; set; }
        public string BathroomShowerTypeNew { get; set; }
        public string BathroomToiletType { get; set; }
        public string BathroomSinkPedTaps { get; set; }
        public string BathroomShowerCurtainRail { get; set; }
        public string BathroomGrabRail { get; set; }
        public string BathroomBathPanelEnd { get; set; }
        public string BathroomBathPanelSide { get; set; }
        public string BathroomDoorsInstallation { get; set; }
        public string BathroomGlazingReplaced { get; set; }
        public bool? BathroomShaverLight { get; set; }
        public string BathroomWCSeparateType { get; set; }
        public bool? BathroomFuseboardPresent { get; set; }
        public string BathroomComments { get; set; }
    }
}
