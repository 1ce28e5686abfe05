/*
 * Maps one stored registration token to a table row with an auto-incremented key.
 */
using SQLite;

namespace MELVAVAN
{
    [Table("PushNotificationModel")]
    public class PushNotificationModel
    {
        [PrimaryKey]
        [AutoIncrement]
        public int Id { get; set; }
        public string ResistrationToken { get; set; }
    }
}
