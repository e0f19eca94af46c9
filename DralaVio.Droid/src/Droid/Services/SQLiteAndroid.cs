using DralaVio.Access;
using SQLite;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Services.SQLiteAndroid))]

namespace DralaVio.Droid.Services
{
    public class SQLiteAndroid : ISQLite
    {
        #region Methods

        /// <summary>
        /// Opens the database at the app's database path, creating the file if needed. FullMutex
        /// serialises use of the connection across threads, and the last argument stores DateTime
        /// values as ticks.
        /// </summary>
        public SQLiteConnection GetConnection(string dbName)
        {
            // Get the path of database file
            string dbPath = GetDatabasePath(dbName);

            // Create folder if does not exist
            string folderPath = System.IO.Path.GetDirectoryName(dbPath);

            // SQLite creates the database file but not missing parent folders, so the folder must
            // exist before the connection opens.
            if (!System.IO.Directory.Exists(folderPath))
            {
                System.IO.Directory.CreateDirectory(folderPath);
            }

            // Create or Open database connection file.
            var sqlite2 = new SQLiteConnection(dbPath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, true);
            return sqlite2;
        }

        public string GetDatabasePath(string dbName)
        {
            // Android specific code
            return Android.App.Application.Context.GetDatabasePath(dbName).AbsolutePath;
        }

        #endregion
    }
}
