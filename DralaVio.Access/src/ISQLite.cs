/*
 * Abstracts opening a sqlite-net connection and resolving a database file path by name.
 */
using SQLite;

namespace DralaVio.Access
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection(string dbName);

        string GetDatabasePath(string dbName);
    }
}
