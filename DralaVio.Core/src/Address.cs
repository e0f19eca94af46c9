/*
 * Wraps one stored address record (EntityAddress) and exposes its fields as bindable properties
 * that raise PropertyChanged whenever they are set. The constructors load the record by id or by
 * UPRN through LifespanTableAccess and fall back to a blank entity from InitData when nothing
 * matches. They can also wrap an entity they are given. The Save overloads and SaveData/DeleteData
 * each create their own table access and choose between insert and update. Transfer objects
 * convert both ways, and data copied in is saved at once on a shared connection. The statistics,
 * appointment and visit strings live only on this object.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using DralaVio.Core.Modules;

namespace DralaVio.Core
{
    public class Address : ModifiableObjectBase, INotifyPropertyChanged
    {
        public const string strPageTitle = "Property Details";
        public const string strPageTitleAppointment = "Appointment Details";
        public const string strPageTitleCopy = "Copy the Selected Property";
        public const string strPageTitleDelete = "Delete Modules from the Selected Property";
        public const string strPageTitleWorksProgramme = "Works Programme";

        /// <summary>
        /// Backing record for every stored property, also handed to the base class through
        /// ModifiableEntity; replacing it via SetData or LoadData changes what every property
        /// reads.
        /// </summary>
        private EntityAddress mEntity;

        public event PropertyChangedEventHandler PropertyChanged;

        protected override EntityModifiableBase ModifiableEntity { get { return mEntity; } }

        /// <summary>
        /// These display strings are kept only in memory: none is written to mEntity, so no Save
        /// call persists them.
        /// </summary>
        private string mFormattedAddress = "";
        private string mStats = "";
        private string mAppointmentTime_Scheduled = "";
        private string mAppointmentTime_NotScheduled = "";
        private string mVisited = "";
        private string mNotVisited = "";

        public Address(int intId)
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();
            // When the record exists, Get runs twice, once for the check and once to assign. A
            // miss leaves a blank entity with Id 0, which Save(connection) will later insert.
            if (objAccess.Get(intId) == null)
            {
                mEntity = InitData();
            }
            else
            {
                mEntity = objAccess.Get(intId);
            }
        }

        public Address(string strUPRN)
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();
            // FirstOrDefault takes the first match when several records share the UPRN. On no
            // match, the blank entity's UPRN is "", not the value searched for.
            if (objAccess.Find(f => f.UPRN == strUPRN).FirstOrDefault() == null)
            {
                mEntity = this.InitData();
            }
            else
            {
                mEntity = objAccess.Find(f => f.UPRN == strUPRN).FirstOrDefault();
            }
        }

        /// <summary>
        /// Wraps an existing entity without any database access; NewAddress and
        /// CreateFromTransferObject rely on this.
        /// </summary>
        internal Address(EntityAddress entity)
        {
            mEntity = entity;
        }

        /// <summary>
        /// Returns a blank record with Id 0 and empty strings but does not assign mEntity; the
        /// callers do that. ProjectId keeps its default.
        /// </summary>
        public EntityAddress InitData()
        {
            EntityAddress objEntity = new EntityAddress();
            objEntity.Id = 0;
            objEntity.UPRN = "";
            objEntity.Address1 = "";
            objEntity.Address2 = "";
            objEntity.Address3 = "";
            objEntity.Address4 = "";
            objEntity.Postcode = "";
            return objEntity;
        }

        public int Id
        {
            get
            {
                return mEntity.Id;
            }
        }

        public string UPRN
        {
            get { return mEntity.UPRN; }
            set
            {
                mEntity.UPRN = value;
                OnPropertyChanged("UPRN");
            }
        }

        public string Address1
        {
            get
            {
                return mEntity.Address1;
            }
            set
            {
                mEntity.Address1 = value;
                OnPropertyChanged("Address1");
            }
        }

        public string Address2
        {
            get { return mEntity.Address2; }
            set
            {
                mEntity.Address2 = value;
                OnPropertyChanged("Address2");
            }
        }

        public string Address3
        {
            get { return mEntity.Address3; }
            set
            {
                mEntity.Address3 = value;
                OnPropertyChanged("Address3");
            }
        }

        public string Address4
        {
            get { return mEntity.Address4; }
            set
            {
                mEntity.Address4 = value;
                OnPropertyChanged("Address4");
            }
        }

        public string Postcode
        {
            get { return mEntity.Postcode; }
            set
            {
                mEntity.Postcode = value;
                OnPropertyChanged("Postcode");
            }
        }

        public int ProjectId
        {
            get { return mEntity.ProjectId; }
            set
            {
                mEntity.ProjectId = value;
                OnPropertyChanged("ProjectId");
            }
        }

        public String FormattedAddress {
            get {
                StringBuilder sbFormatted = new StringBuilder();
                sbFormatted.Append(mEntity.Address1);
                if (!String.IsNullOrEmpty(mEntity.Address2)) {
                    sbFormatted.Append(", " + mEntity.Address2);
                }
                if (!String.IsNullOrEmpty(mEntity.Address3))
                {
                    sbFormatted.Append(", " + mEntity.Address3);
                }
                if (!String.IsNullOrEmpty(mEntity.Address4))
                {
                    sbFormatted.Append(", " + mEntity.Address4);
                }
                sbFormatted.Append(", " + mEntity.Postcode);
                mFormattedAddress = sbFormatted.ToString();
                return mFormattedAddress;
            }
            set {
                mFormattedAddress = value;
                OnPropertyChanged("FormattedAddress");
            }
        }

        public string Statistics
        {
            get { return mStats; }
            set 
            { 
                mStats = value;
                OnPropertyChanged("Statistics");
            }
        }

        public string AppointmentTime_Scheduled
        {
            get { return mAppointmentTime_Scheduled; }
            set 
            { 
                mAppointmentTime_Scheduled = value;
                OnPropertyChanged("AppointmentTime_Scheduled");
            }
        }

        public string AppointmentTime_NotScheduled
        {
            get { return mAppointmentTime_NotScheduled; }
            set { 
                mAppointmentTime_NotScheduled = value;
                OnPropertyChanged("AppointmentTime_NotScheduled");
            }
        }

        public string Visited
        {
            get { return mVisited; }
            set { 
                mVisited = value;
                OnPropertyChanged("Visited");
            }
        }

        public string NotVisited
        {
            get { return mNotVisited; }
            set
            {
                mNotVisited = value;
                OnPropertyChanged("NotVisited");
            }
        }

        /* STATIC HELPERS START */

        public static Address NewAddress(int projectId, string uprn, string address1, string postcode, string address2 = null, string address3 = null, string address4 = null) {
            // Inserts at once with the default connection. Unset optional lines are stored as null
            // rather than the "" that InitData uses.
            EntityAddress newAddress = new EntityAddress {
                ProjectId = projectId,
                UPRN = uprn,
                Address1 = address1,
                Address2 = address2,
                Address3 = address3,
                Address4 = address4,
                Postcode = postcode
            };
            LifespanTableAccess<EntityAddress>.Create().Insert(newAddress);
            return new Address(newAddress);
        }

        public static Address CreateFromTransferObject(LifespanSharedConnection connection, int projectId, TransferAddress ta)
        {
            // Starts with Id 0 and only UPRN and LastSyncDate set, so the Save(connection) inside
            // UpdateFromTransferObject takes the insert branch.
            EntityAddress objEntity = new EntityAddress { UPRN = ta.UPRN, LastSyncDate = System.DateTime.Now };
            Address a = new Address(objEntity);
            a.UpdateFromTransferObject(connection, projectId, ta);
            return a;
        }

        /* STATIC HELPERS END */

        /* INTERFACE BASED METHODS START */

        public override void Save()
        {
            // Always updates, whatever the Id; only the connection overload can insert.
            LifespanTableAccess<EntityAddress>.Create().Update(mEntity);
        }

        public override void Save(LifespanSharedConnection connection)
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create(connection);
            // Id 0 marks an entity not yet stored, as produced by InitData or
            // CreateFromTransferObject.
            if (Id == 0)
            {
                objAccess.Insert(mEntity);
            }
            else
            {
                objAccess.Update(mEntity);
            }
        }

        /* INTERFACE BASED METHODS END */

        /* LEGACY METHODS START */

        public EntityAddress GetData()
        {
            return mEntity;
        }

        public void SetData(EntityAddress objData)
        {
            mEntity = objData;
        }

        public bool LoadData(int intId)
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();
            // Reports whether the id exists. On a miss, the current entity is replaced by a blank
            // one, so earlier data on this object is lost.
            bool blnCheck = objAccess.Get(intId) != null;

            if (!blnCheck)
            {
                this.mEntity = this.InitData();
                return blnCheck;
            }

            this.mEntity = objAccess.Get(intId);
            return blnCheck;
        }

        /// <summary>
        /// Overall save function which will insert or update based on if the entity exists within the database Access
        /// Flags the address list for refresh, if inserted
        /// </summary>
        public void SaveData()
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();
            // Decides by querying the database for the Id, whereas Save(connection) only tests Id
            // == 0. Only the update branch stamps ModifiedOn.
            if (objAccess.Get(mEntity.Id) == null)
            {
                objAccess.Insert(mEntity);
                General.AddressListRefresh = true;
            }
            else
            {
                mEntity.ModifiedOn = DateTime.Now;
                objAccess.Update(mEntity);
            }
        }

        /// <summary>
        /// Deletes an entity instance from the database if it is existing within the database Access
        /// </summary>
        public void DeleteData()
        {
            LifespanTableAccess<EntityAddress> objAccess = LifespanTableAccess<EntityAddress>.Create();
            if (objAccess.Get(mEntity.Id) != null)
            {
                objAccess.Delete(mEntity);
            }
        }

        /* LEGACY METHODS END */

        public TransferAddress ToTransferObject()
        {
            // Copies UPRN and the address lines only; ProjectId, Id and Safeguard are not carried.
            TransferAddress tProject = new TransferAddress
            {
                UPRN = UPRN,
                AddressLine1 = Address1,
                AddressLine2 = Address2,
                AddressLine3 = Address3,
                AddressLine4 = Address4,
                PostCode = Postcode
            };
            return tProject;
        }

        public void UpdateFromTransferObject(LifespanSharedConnection connection, int projectId, TransferAddress obj)
        {
            // Each assignment goes through its property setter, so every field raises
            // PropertyChanged before the save. UPRN is left unchanged, and the save at the end
            // uses the caller's shared connection.
            ProjectId = projectId;
            Address1 = obj.AddressLine1;
            Address2 = obj.AddressLine2;
            Address3 = obj.AddressLine3;
            Address4 = obj.AddressLine4;
            Postcode = obj.PostCode;
            Save(connection);
        }

        public void SetSafeGuard(bool enabled)
        {
            // Writes the entity directly, with no PropertyChanged notification; the flag is stored
            // only when a later save runs.
            mEntity.Safeguard = enabled;
        }

        protected void OnPropertyChanged(string propName)
        {
            // Skips raising the event when nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
    }
}
