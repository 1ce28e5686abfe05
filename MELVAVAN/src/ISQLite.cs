/*
 * Declares one call that hands out an SQLite database connection.
 */
using SQLite;

namespace MELVAVAN
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
