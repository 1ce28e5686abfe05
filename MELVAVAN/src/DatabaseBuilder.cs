using System;
using Acr.UserDialogs;
using SQLite;
using System.Linq;
using Xamarin.Forms;
using MELVAVAN;

namespace MELVAVAN
{
    /// <summary>
    /// Every call opens its connection through the platform ISQLite service registered with
    /// DependencyService.
    /// </summary>
    public class DatabaseBuilder
    {
        /// <summary>
        /// Gets the database connection.
        /// </summary>
        /// <returns>The database connection.</returns>
        public static SQLite.SQLiteConnection GetDbConnection()
           {
            return DependencyService.Get<ISQLite>().GetConnection();
        }

        /// <summary>
        /// Creates the database.
        /// </summary>
        /// <returns><c>true</c>, if database was created, <c>false</c> otherwise.</returns>
        public static bool CreateDatabase()
        {
            // Stays false unless opening the connection completes; failures show an alert instead
            // of throwing.
            bool isSuccess = false;
            try
            {
                GetDbConnection();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert(ex.Message);
            }
            return isSuccess;
        }
        /// <summary>
        /// Creates the tables.
        /// </summary>
        /// <returns><c>true</c>, if tables was created, <c>false</c> otherwise.</returns>
        public static bool CreateTables()
        {
            bool isSuccess = false;
            try
            {
                // CreateTable leaves existing tables as they are, so this may run on every start.
                var connection = GetDbConnection();
                connection.CreateTable<Users>();
                connection.CreateTable<PushNotificationModel>();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.Alert(ex.Message, "Database Error", "OK");
            }
            return isSuccess;
        }


        /// <summary>
        /// Returns null when no settings row has been saved yet.
        /// </summary>
        public static PushNotificationModel GetPushNotificationInfo()
        {
            return GetDbConnection().Table<PushNotificationModel>().Select(i => i).FirstOrDefault();
        }
        public static void SavePushNotificationInfo(PushNotificationModel Resinfo)
        {
            // Clearing first keeps at most one settings row, which the getter reads with
            // FirstOrDefault.
            GetDbConnection().DeleteAll<PushNotificationModel>();
            GetDbConnection().Insert(Resinfo);
        }
        public static void ClearLoginInfo()
    {
        GetDbConnection().DeleteAll<Users>();
    }
    /// <summary>
    /// Saves the register info.
    /// </summary>
    /// <param name="UserInfo">User info.</param>
    public static void SaveRegisterInfo(Users UserInfo)
    {
        // Register and SaveUserInfo replace the stored user, so only one Users row remains.
        GetDbConnection().DeleteAll<Users>();
        GetDbConnection().Insert(UserInfo);
    }
    
    /// <summary>
    /// Saves the login info.
    /// </summary>
    /// <param name="logininfo">Logininfo.</param>
    public static void SaveLogedinInfo(Users logininfo)
    {
        // Adds a row without clearing, so GetLogedinInfo may return an older row.
        GetDbConnection().Insert(logininfo);
    }
    
    
    public static void SaveUserInfo(Users logininfo)
    {
            GetDbConnection().DeleteAll<Users>();
        GetDbConnection().Insert(logininfo);
    }
    /// <summary>
    /// Gets the login info.
    /// </summary>
    /// <returns>The login info.</returns>
    public static Users GetLogedinInfo()
    {
        // Returns null when nobody is signed in or the table is empty.
        return GetDbConnection().Table<Users>().Select(i => i).FirstOrDefault();
    }

    /// <summary>
    /// Updates the login info.
    /// </summary>
    /// <param name="AcceptTermsConditions">Accept terms conditions.</param>
    public static void UpdateLoginInfo(string AcceptTermsConditions)
    {
        GetDbConnection().Execute("UPDATE Users SET AcceptTermsConditions = ?", AcceptTermsConditions);
    }
        
   }
}
