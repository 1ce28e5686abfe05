namespace MELVAVAN
{
	/// <summary>
	/// A member's opinion on the question of the day, as the portal keeps it.
	/// </summary>
	public class Opinion
	{
		public int QuestionID { get; set; }
		public string JallatixRegistrationNo { get; set; }
		public string PublicOpinion { get; set; }
	}
}
