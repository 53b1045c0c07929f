/*
 * Declares a platform hook that returns a SQLite-net connection for a given database file name.
 */
using SQLite;

namespace RalneTix
{
    /// <summary>
    /// Interface to get SQLite db
    /// </summary>
    public interface ISQLite
    {
        SQLiteConnection GetConnection(string filename);
    }
}
