using SQLite;

namespace MELVAVAN
{
	/// <summary>
	/// SQLite table for the registered member; the portal gives JallatixRegistrationNo.
	/// </summary>
	[Table("Users")]
	public class Users
	{
		[PrimaryKey]
		[AutoIncrement]
		public int Id { get; set; }
		public string UserName { get; set; }
		public string EmailID { get; set; }
		public string ContactNo1 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Nationality { get; set; }
		public string JallatixRegistrationNo { get; set; }
		public string AcceptTermsConditions { get; set; }
	}
}
