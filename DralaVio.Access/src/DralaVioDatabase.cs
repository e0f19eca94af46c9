/*
 * Wraps one SQLite connection to the local database file, opened through the platform ISQLite
 * service, and drives schema creation and test seeding over it. Transactions run on a fresh
 * connection: TransStart closes and reopens it before beginning, and TransEnd commits and then
 * drops it, so Connection is null between the two until reopened. CreateDatabase builds the tables
 * for a given version and records that version in one transaction. Disposal releases the
 * connection only on an explicit Dispose, never from the finalizer.
 */
using DralaVio.Access.Entities;
using SQLite;
using System;
using Xamarin.Forms;

namespace DralaVio.Access
{
    /// <summary>
    /// Mobile Database
    /// </summary>
    internal partial class DralaVioDatabase : IDisposable
    {
        #region Constants

        /// <summary>
        /// File name handed to the platform ISQLite service each time ConnectionOpen runs.
        /// </summary>
        internal const string DATABASE_NAME = "fendalix.db";

        private const bool bTestVersion = false;
        /// <summary>
        /// Owner id stamped on every seeded module row; it matches the Id 1 given to the seeded
        /// user.
        /// </summary>
        private const int intUserId = 1;

        private const ushort MIN_DATABASE_VERSION = 1;
        private const uint DATABASE_VERSION = 7;
        /// <summary>
        /// Fixed primary key of the single version row, so each stored version overwrites the
        /// previous one.
        /// </summary>
        private const uint VERSION_ID = 1;

        #endregion

        #region Properties

        /// <summary>
        /// Returns whatever connection is current; this is null after ConnectionClose or TransEnd
        /// until ConnectionOpen or TransStart runs again.
        /// </summary>
        public SQLiteConnection Connection
        {
            get
            {
                return mConnection;
            }
        }

        #endregion

        #region Vars

        private SQLiteConnection mConnection;

