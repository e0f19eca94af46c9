/*
 * Keeps the tenant profile assessment record for a property in the inherited Entity, and reads and
 * writes it through the inherited Access store. A caller loads the stored record, gets a defaulted
 * new one when none exists, or builds one from a transfer object, and may then replace it with
 * SetData before saving. The save methods and IsModified share two timestamps: LastSyncDate and
 * ModifiedOn decide whether the record still counts as changed. The connection-based save replaces
 * every stored row for the property with the current record.
 */
using DralaVio.Access;
using DralaVio.Access.Entities;
using System;
using System.Linq;
using DralaVio.Core.Transfer;

namespace DralaVio.Core.Modules
{
    public class TenantProfile : ModuleBase<EntityTenantProfile>
    {
	    public const string strPageTitle = "Tenant's Profile Assessment";

        public TenantProfile(Address address)
            : base(address, ModuleEnum.Residence_TenantProfile)
        {
        }

        #region ModuleBase implementation

        public override string Name
        {
            get { return "TenantProfile"; }
        }

        /// <summary>
        /// Builds a record for the current property with all flags and counts at their defaults and
        /// copies the surveyor and organisation names from General. It sets the record as Entity
        /// and returns it. LastSyncDate and ModifiedOn are not set here.
        /// </summary>
        public EntityTenantProfile InitData()
        {
            EntityTenantProfile result = new EntityTenantProfile();
            result.PropertyId = Property.Id;
            result.SurveyorName = General.SurveyorName;
            result.OrganisationName = General.OrganisationName;
            result.SurveyDate = DateTime.Now;
            result.NoOfAdults = 0;
            result.NoOfChildren = 0;
            result.NativeLanguage = "English";
            result.HasAccessIssues = false;
            result.HasAccessIssuesComments = "";
            result.HasHolidayBooked = false;
            result.HasHolidayBookedComments = "";
            result.HasShiftWork = false;
            result.HasShiftWorkComments = "";
            // IsAvailable is the only flag that defaults to true. FromTransferObject falls back to
            // the same value when the transfer leaves it empty.
            result.IsAvailable = true;
            result.IsAvailableComments = "";
            result.HasMedicalIssues = false;
            result.HasMedicalIssuesComments = "";
            result.HasPets = false;
            result.HasPetsComments = "";
            result.HasConcerns = false;
            result.HasConcernsComments = "";
            result.InformationBookletReceived = false;
            result.Comments = "";

            Entity = result;
            return Entity;
        }

        public int GetPropertyId()
        {
            return Property.Id;
        }

        public bool HasData()
        {
            // Queries the store on every call rather than looking at Entity, so the result
            // reflects saved rows only.
            var assessments = Access.Find(f => f.PropertyId == Property.Id);

            return (assessments.Count > 0);
        }

        /// <summary>
        /// Returns whether a stored record was found. objData receives either that record or a new
        /// InitData record, and both cases also become Entity. When several rows match the
        /// property, only the first is used.
        /// </summary>
        public bool LoadData(ref EntityTenantProfile objData)
        {
            var assessments = Access.Find(f => f.PropertyId == Property.Id);
            bool found = (assessments.Count > 0);

            if (found)
                objData = assessments.First();
            else
                objData = this.InitData();

            Entity = objData;
            return found;
        }

        /// <summary>
        /// Discards the loaded record; read it afterwards through GetData.
        /// </summary>
        public bool LoadData()
        {
            EntityTenantProfile objData = null;
            return LoadData(ref objData);
        }

        public EntityTenantProfile GetData()
        {
            return Entity;
        }

        public void SetData(EntityTenantProfile objData)
        {
            Entity = objData;
        }

        /// <summary>
        /// Stamps both times, so IsModified reports true after this save because ModifiedOn has a
        /// value. Entity must be set first, or the first assignment throws.
        /// </summary>
        public void SaveData()
        {
            Entity.LastSyncDate = DateTime.Now;
            Entity.ModifiedOn = DateTime.Now;
            // Chooses Update or Insert by whether a row for the property already exists in the
            // store.
            if (HasData())
                Access.Update(Entity);
            else
                Access.Insert(Entity);
        }

        /// <summary>
        /// Clears ModifiedOn but keeps LastSyncDate. A record that already has a sync date
        /// therefore reads as not modified after this save.
        /// </summary>
        public void SaveUnmodified()
        {
            Entity.ModifiedOn = null;
            if (HasData())
                Access.Update(Entity);
            else
                Access.Insert(Entity);
        }

        /// <summary>
        /// Works through the given shared connection instead of Access and changes no timestamps.
        /// It deletes all rows with Entity's PropertyId before inserting, so the table holds
        /// exactly this record for the property afterwards.
        /// </summary>
        public void SaveData(LifespanSharedConnection connection)
        {
            var access = LifespanTableAccess<EntityTenantProfile>.Create(connection);

            access.Delete(d => d.PropertyId == Entity.PropertyId);
            access.Insert(Entity);
        }

