using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using System.Linq;
using System;
using System.IO;
using System.Threading.Tasks;
using static DralaVio.Core.Utility;

namespace DralaVio.Core.Modules
{
    /// <summary>
    /// Keeps one disabled-adaptations referral record for the address's property in Entity.
    /// LoadData, InitData or SetData must set Entity before the save, IsModified and transfer
    /// members run, because those read it directly.
    /// </summary>
    public class DisabledAdaptations : ModuleBase<EntityDisabledAdaptations>
    {
        public const string strPageTitle = "Disabled Adaptations Referral";

        public DisabledAdaptations(Address address) : base(address, ModuleEnum.Residence_DisabledAdaptations) { }

        public override string Name
        {
            get
            {
                return "DisabledAdaptations";
            }
        }

        /// <summary>
        /// Builds a new record for the current property, with empty text fields and the tenant
        /// signature date set to now. It becomes Entity but is not stored until one of the save
        /// methods runs.
        /// </summary>
        public EntityDisabledAdaptations InitData()
        {
            EntityDisabledAdaptations objData = new EntityDisabledAdaptations();
            objData.PropertyId = this.Property.Id;
            objData.TenantName = objData.TenantName;
            objData.TenantTelephone = objData.TenantTelephone;
            objData.TenantEmail = objData.TenantEmail;
            objData.WorksRequired = "";
            objData.IllnessDisability = "";

            objData.TenantSignatureDate = System.DateTime.Now;
            objData.TenantSignatureFilename = "";

            objData.RLOName = General.SurveyorName;
            objData.RLOSignatureFilename = "";

            objData.Comments = "";

            this.Entity = objData;
            return this.Entity;
        }

        public int GetPropertyId()
        {
            return this.Property.Id;
        }

        public bool HasData()
        {
            // Runs a query for records whose PropertyId matches this property, and a count above
            // zero means a stored record exists.
            return this.Access.Find(f => f.PropertyId == this.Property.Id).Count > 0;
        }

        /// <summary>
        /// If several records match, the first one Find returns is used; if none match, InitData
        /// supplies a new unsaved one. Either way objData and Entity end up as the same object, and
        /// the return value tells the caller whether a stored record was found.
        /// </summary>
        public bool LoadData(ref EntityDisabledAdaptations objData)
        {
            var list = this.Access.Find(f => f.PropertyId == this.Property.Id);
            var found = list.Count > 0;

            if (found)
            {
                objData = list.First();
            }
            else
            {
                objData = this.InitData();
            }

            this.Entity = objData;
            return found;
        }

        /// <summary>
        /// Loads into Entity and only reports whether a stored record existed; the record itself is
        /// read afterwards through GetData.
        /// </summary>
        public bool LoadData()
        {
            EntityDisabledAdaptations objData = null;
            return this.LoadData(ref objData);
        }

        public EntityDisabledAdaptations GetData()
        {
            return this.Entity;
        }

        public void SetData(EntityDisabledAdaptations objData)
        {
            this.Entity = objData;
        }

        /// <summary>
        /// Stamping ModifiedOn makes IsModified true. Update or Insert is chosen by HasData, which
        /// queries again by this property rather than by the entity's own PropertyId.
        /// </summary>
        public void SaveData()
        {
            this.Entity.ModifiedOn = DateTime.Now;

            if (this.HasData())
            {
                this.Access.Update(this.Entity);
            }
            else
            {
                this.Access.Insert(this.Entity);
            }
        }

        /// <summary>
        /// Works through the supplied shared connection instead of the module's Access. It deletes
        /// every row with the entity's PropertyId, then inserts, so one row for that property
        /// remains. ModifiedOn and LastSyncDate are written as they stand.
        /// </summary>
        public void SaveData(LifespanSharedConnection connection)
        {
            LifespanTableAccess<EntityDisabledAdaptations> access = LifespanTableAccess<EntityDisabledAdaptations>.Create(connection);

            access.Delete(d => d.PropertyId == this.Entity.PropertyId);
            access.Insert(this.Entity);
        }

        /// <summary>
        /// Marks the record as in sync by setting LastSyncDate to now and clearing ModifiedOn, so
        /// IsModified reads false afterwards.
        /// </summary>
        public void SaveUnmodified()
        {
            this.Entity.LastSyncDate = DateTime.Now;
            this.Entity.ModifiedOn = null;

            if (this.HasData())
            {
                this.Access.Update(this.Entity);
            }
            else
            {
                this.Access.Insert(this.Entity);
            }
        }

