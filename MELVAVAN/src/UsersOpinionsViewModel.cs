/*
 * Loads today's question and the opinions on it as soon as it is built, and posts the member's
 * opinion on that question. QuestionID, set by the load, links the two: both the opinions request
 * and the posted Opinion use it. If the question fails to load, no opinions are requested. After a
 * successful post the box clears and the load runs again.
 */
using System.Collections.Generic;
using Acr.UserDialogs;

namespace MELVAVAN
{
	class UsersOpinionsViewModel : BaseViewModel
	{
		Xamarin.Forms.INavigation navigation;
		RestService restService = new RestService();

		string todayQustion;
		int questionID;
		List<Opinion> lstCommon;
		string publicOpinion;

		public UsersOpinionsViewModel(Xamarin.Forms.INavigation _navigation)
		{
			navigation = _navigation;
			// The async void load is not awaited, so the constructor returns with empty
			// properties, which fill in when the replies arrive.
			LoadOpinions();
		}

		public string TodayQustion
		{
			get { return todayQustion; }
			set { todayQustion = value; OnPropertyChanged(nameof(TodayQustion)); }
		}

		public int QuestionID
		{
			get { return questionID; }
			set { questionID = value; OnPropertyChanged(nameof(QuestionID)); }
		}

		public List<Opinion> LstCommon
		{
			get { return lstCommon; }
			set { lstCommon = value; OnPropertyChanged(nameof(LstCommon)); }
		}

		public string PublicOpinion
		{
			get { return publicOpinion; }
			set { publicOpinion = value; OnPropertyChanged(nameof(PublicOpinion)); }
		}

		/// <summary>
		/// Today's question, then all opinions on it, oldest first.
		/// </summary>
		async void LoadOpinions()
		{
			var question = await restService.GetAsync<Question>("question");
			if (!question.IsSuccess)
			{
				UserDialogs.Instance.Alert(question.Message, "Error", "OK");
				return;
			}
			QuestionID = question.Data.QuestionID;
			TodayQustion = question.Data.TodayQustion;
			// The id goes into the path: for example, QuestionID 7 requests opinions/7.
			var opinions = await restService.GetAsync<List<Opinion>>("opinions/" + QuestionID);
			if (!opinions.IsSuccess)
			{
				UserDialogs.Instance.Alert(opinions.Message, "Error", "OK");
				return;
			}
			LstCommon = opinions.Data;
		}

		public async void ExecutesubmitOpinion()
		{
			if (string.IsNullOrWhiteSpace(PublicOpinion))
			{
				UserDialogs.Instance.Alert("Please enter your opinion");
				return;
			}
			var result = await restService.PostAsync<Opinion>("opinions", new Opinion { QuestionID = QuestionID, JallatixRegistrationNo = DatabaseBuilder.GetLogedinInfo().JallatixRegistrationNo, PublicOpinion = PublicOpinion });
			if (!result.IsSuccess)
			{
				UserDialogs.Instance.Alert(result.Message, "Error", "OK");
				return;
			}
			PublicOpinion = string.Empty;
			// The reload fetches the question again as well as the list, so the new opinion
			// appears.
			LoadOpinions();
		}
	}
}