        /// <summary>
        /// A null Entity gives false. Otherwise the record counts as modified if it was never
        /// synced or if it carries a modification time.
        /// </summary>
        public bool IsModified
        {
            get
            {
                if (Entity != null)
                {
                    if (Entity.LastSyncDate.HasValue == false)
                        return true;
                    if (Entity.ModifiedOn.HasValue)
                        return true;
                }

                return false;
            }
        }

        #endregion ModuleBase implementation

        #region Transfer

        /// <summary>
        /// Copies the survey fields only; PropertyId, LastSyncDate and ModifiedOn are not carried.
        /// The adult and child counts are renamed. Entity must be set.
        /// </summary>
        public TransferTenantProfile ToTransferObject()
        {
            return new TransferTenantProfile
            {
                Comments = Entity.Comments,
                HasAccessIssues = Entity.HasAccessIssues,
                HasAccessIssuesComments = Entity.HasAccessIssuesComments,
                HasConcerns = Entity.HasConcerns,
                HasConcernsComments = Entity.HasConcernsComments,
                HasHolidayBooked = Entity.HasHolidayBooked,
                HasHolidayBookedComments = Entity.HasHolidayBookedComments,
                HasMedicalIssues = Entity.HasMedicalIssues,
                HasMedicalIssuesComments = Entity.HasMedicalIssuesComments,
                HasPets = Entity.HasPets,
                HasPetsComments = Entity.HasPetsComments,
                HasShiftWork = Entity.HasShiftWork,
                HasShiftWorkComments = Entity.HasShiftWorkComments,
                InformationBookletReceived = Entity.InformationBookletReceived,
                IsAvailable = Entity.IsAvailable,
                IsAvailableComments = Entity.IsAvailableComments,
                NativeLanguage = Entity.NativeLanguage,
                NumberOfAdults = Entity.NoOfAdults,
                NumberOfChildren = Entity.NoOfChildren,
                OrganisationName = Entity.OrganisationName,
                SurveyorName = Entity.SurveyorName,
                SurveyDate = Entity.SurveyDate
            };
        }

        /// <summary>
        /// Creates a module for the address and sets PropertyId from address.Id. Empty nullable
        /// values fall back to InitData's defaults, except SurveyDate, which falls back to now.
        /// Strings are copied as they are, so they may be null, and NativeLanguage gets no default.
        /// </summary>
        static public TenantProfile FromTransferObject(Address address, TransferTenantProfile to)
        {
            TenantProfile result = new TenantProfile(address);
            result.Entity = new EntityTenantProfile();
            result.Entity.PropertyId = address.Id;
            result.Entity.Comments = to.Comments;
            result.Entity.HasAccessIssues = to.HasAccessIssues.HasValue ? to.HasAccessIssues.Value : false;
            result.Entity.HasAccessIssuesComments = to.HasAccessIssuesComments;
            result.Entity.HasConcerns = to.HasConcerns.HasValue ? to.HasConcerns.Value : false;
            result.Entity.HasConcernsComments = to.HasConcernsComments;
            result.Entity.HasHolidayBooked = to.HasHolidayBooked.HasValue ? to.HasHolidayBooked.Value : false;
            result.Entity.HasHolidayBookedComments = to.HasHolidayBookedComments;
            result.Entity.HasMedicalIssues = to.HasMedicalIssues.HasValue ? to.HasMedicalIssues.Value : false;
            result.Entity.HasMedicalIssuesComments = to.HasMedicalIssuesComments;
            result.Entity.HasPets = to.HasPets.HasValue ? to.HasPets.Value : false;
            result.Entity.HasPetsComments = to.HasPetsComments;
            result.Entity.HasShiftWork = to.HasShiftWork.HasValue ? to.HasShiftWork.Value : false;
            result.Entity.HasShiftWorkComments = to.HasShiftWorkComments;
            result.Entity.InformationBookletReceived = to.InformationBookletReceived.HasValue ? to.InformationBookletReceived.Value : false;
            result.Entity.IsAvailable = to.IsAvailable.HasValue ? to.IsAvailable.Value : true;
            result.Entity.IsAvailableComments = to.IsAvailableComments;
            // A sync time with no modification time makes IsModified false for the imported record
            // until it is saved with SaveData.
            result.Entity.LastSyncDate = DateTime.Now;
            result.Entity.ModifiedOn = null;
            result.Entity.NativeLanguage = to.NativeLanguage;
            result.Entity.NoOfAdults = to.NumberOfAdults.HasValue ? to.NumberOfAdults.Value : 0;
            result.Entity.NoOfChildren = to.NumberOfChildren.HasValue ? to.NumberOfChildren.Value : 0;
            result.Entity.OrganisationName = to.OrganisationName;
            result.Entity.SurveyDate = to.SurveyDate.HasValue ? to.SurveyDate.Value : DateTime.Now;
            result.Entity.SurveyorName = to.SurveyorName;

            return result;
        }

        #endregion Transfer
    }
}
