/*
 * Holds one pre-entry survey per row of PreEntry, tied to a property by PropertyId and stamped
 * with surveyor, organisation and survey date. Fields are grouped by prefix into general, kitchen
 * and bathroom sections, each ending in free-text comments. Most answers are strings, yes/no
 * checks are bools and bathroom room sizes are ints; sync and modified timestamps come from
 * EntityModifiableBase.
 */
using System;
using SQLite;

namespace DralaVio.Access.Entities
{
    [Table("PreEntry")]
    public class EntityPreEntry : EntityModifiableBase
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public int PropertyId { get; set; }

        public string SurveyorName { get; set; }
        public string OrganisationName { get; set; }
        /// <summary>
        /// Not nullable, so a record saved without setting it holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime SurveyDate { get; set; }

        /// <summary>
        /// Bedroom count is stored as text rather than an integer, so it cannot be compared or
        /// summed numerically without parsing.
        /// </summary>
        public string General_NoOfBedrooms { get; set; }
        public string General_BoilerName { get; set; }
        public string General_BoilerType { get; set; }
        public string General_StopcocksLocation { get; set; }
        public string General_SmokeAndHeatsExisting { get; set; }
        public string General_GasMeterLocation { get; set; }
        public string General_ElectricCCULocation { get; set; }
        public string General_Comments { get; set; }

        public string Kitchen_ExtractorFan { get; set; }
        public string Kitchen_RadiatorReposition { get; set; }
        public string Kitchen_KitchenDiner { get; set; }
        /// <summary>
        /// Kitchen yes/no answers are bools defaulting to false, so an unanswered question cannot
        /// be told apart from a no.
        /// </summary>
        public bool Kitchen_ServingHatchBlockUp { get; set; }
        public bool Kitchen_CupboardRemove { get; set; }
        public bool Kitchen_LarderRemove { get; set; }
        public string Kitchen_WallCovering { get; set; }
        public string Kitchen_CeilingCovering { get; set; }
        public string Kitchen_FloorCovering { get; set; }
        public string Kitchen_Taps { get; set; }
        public string Kitchen_DoorsInstallation { get; set; }
        public string Kitchen_GlazingReplaced { get; set; }
        public bool Kitchen_FuseboardPresent { get; set; }
        public string Kitchen_Comments { get; set; }

        public string Bathroom_OTAdaptationsExisting { get; set; }
        /// <summary>
        /// The referral flag is a bool, while the existing-adaptations answer above it is free
        /// text.
        /// </summary>
        public bool Bathroom_OTReferralRequired { get; set; }
        public string Bathroom_ExtractorFan { get; set; }
        public bool Bathroom_BathReverse { get; set; }
        public string Bathroom_ShowerElectric { get; set; }
        public string Bathroom_WCSeparate { get; set; }
        public string Bathroom_WindowRestrictors { get; set; }
        public string Bathroom_Works { get; set; }
        public string Bathroom_WallCovering { get; set; }
        public string Bathroom_CeilingCovering { get; set; }
        public string Bathroom_FloorCovering { get; set; }
        /// <summary>
        /// Bathroom and separate-WC dimensions are ints defaulting to 0, which is also what an
        /// unmeasured room reads as; this class fixes no unit for them.
        /// </summary>
        public int Bathroom_BathroomLength { get; set; }
        public int Bathroom_BathroomWidth { get; set; }
        public int Bathroom_WCLength { get; set; }
        public int Bathroom_WCWidth { get; set; }
        /// <summary>
        /// Unlike the room dimensions above, bath length is a string.
        /// </summary>
        public string Bathroom_BathLength { get; set; }
        public string Bathroom_RadiatorReposition { get; set; }
        public bool Bathroom_CupboardRemove { get; set; }
        public bool Bathroom_ShowerRefit { get; set; }
        public string Bathroom_ShowerTypeNew { get; set; }
        public string Bathroom_ToiletType { get; set; }
        public string Bathroom_SinkPedTaps { get; set; }
        public string Bathroom_ShowerCurtainRail { get; set; }
        public string Bathroom_GrabRail { get; set; }
        public string Bathroom_BathPanelEnd { get; set; }
        public string Bathroom_BathPanelSide { get; set; }
        public string Bathroom_DoorsInstallation { get; set; }
        public string Bathroom_GlazingReplaced { get; set; }
        public bool Bathroom_ShaverLight { get; set; }
        public string Bathroom_WCSeparateType { get; set; }
        public bool Bathroom_FuseboardPresent { get; set; }
        public string Bathroom_Comments { get; set; }
    }
}