        #endregion

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        public DralaVioDatabase()
        {
            GetConnection();
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~DralaVioDatabase()
        {
            // Passes false so the finalizer never touches the managed connection, which may
            // already have been finalized.
            Dispose(false);
        }

        #endregion

        #region IDisposable

        private bool _disposed = false;

        public void Dispose()
        {
            Dispose(true);
            // suppress finalization
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool dispose)
        {
            // Makes repeated Dispose calls, and a finalizer run after Dispose, do nothing.
            if (_disposed) return;

            if (dispose
                && mConnection != null)
            {
                // mConnection is not set to null here, so Connection still returns the disposed
                // object afterwards.
                mConnection.Dispose();
            }

            _disposed = true;
        }

        #endregion

        #region Methods

        #region Connection

        protected void ConnectionOpen()
        {
            // Replaces the field without closing any connection already held, so callers close
            // first, as TransStart does.
            mConnection = DependencyService.Get<ISQLite>().GetConnection(DATABASE_NAME);
        }

        protected void ConnectionClose()
        {
            // The null check makes a second call do nothing, because the field is cleared below
            // after closing.
            if (mConnection != null)
            {
                mConnection.Close();
                mConnection.Dispose();
                mConnection = null;
            }
        }

        #endregion

        #region Transactions
        private void TransStart()
        {
            // force garbage collect to help prevent issues with parallel transactions
            GC.Collect();
            // close and open connection
            ConnectionClose();
            // Reopening gives every transaction a connection of its own rather than one left over
            // from an earlier unit of work.
            ConnectionOpen();
            // start a transaction
            mConnection.BeginTransaction();
        }

        /// <summary>
        /// Must follow TransStart on the same instance, since it commits on the connection that
        /// TransStart opened and then closes it. No rollback happens here, so if Commit throws, the
        /// connection stays open.
        /// </summary>
        private void TransEnd()
        {
            // commit transaction
            mConnection.Commit();

            // close connection
            ConnectionClose();

            // force garbage collect to help prevent issues with parallel transactions
            GC.Collect();
        }

        /// <summary>
        /// Works on the connection already held and opens none, so mConnection must be open before
        /// the call. The tables, any seed rows and the version row commit together or not at all,
        /// so a failure never leaves a stored version without its tables.
        /// </summary>
        private void CreateDatabase(uint version)
        {
            try
            {
                // start a transaction
                mConnection.BeginTransaction();

                // create tables
                OnCreateDatabase(version);

                // store version number
                StoreDatabaseVersion(version);

                // commit transaction
                mConnection.Commit();

            }
            catch (SQLiteException)
            {
                // rollback transaction
                mConnection.Rollback();

                // rethrow exception
                throw;
            }
            catch (Exception)
            {
                // rollback transaction
                mConnection.Rollback();

                // rethrow exception
                throw;
            }
        }

        /// <summary>
        /// Only version 1 creates anything. For any other number this does nothing, yet
        /// CreateDatabase still stores that number as the version. It is virtual, so a subclass can
        /// supply other schema steps.
        /// </summary>
        protected virtual void OnCreateDatabase(uint version)
        {
            // For example, CreateDatabase(1) creates the listed tables and the test rows, then
            // stores Version 1 under Id 1.
            if (version == 1)
            {
                mConnection.CreateTable<EntityModules>();
                mConnection.CreateTable<EntityUser>();
                mConnection.CreateTable<EntitySyncHistory>();
                mConnection.CreateTable<EntitySyncHistoryItem>();
                mConnection.CreateTable<EntityLookupProjectIXDAZO>();
                mConnection.CreateTable<EntityLookupAssignToIXDAZO>();
                mConnection.CreateTable<EntityLookupTenantChoiceKB>();
                mConnection.CreateTable<EntityLookupClassification1IXDAZO>();
                mConnection.CreateTable<EntityLookupClassification2IXDAZO>();
                mConnection.CreateTable<EntityLookupClassification3IXDAZO>();
                mConnection.CreateTable<EntityLookupRateIXDAZO>();
                mConnection.CreateTable<EntityLookupAttributeIXDAZO>();
                mConnection.CreateTable<EntityLookupValueIXDAZO>();
                mConnection.CreateTable<EntityAddress>();
                mConnection.CreateTable<EntityAttachment>();
                mConnection.CreateTable<EntityPreEntry>();
                mConnection.CreateTable<EntityTenantProfile>();
                mConnection.CreateTable<EntityTenantChoiceKB>();
                mConnection.CreateTable<EntityWhiteGoods>();
                mConnection.CreateTable<EntityDisabledAdaptations>();
                mConnection.CreateTable<EntityWorkIXDAZO>();
                mConnection.CreateTable<EntityPropertyInformationIXDAZO>();
                mConnection.CreateTable<EntityAppointment>();

                // create some values for testing
                FillLookupTables_TEST_TenantChoiceKB();
            }
        }

        /// <summary>
        /// With VERSION_ID fixed at 1, storing version 7 after version 1 replaces that row's
        /// Version and CreatedOn rather than adding a second row.
        /// </summary>
        protected void StoreDatabaseVersion(uint version)
        {
            // populate class object
            EntityVersion objEntity = new EntityVersion();
            // Local time of the write, not of the first creation, because every store replaces the
            // row.
            objEntity.CreatedOn = DateTime.Now;
            objEntity.Id = VERSION_ID;
            objEntity.Version = version;

            // store version data
            mConnection.InsertOrReplace(objEntity);
        }

        protected void FillUserTable_TEST()
        {
            // Id 1 matches intUserId, which keeps the seeded module rows tied to this user.
            mConnection.Insert(new EntityUser { Id = 1, CompanyName = "Example Builders Ltd", Username = "Guest", Forename = "Guest", Surname = "User", PasswordHash = "", AccessToken = "", LoginTime = DateTime.Now });
        }

        /// <summary>
        /// Adds one EntityModules row per listed module, all owned by intUserId. It uses Insert
        /// rather than InsertOrReplace, so running it again does not overwrite existing rows.
        /// </summary>
        protected void FillModulesTable_TEST()
        {
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_TenantProfile });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_TenantChoicesKB });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_TenantChoicesED });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_WhiteGoods });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_DisabledAdaptations });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_PreEntry });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_Contractor });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Residence_Staff });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Programme_Programme });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Programme_Monitoring });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Programme_EOT });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.SOR_PreStart });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.SOR_Survey });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.SOR_Works });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.SOR_Validation });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Quality_Handover });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.Quality_Defects });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.HS_Accidents });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.HS_Audit });
            mConnection.Insert(new EntityModules { UserId = intUserId, Module = ModuleName.GeneralInformation });
        }
        #endregion

        #endregion
    }
}
