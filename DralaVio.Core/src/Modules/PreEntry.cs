/*
 * Keeps one pre-entry assessment record per property in the inherited Entity field, matched to the
 * property by Property.Id. LoadData fetches the first stored row for the property, or builds
 * defaults through InitData when none exists; GetData and SetData read and replace that object.
 * SaveData and SaveUnmodified both pick Update or Insert by querying again through HasData, but
 * they set different timestamps, and IsModified reads those timestamps to report unsynced edits.
 * ToTransferObject and FromTransferObject convert to and from TransferPreEntry, where bedroom
 * count and bath length are ints although the entity holds them as strings. Entity must be set
 * first, by InitData, LoadData, SetData or FromTransferObject, because the save and conversion
 * methods read it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;

namespace DralaVio.Core.Modules
{
    /// <summary>
    /// Processes the Pre-Entry Assessment data module
    /// </summary>
    public class PreEntry: ModuleBase<EntityPreEntry>
    {
        /// <summary>
        /// Provides the initial database entity to use for this module process
        /// </summary>
        /// <returns>Database entity to use for this process</returns>
        public EntityPreEntry InitData()
        {
            var data = new EntityPreEntry();
            // Defaults follow a pattern: fields that need a recorded choice get "(NOT RECORDED)",
            // free-text fields get an empty string, flags are false and measurements are 0. The
            // surveyor and organisation names come from General, and SurveyDate is the current
            // local time. LastSyncDate and ModifiedOn are not assigned here. General_NoOfBedrooms
            // and Bathroom_BathLength start as "(NOT RECORDED)" and later pass through
            // General.StringToInt in ToTransferObject, so that method decides what non-numeric
            // text becomes.
            data = new EntityPreEntry()
            {
                PropertyId = Property.Id,
                SurveyorName = General.SurveyorName,
                OrganisationName = General.OrganisationName,
                SurveyDate = DateTime.Now,
                General_NoOfBedrooms = "(NOT RECORDED)",
                General_BoilerName = "",
                General_BoilerType = "(NOT RECORDED)",
                General_StopcocksLocation = "(NOT RECORDED)",
                General_SmokeAndHeatsExisting = "",
                General_GasMeterLocation = "(NOT RECORDED)",
                General_ElectricCCULocation = "(NOT RECORDED)",
                General_Comments = "",
                Kitchen_ExtractorFan = "",
                Kitchen_RadiatorReposition = "(NOT RECORDED)",
                Kitchen_KitchenDiner = "",
                Kitchen_ServingHatchBlockUp = false,
                Kitchen_CupboardRemove = false,
                Kitchen_LarderRemove = false,
                Kitchen_WallCovering = "(NOT RECORDED)",
                Kitchen_CeilingCovering = "(NOT RECORDED)",
                Kitchen_FloorCovering = "(NOT RECORDED)",
                Kitchen_Taps = "",
                Kitchen_DoorsInstallation = "",
                Kitchen_GlazingReplaced = "",
                Kitchen_FuseboardPresent = false,
                Kitchen_Comments = "",
                Bathroom_OTAdaptationsExisting = "",
                Bathroom_OTReferralRequired = false,
                Bathroom_ExtractorFan = "",
                Bathroom_BathReverse = false,
                Bathroom_ShowerElectric = "",
                Bathroom_WCSeparate = "(NOT RECORDED)",
                Bathroom_WindowRestrictors = "(NOT RECORDED)",
                Bathroom_Works = "",
                Bathroom_WallCovering = "(NOT RECORDED)",
                Bathroom_CeilingCovering = "(NOT RECORDED)",
                Bathroom_FloorCovering = "(NOT RECORDED)",
                Bathroom_BathroomLength = 0,
                Bathroom_BathroomWidth = 0,
                Bathroom_WCLength = 0,
                Bathroom_WCWidth = 0,
                Bathroom_BathLength = "(NOT RECORDED)",
                Bathroom_RadiatorReposition = "(NOT RECORDED)",
                Bathroom_CupboardRemove = false,
                Bathroom_ShowerRefit = false,
                Bathroom_ShowerTypeNew = "(NOT RECORDED)",
                Bathroom_ToiletType = "(NOT RECORDED)",
                Bathroom_SinkPedTaps = "",
                Bathroom_ShowerCurtainRail = "(NOT RECORDED)",
                Bathroom_BathPanelEnd = "",
                Bathroom_BathPanelSide = "",
                Bathroom_DoorsInstallation = "",
                Bathroom_GlazingReplaced = "",
                Bathroom_ShaverLight = false,
                Bathroom_WCSeparateType = "(NOT RECORDED)",
                Bathroom_FuseboardPresent = false,
                Bathroom_Comments = ""
            };

            // Storing the new object in Entity means InitData alone is enough before SaveData or
            // ToTransferObject. Because PropertyId is Property.Id, HasData finds the row once it
            // has been inserted.
            Entity = data;
            return Entity;
        }

        /// <summary>
        /// Fetches the property Id associated to this module process
        /// </summary>
        public int GetPropertyId()
        {
            return Property.Id;
        }

        /// <summary>
        /// Checks is data already exists for this process
        /// </summary>
        /// <returns>True if data exists (alternatively UPDATE data)</returns>
        public bool HasData()
        {
            // Every matching row is fetched just to count them. Both main-database save paths call
            // this method, so each save runs this query before it writes. With zero rows the
            // result is false and the caller inserts.
            return Access.Find(f => f.PropertyId == Property.Id).Count > 0;
        }

        /// <summary>
        /// Loads data for this module process
        /// </summary>
        /// <param name="objData">If successful, the data as a database entity object</param>
        /// <returns>True if successful</returns>
        public bool LoadData(ref EntityPreEntry objData)
        {
            // Only the first match is used; if several rows share the PropertyId, the others are
            // ignored.
            var lstData = Access.Find(f => f.PropertyId == Property.Id);
            var bHasData = lstData.Count > 0;

            if (bHasData)
            {
                objData = lstData.First();
            }
            else
            {
                // InitData already assigns Entity, so the assignment below stores the same object
                // again in this branch.
                objData = this.InitData();
            }

            Entity = objData;

            // False does not mean failure: objData is still filled, with defaults. For example, a
            // property with no stored row returns false, and objData holds a fresh entity full of
            // "(NOT RECORDED)" values.
            return bHasData;
        }

        /// <summary>
        /// Loads data for this module process
        /// </summary>
        /// <returns>True if sucessful</returns>
        public bool LoadData()
        {
            EntityPreEntry objData = null;
            // The loaded entity is discarded here; callers read it afterwards through GetData.
            return LoadData(ref objData);
        }

        /// <summary>
        /// Gets the database entity (this requires a call to LoadData() first)
        /// </summary>
        /// <returns>The database entity for this module process</returns>
        public EntityPreEntry GetData()
        {
            // Returns null until InitData, LoadData, SetData or FromTransferObject has set Entity.
            return Entity;
        }

        /// <summary>
        /// Sets the database entity for this module
        /// </summary>
        /// <param name="objData">The data to reference</param>
        public void SetData(EntityPreEntry objData)
        {
            // Only the reference is kept, so later edits the caller makes to objData change what a
            // save writes.
            Entity = objData;
        }

        /// <summary>
        /// Saves the current database entity (modified) to the main database
        /// </summary>
        public void SaveData()
        {
            // Setting ModifiedOn makes IsModified true. LastSyncDate is left as it was.
            Entity.ModifiedOn = DateTime.Now;

            // The choice between Update and Insert depends on whether a row exists for
            // Property.Id, not on Entity itself. If Entity.PropertyId differs from Property.Id,
            // the check looks at a different property from the row being written.
            if (HasData())
            {
                Access.Update(Entity);
            }
            else
            {
                Access.Insert(Entity);
            }
        }

        /// <summary>
        /// Saves the current database entity to the registered shared connection
        /// </summary>
        /// <param name="connection">The LifespanSharedConnection to use</param>
        public void SaveData(LifespanSharedConnection connection)
        {
            // A separate access object is created over the supplied connection, so this write goes
            // there instead of through the inherited Access.
            var accDb = LifespanTableAccess<EntityPreEntry>.Create(connection);

            // Every row for this PropertyId is deleted and then one is inserted, so the target
            // ends up with exactly one copy however many existed before. The key comes from
            // Entity.PropertyId, not Property.Id.
            accDb.Delete(d => d.PropertyId == Entity.PropertyId);
            accDb.Insert(Entity);
        }

        /// <summary>
        /// Saves the current database entity to the main database without modification
        /// </summary>
        public void SaveUnmodified()
        {
            // Marks the record as synced: once LastSyncDate is set and ModifiedOn is null,
            // IsModified reads false until the next SaveData.
            Entity.LastSyncDate = DateTime.Now;
            Entity.ModifiedOn = null;

            if (HasData())
            {
                Access.Update(Entity);
            }
            else
            {
                Access.Insert(Entity);
            }
        }


        /// <summary>
        /// Is the current data object modified (or if no data is loaded, default FALSE)
        /// </summary>
        public bool IsModified
        {
            get
            {
                // A null Entity gives false. If LastSyncDate is empty the record was never synced
                // and gives true. If LastSyncDate is set and ModifiedOn is null it gives false. If
                // ModifiedOn is set it gives true, whatever LastSyncDate holds.
                return (Entity != null) ? ((Entity.LastSyncDate.HasValue == false) || (Entity.ModifiedOn.HasValue)) : false;
            }
        }


        /// <summary>
        /// Copies each field into the transfer names, which drop the underscore. PropertyId,
        /// LastSyncDate and ModifiedOn are not carried. Bedroom count and bath length are converted
        /// from strings through General.StringToInt. Bathroom_GrabRail is copied even though
        /// InitData never sets it. Entity must not be null.
        /// </summary>
        public TransferPreEntry ToTransferObject()
        {
            return new TransferPreEntry
            {
                BathroomBathLength = General.StringToInt(Entity.Bathroom_BathLength),
                BathroomBathPanelEnd = Entity.Bathroom_BathPanelEnd,
                BathroomBathPanelSide = Entity.Bathroom_BathPanelSide,
                BathroomBathReverse = Entity.Bathroom_BathReverse,
                BathroomBathroomLength = Entity.Bathroom_BathroomLength,
                BathroomBathroomWidth = Entity.Bathroom_BathroomWidth,
                BathroomCeilingCovering = Entity.Bathroom_CeilingCovering,
                BathroomComments = Entity.Bathroom_Comments,
                BathroomCupboardRemove = Entity.Bathroom_CupboardRemove,
                BathroomDoorsInstallation = Entity.Bathroom_DoorsInstallation,
                BathroomExtractorFan = Entity.Bathroom_ExtractorFan,
                BathroomFloorCovering = Entity.Bathroom_FloorCovering,
                BathroomFuseboardPresent = Entity.Bathroom_FuseboardPresent,
                BathroomGlazingReplaced = Entity.Bathroom_GlazingReplaced,
                BathroomGrabRail = Entity.Bathroom_GrabRail,
                BathroomOTAdaptationsExisting = Entity.Bathroom_OTAdaptationsExisting,
                BathroomOTReferralRequired = Entity.Bathroom_OTReferralRequired,
                BathroomRadiatorReposition = Entity.Bathroom_RadiatorReposition,
                BathroomShaverLight = Entity.Bathroom_ShaverLight,
                BathroomShowerCurtainRail = Entity.Bathroom_ShowerCurtainRail,
                BathroomShowerElectric = Entity.Bathroom_ShowerElectric,
                BathroomShowerRefit = Entity.Bathroom_ShowerRefit,
                BathroomShowerTypeNew = Entity.Bathroom_ShowerTypeNew,
                BathroomSinkPedTaps = Entity.Bathroom_SinkPedTaps,
                BathroomToiletType = Entity.Bathroom_ToiletType,
                BathroomWallCovering = Entity.Bathroom_WallCovering,
                BathroomWCLength = Entity.Bathroom_WCLength,
                BathroomWCSeparate = Entity.Bathroom_WCSeparate,
                BathroomWCSeparateType = Entity.Bathroom_WCSeparateType,
                BathroomWCWidth = Entity.Bathroom_WCWidth,
                BathroomWindowRestrictors = Entity.Bathroom_WindowRestrictors,
                BathroomWorks = Entity.Bathroom_Works,
                GeneralBoilerName = Entity.General_BoilerName,
                GeneralBoilerType = Entity.General_BoilerType,
                GeneralComments = Entity.General_Comments,
                GeneralElectricCCULocation = Entity.General_ElectricCCULocation,
                GeneralGasMeterLocation = Entity.General_GasMeterLocation,
                GeneralNoOfBedrooms = General.StringToInt(Entity.General_NoOfBedrooms),
                GeneralSmokeAndHeatsExisting = Entity.General_SmokeAndHeatsExisting,
                GeneralStopcocksLocation = Entity.General_StopcocksLocation,
                KitchenCeilingCovering = Entity.Kitchen_CeilingCovering,
                KitchenComments = Entity.Kitchen_Comments,
                KitchenCupboardRemove = Entity.Kitchen_CupboardRemove,
                KitchenDoorsInstallation = Entity.Kitchen_DoorsInstallation,
                KitchenExtractorFan = Entity.Kitchen_ExtractorFan,
                KitchenFloorCovering = Entity.Kitchen_FloorCovering,
                KitchenFuseboardPresent = Entity.Kitchen_FuseboardPresent,
                KitchenGlazingReplaced = Entity.Kitchen_GlazingReplaced,
                KitchenKitchenDiner = Entity.Kitchen_KitchenDiner,
                KitchenLarderRemove = Entity.Kitchen_LarderRemove,
                KitchenRadiatorReposition = Entity.Kitchen_RadiatorReposition,
                KitchenServingHatchBlockUp = Entity.Kitchen_ServingHatchBlockUp,
                KitchenTaps = Entity.Kitchen_Taps,
                KitchenWallCovering = Entity.Kitchen_WallCovering,
                OrganisationName = Entity.OrganisationName,
                SurveyDate = Entity.SurveyDate,
                SurveyorName = Entity.SurveyorName
            };
        }

        /// <summary>
        /// Builds a module for the given address without saving anything. Nullable transfer values
        /// get fallbacks: ints become 0, bools become false, and a missing SurveyDate becomes now.
        /// String fields are copied as they are, including nulls, so the "(NOT RECORDED)" defaults
        /// from InitData are not applied. A later SaveData or SaveUnmodified chooses Insert or
        /// Update through HasData.
        /// </summary>
        public static PreEntry FromTransferObject(Address address, TransferPreEntry to)
        {
            var module = new PreEntry(address);
            module.Entity = new EntityPreEntry();
            // The key comes from the address argument and not from the transfer object, so the
            // record always belongs to the address passed in.
            module.Entity.PropertyId = address.Id;
            // An int is turned back into the entity's string form. For example, 0 or a missing
            // value becomes "0" and 170 becomes "170".
            module.Entity.Bathroom_BathLength = (to.BathroomBathLength.HasValue ? to.BathroomBathLength.GetValueOrDefault() : 0).ToString();
            module.Entity.Bathroom_BathPanelEnd = to.BathroomBathPanelEnd;
            module.Entity.Bathroom_BathPanelSide = to.BathroomBathPanelSide;
            module.Entity.Bathroom_BathReverse = to.BathroomBathReverse.HasValue ? to.BathroomBathReverse.GetValueOrDefault() : false;
            module.Entity.Bathroom_BathroomLength = to.BathroomBathroomLength.HasValue ? to.BathroomBathroomLength.GetValueOrDefault() : 0;
            module.Entity.Bathroom_BathroomWidth = to.BathroomBathroomWidth.HasValue ? to.BathroomBathroomWidth.GetValueOrDefault() : 0;
            module.Entity.Bathroom_CeilingCovering = to.BathroomCeilingCovering;
            module.Entity.Bathroom_Comments = to.BathroomComments;
            module.Entity.Bathroom_CupboardRemove = to.BathroomCupboardRemove.HasValue ? to.BathroomCupboardRemove.GetValueOrDefault() : false;
            module.Entity.Bathroom_DoorsInstallation = to.BathroomDoorsInstallation;
            module.Entity.Bathroom_ExtractorFan = to.BathroomExtractorFan;
            module.Entity.Bathroom_FloorCovering = to.BathroomFloorCovering;
            module.Entity.Bathroom_FuseboardPresent = to.BathroomFuseboardPresent.HasValue ? to.BathroomFuseboardPresent.GetValueOrDefault() : false;
            module.Entity.Bathroom_GlazingReplaced = to.BathroomGlazingReplaced;
            module.Entity.Bathroom_GrabRail = to.BathroomGrabRail;
            module.Entity.Bathroom_OTAdaptationsExisting = to.BathroomOTAdaptationsExisting;
            module.Entity.Bathroom_OTReferralRequired = to.BathroomOTReferralRequired.HasValue ? to.BathroomOTReferralRequired.GetValueOrDefault() : false;
            module.Entity.Bathroom_RadiatorReposition = to.BathroomRadiatorReposition;
            module.Entity.Bathroom_ShaverLight = to.BathroomShaverLight.HasValue ? to.BathroomShaverLight.GetValueOrDefault() : false;
            module.Entity.Bathroom_ShowerCurtainRail = to.BathroomShowerCurtainRail;
            module.Entity.Bathroom_ShowerElectric = to.BathroomShowerElectric;
            module.Entity.Bathroom_ShowerRefit = to.BathroomShowerRefit.HasValue ? to.BathroomShowerRefit.GetValueOrDefault() : false;
            module.Entity.Bathroom_ShowerTypeNew = to.BathroomShowerTypeNew;
            module.Entity.Bathroom_SinkPedTaps = to.BathroomSinkPedTaps;
            module.Entity.Bathroom_ToiletType = to.BathroomToiletType;
            module.Entity.Bathroom_WallCovering = to.BathroomWallCovering;
            module.Entity.Bathroom_WCLength = to.BathroomWCLength.HasValue ? to.BathroomWCLength.GetValueOrDefault() : 0;
            module.Entity.Bathroom_WCSeparate = to.BathroomWCSeparate;
            module.Entity.Bathroom_WCSeparateType = to.BathroomWCSeparateType;
            module.Entity.Bathroom_WCWidth = to.BathroomWCWidth.HasValue ? to.BathroomWCWidth.GetValueOrDefault() : 0;
            module.Entity.Bathroom_WindowRestrictors = to.BathroomWindowRestrictors;
            module.Entity.Bathroom_Works = to.BathroomWorks;
            module.Entity.General_BoilerName = to.GeneralBoilerName;
            module.Entity.General_BoilerType = to.GeneralBoilerType;
            module.Entity.General_Comments = to.GeneralComments;
            module.Entity.General_ElectricCCULocation = to.GeneralElectricCCULocation;
            module.Entity.General_GasMeterLocation = to.GeneralGasMeterLocation;
            // Same round trip as bath length: a missing bedroom count is stored as "0" and not as
            // "(NOT RECORDED)", so after a transfer the two cases look alike.
            module.Entity.General_NoOfBedrooms = (to.GeneralNoOfBedrooms.HasValue ? to.GeneralNoOfBedrooms.GetValueOrDefault() : 0).ToString();
            module.Entity.General_SmokeAndHeatsExisting = to.GeneralSmokeAndHeatsExisting;
            module.Entity.General_StopcocksLocation = to.GeneralStopcocksLocation;
            module.Entity.Kitchen_CeilingCovering = to.KitchenCeilingCovering;
            module.Entity.Kitchen_Comments = to.KitchenComments;
            module.Entity.Kitchen_CupboardRemove = to.KitchenCupboardRemove.HasValue ? to.KitchenCupboardRemove.GetValueOrDefault() : false;
            module.Entity.Kitchen_DoorsInstallation = to.KitchenDoorsInstallation;
            module.Entity.Kitchen_ExtractorFan = to.KitchenExtractorFan;
            module.Entity.Kitchen_FloorCovering = to.KitchenFloorCovering;
            module.Entity.Kitchen_FuseboardPresent = to.KitchenFuseboardPresent.HasValue ? to.KitchenFuseboardPresent.GetValueOrDefault() : false;
            module.Entity.Kitchen_GlazingReplaced = to.KitchenGlazingReplaced;
            module.Entity.Kitchen_KitchenDiner = to.KitchenKitchenDiner;
            module.Entity.Kitchen_LarderRemove = to.KitchenLarderRemove.HasValue ? to.KitchenLarderRemove.GetValueOrDefault() : false;
            module.Entity.Kitchen_RadiatorReposition = to.KitchenRadiatorReposition;
            module.Entity.Kitchen_ServingHatchBlockUp = to.KitchenServingHatchBlockUp.HasValue ? to.KitchenServingHatchBlockUp.GetValueOrDefault() : false;
            module.Entity.Kitchen_Taps = to.KitchenTaps;
            module.Entity.Kitchen_WallCovering = to.KitchenWallCovering;
            // These two values mark the imported record as synced, so IsModified is false straight
            // after the import.
            module.Entity.LastSyncDate = DateTime.Now;
            module.Entity.ModifiedOn = null;
            module.Entity.OrganisationName = to.OrganisationName;
            module.Entity.SurveyDate = to.SurveyDate.HasValue ? to.SurveyDate.GetValueOrDefault() : DateTime.Now;
            module.Entity.SurveyorName = to.SurveyorName;
            return module;            
        }

        /// <summary>
        /// Provides the display name for this module
        /// </summary>
        public override string Name
        {
            get { return "PreEntry"; }
        }

        /// <summary>
        /// Provides the display title for this module
        /// </summary>
        public const string strPageTitle = "Pre-Entry Assessment";

        /// <summary>
        /// Module parts available
        /// </summary>
        public enum PartIndex : short { None = -1, Start = 0, Part1 = 1, Part2 = 2, Part3 = 3 };

        /// <summary>
        /// Creates a new instance of the pre-entry survey
        /// </summary>
        /// <param name="address">The database address associated to this module</param>
        public PreEntry(Address address) : base(address, ModuleEnum.Residence_PreEntry) { }
        
    }
}
