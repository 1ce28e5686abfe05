using System;
using System.IO;
using SQLite;
using MELVAVAN.Droid;

[assembly: Xamarin.Forms.Dependency(typeof(SQLite_Android))]
namespace MELVAVAN.Droid
{
    /// <summary>
    /// The app's database, a SQLite file in the app's personal folder.
    /// </summary>
    public class SQLite_Android : ISQLite
    {
        public SQLiteConnection GetConnection()
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "MELVAVAN.db3");
            return new SQLiteConnection(path);
        }
    }
}
