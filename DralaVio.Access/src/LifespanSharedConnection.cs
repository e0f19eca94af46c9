using System;

using SQLite;

using DralaVio.Access.Entities;

namespace DralaVio.Access
{
    /// <summary>
    /// Provides access to a shared database instance.
    /// </summary>
    public class LifespanSharedConnection : IDisposable
    {
        /// <summary>
        /// Shared with every LifespanSimpleDatabaseAccess created from this connection. They keep
        /// using the same reference, which becomes null here after Dispose.
        /// </summary>
        internal DralaVioDatabase mDatabase;

        /// <summary>
        /// Initializes a new instance of <see cref="LifespanSharedConnection"/>
        /// </summary>
        /// <returns>The <see cref="LifespanSharedConnection"/> to use.</returns>
        public static LifespanSharedConnection Create()
        {
            return new LifespanSharedConnection();
        }

        private bool _disposed = false;

        private LifespanSharedConnection()
        {
            mDatabase = new DralaVioDatabase();
        }
        /// <summary>
        /// The finalizer path neither rolls back nor disposes the database, which it may find
        /// already finalized.
        /// </summary>
        ~LifespanSharedConnection()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes the instance.
        /// </summary>
        /// <remarks>
        /// Internal <b>database</b> will be released.
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
        protected void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // Any transaction still open is rolled back, not committed, when the connection is
                // disposed.
                TransactionRollback();
                mDatabase.Dispose();
                mDatabase = null;
            }

            _disposed = true;
        }

        /// <summary>
        /// Starts a new transaction (if at the same time not already a transaction is pending).
        /// </summary>
        public void TransactionBegin()
        {
            // Does not nest. A second call while a transaction is open does nothing, so the first
            // Commit or Rollback ends the whole unit.
            if (!mDatabase.Connection.IsInTransaction)
                mDatabase.Connection.BeginTransaction();
        }

        /// <summary>
        /// Commits a pending transaction (if at the same time a transaction is pending).
        /// </summary>
        public void TransactionCommit()
        {
            if (mDatabase.Connection.IsInTransaction)
                mDatabase.Connection.Commit();
        }

        /// <summary>
        /// Rollback a pending transaction (if at the same time a transaction is pending).
        /// </summary>
        public void TransactionRollback()
        {
            if (mDatabase.Connection.IsInTransaction)
                mDatabase.Connection.Rollback();
        }
    }
}
