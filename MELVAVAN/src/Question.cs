namespace MELVAVAN
{
	/// <summary>
	/// The portal's question of the day.
	/// </summary>
	public class Question
	{
		public int QuestionID { get; set; }
		public string TodayQustion { get; set; }
	}
}
