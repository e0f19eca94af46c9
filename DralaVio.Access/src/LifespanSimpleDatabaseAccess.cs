using System.Collections.Generic;


namespace DralaVio.Access
{
    /// <summary>
    /// Provides access to the database.
    /// </summary>
    public class LifespanSimpleDatabaseAccess
    {
        public const string DATABASE_NAME = "fendalix.db";

        /// <summary>
        /// Either owned by this instance or borrowed from a LifespanSharedConnection. This class
        /// never disposes it.
        /// </summary>
        DralaVioDatabase mDb;
        internal DralaVioDatabase Database
        {
            get { return mDb; }
        }

        internal LifespanSimpleDatabaseAccess()
        {
            mDb = new DralaVioDatabase();
        }
        /// <summary>
        /// Shares the connection's open transaction, so statements run here commit or roll back
        /// with it.
        /// </summary>
        internal LifespanSimpleDatabaseAccess(LifespanSharedConnection db)
        {
            mDb = db.mDatabase;
        }

        /// <summary>
        /// Creates an instance of <b>LifespanSimpleDatabaseAccess</b>
        /// </summary>
        /// <returns>Instance of <b>LifespanSimpleDatabaseAccess</b></returns>
        public static LifespanSimpleDatabaseAccess Create()
        {
            return new LifespanSimpleDatabaseAccess();
        }
        /// <summary>
        /// Creates an instance of <b>LifespanSimpleDatabaseAccess</b>
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>Instance of <b>LifespanSimpleDatabaseAccess</b></returns>
        public static LifespanSimpleDatabaseAccess Create(LifespanSharedConnection connection)
        {
            return new LifespanSimpleDatabaseAccess(connection);
        }

        /// <summary>
        /// Exectues a given SQL string that returns a single value.
        /// </summary>
        /// <param name="sql">The SQL string.</param>
        /// <returns>The value that was returned.</returns>
        public string ReadValue(string sql)
        {
            // The SQL is run as given with no parameters, so any value put into it must already be
            // escaped by the caller.
            var value = mDb.Connection.ExecuteScalar<string>(sql);
            return value;
        }

        /// <summary>
        /// Exectues a given SQL string that returns a single <typeparamref name="T"/> value.
        /// </summary>
        /// <param name="sql">The SQL string.</param>
        /// <returns>The value that was returned.</returns>
        public T ReadValue<T>(string sql) where T : struct
        {
            // Limited to value types, so the result is never null. An empty result yields
            // default(T).
            T value = mDb.Connection.ExecuteScalar<T>(sql);
            return value;
        }
        /// <summary>
        /// Exectues a given SQL string and converts the returned rows.
        /// </summary>
        /// <typeparam name="T">The <typeparamref name="T"/> to convert the rows to.</typeparam>
        /// <param name="sql">The SQL string.</param>
        /// <returns>An IList with instances of <typeparamref name="T"/>.</returns>
        public IList<T> ReadIntoList<T>(string sql) where T : new()
        {
            var values = mDb.Connection.Query<T>(sql);
            return values;
        }

        /// <summary>
        /// Exectues a given SQL string that has no return value.
        /// </summary>
        /// <param name="sql">The SQL string.</param>
        public void Execute(string sql)
        {
            mDb.Connection.Execute(sql);
        }
    }
}