        public bool IsModified
        {
            get
            {
                // True for a record never synced (LastSyncDate null) or edited since its last sync
                // (ModifiedOn set). For example, a record from FromTransferObject has LastSyncDate
                // set and ModifiedOn null, so it reads false; after SaveData sets ModifiedOn it
                // reads true.
                return this.Entity != null && (this.Entity.LastSyncDate == null || this.Entity.ModifiedOn != null);
            }
        }

        /// <summary>
        /// Copies the text fields across. Each signature stays null unless a filename is stored,
        /// and then that file is read and sent as base64 under its bare name, so
        /// "/data/sig/tenant.png" goes out as "tenant.png".
        /// </summary>
        public async Task<TransferDisabledAdaptationsReferral> ToTransferObject()
        {
            TransferDisabledAdaptationsReferral obj = new TransferDisabledAdaptationsReferral();

            obj.IllnessDisability = Entity.IllnessDisability;
            obj.RLOName = Entity.RLOName;
            obj.RLOSignature = null;
            obj.TenantEmail = Entity.TenantEmail;
            obj.TenantName = Entity.TenantName;
            obj.TenantSignature = null;
            obj.TenantSignatureDate = this.Entity.TenantSignatureDate;
            obj.TenantTelephone = Entity.TenantTelephone;
            obj.WorksRequired = Entity.WorksRequired;

            if (!string.IsNullOrWhiteSpace(Entity.RLOSignatureFilename))
            {
                Utility util = new Utility();

                obj.RLOSignature = new TransferInlineFile();
                obj.RLOSignature.Filename = Path.GetFileName(Entity.RLOSignatureFilename);
                obj.RLOSignature.Contents = await util.FileToBase64(Entity.RLOSignatureFilename);

            }

            if (!string.IsNullOrWhiteSpace(Entity.TenantSignatureFilename))
            {
                Utility util = new Utility();

                obj.TenantSignature = new TransferInlineFile();
                obj.TenantSignature.Filename = Path.GetFileName(Entity.TenantSignatureFilename);
                obj.TenantSignature.Contents = await util.FileToBase64(Entity.TenantSignatureFilename);

            }

            return obj;
        }

        /// <summary>
        /// Builds a module whose record takes PropertyId from address.Id and starts out counted as
        /// synced. The result lives only in memory until the caller saves it.
        /// </summary>
        public static async Task<DisabledAdaptations> FromTransferObject(Address address, TransferDisabledAdaptationsReferral to)
        {
            DisabledAdaptations da = new DisabledAdaptations(address);

            // Every field is filled from the transfer object, and PropertyId comes from the
            // address rather than the transfer data.
            da.Entity = new EntityDisabledAdaptations();
            da.Entity.Comments = String.Empty;
            da.Entity.IllnessDisability = to.IllnessDisability;
            da.Entity.LastSyncDate = DateTime.Now;
            da.Entity.ModifiedOn = null;
            da.Entity.PropertyId = address.Id;
            da.Entity.RLOName = to.RLOName;

            if (to.RLOSignature != null)
                da.Entity.RLOSignatureFilename = to.RLOSignature.Filename;

            da.Entity.TenantEmail = to.TenantEmail;
            da.Entity.TenantName = to.TenantName;
            // A missing signature date is stored as DateTime.MinValue rather than left unset.
            da.Entity.TenantSignatureDate = to.TenantSignatureDate.HasValue ? to.TenantSignatureDate.GetValueOrDefault() : System.DateTime.MinValue;

            if (to.TenantSignature != null)
                da.Entity.TenantSignatureFilename = to.TenantSignature.Filename;

            da.Entity.TenantTelephone = to.TenantTelephone;
            da.Entity.WorksRequired = to.WorksRequired;

            Utility util = new Utility();

            // The filenames set from the transfer object above are replaced by whatever
            // FileFromBase64 returns after it writes out the decoded contents.
            if (to.TenantSignature != null)
                da.Entity.TenantSignatureFilename = await util.FileFromBase64(to.TenantSignature.Filename, to.TenantSignature.Contents);

            if (to.RLOSignature != null)
                da.Entity.RLOSignatureFilename = await util.FileFromBase64(to.RLOSignature.Filename, to.RLOSignature.Contents);

            return da;
        }
    }
}
