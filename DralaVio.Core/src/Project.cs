using DralaVio.Access;
using DralaVio.Access.Entities;
using System;
using System.Linq;

namespace DralaVio.Core
{
    /// <summary>
    /// Represents a project we're working with
    /// </summary>
    public class Project
    {
        private string mGroupName;

        /// <summary>
        /// Gets or sets the project name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the project group name
        /// </summary>
        public string GroupName
        {
            get
            {
                // Null, empty and whitespace-only names all read back as the placeholder. Save
                // writes the backing field, so the placeholder is never stored.
                if (!string.IsNullOrWhiteSpace(mGroupName)) return mGroupName;
                return "Not in any group";
            }

            set
            {
                mGroupName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the project ID
        /// </summary>
        public int PID { get; set; }

        /// <summary>
        /// Gets or sets the amount of addresses the project shows
        /// </summary>
        public int AddressCount { get; set; }

        /// <summary>
        /// Gets or sets whether the project is downloaded to the device
        /// </summary>
        public bool IsDownloaded { get; internal set; }

        /// <summary>
        /// Gets or sets the amount of addresses that has been downloaded
        /// </summary>
        public int DownloadCount { get; private set; }

        /// <summary>
        /// Gets or sets how many percent we've downloaded
        /// </summary>
        public int DownloadCountPercent
        {
            // This is addresses on the device against the address count reported for the project.
            // It can go above 100 if the local count is higher.
            get { return ToPercent(DownloadCount, AddressCount); }
        }

        /// <summary>
        /// Gets or sets the amount of modified addresses
        /// </summary>
        public int ModifiedCount { get; private set; }

        /// <summary>
        /// Gets or sets how many percent we've uploaded
        /// </summary>
        public int ModifiedCountPercent
        {
            // Modified addresses are taken against downloaded ones. For example, 3 modified of 12
            // downloaded gives 25.
            get { return ToPercent(ModifiedCount, DownloadCount); }
        }

        /// <summary>
        /// Creates a new object.
        /// </summary>
        public Project()
        {
            IsDownloaded = false;
        }

        /// <summary>
        /// Creates a new project
        /// </summary>
        /// <param name="entity"></param>
        internal Project(EntityLookupProjectIXDAZO entity)
        {
            Name = entity.ProjectName;
            GroupName = entity.ProjectGroup;
            PID = entity.ProjectId;
            IsDownloaded = true;

            // This runs database queries during construction. Projects built from stored rows
            // therefore hit the database once each.
            LoadStatistics();
        }

        /// <summary>
        /// Saves the project as downloaded.
        /// This will not save the actual project data, just that this project is downloaded (if you're unsure if a project is downloaded or not)
        /// </summary>
        public void Save(LifespanSharedConnection connection)
        {
            // Only the first save writes a row. Once IsDownloaded is true, later name or group
            // changes are not saved here.
            if (!IsDownloaded)
            {
                EntityLookupProjectIXDAZO entity = new EntityLookupProjectIXDAZO();
                entity.ModifiedOn = DateTime.Now;
                // The sync date is set to the same moment as the modification time, marking the
                // download as the last sync.
                entity.LastSyncDate = entity.ModifiedOn;

                entity.ProjectGroup = mGroupName;
                entity.ProjectId = PID;
                entity.ProjectName = Name;

                LifespanTableAccess<EntityLookupProjectIXDAZO> db = LifespanTableAccess<EntityLookupProjectIXDAZO>.Create(connection);
                db.InsertOrReplace(entity);

                IsDownloaded = true;

            }
        }

        /// <summary>
        /// Read statistics from the database
        /// </summary>
        public void LoadStatistics()
        {
            // The counts are zeroed before querying, so a failure leaves them at 0 rather than
            // holding stale values.
            ModifiedCount = 0;
            DownloadCount = 0;

            try
            {
                LifespanSimpleDatabaseAccess db = LifespanSimpleDatabaseAccess.Create();
                DownloadCount = db.ReadValue<int>("SELECT COUNT(*) FROM Address WHERE ProjectId = " + PID);

                ModifiedAddresses modifications = ModifiedAddresses.FindChanges(PID);

                if (modifications.HasChanges)
                    ModifiedCount = modifications.Addresses.Count();

            }
            catch(Exception ex)
            {
                LifespanLogger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Calculates percent
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int ToPercent(int a, int b)
        {
            // A zero or negative total gives 0 instead of dividing by zero. Convert.ToInt32 rounds
            // half to even, so 2.5 becomes 2.
            if (b > 0)
                return Convert.ToInt32((float)a / (float)b * 100d);

            return 0;
        }

    }
}
