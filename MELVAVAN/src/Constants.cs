/*
 * Holds shared static settings for a REST service: an address template and credentials.
 */
namespace MELVAVAN
{
    public static class Constants
    {
        /// <summary>
        /// The {0} placeholder is a composite-format slot filled in before use.
        /// </summary>
        public static string RestUrl = "http://developer.xamarin.com:8081/api/todoitems/{0}";

        public static string Username = "api-user";
        public static string Password = "<password>";
    }
}
