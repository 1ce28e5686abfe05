/*
 * Takes a suggestion type and text from the help page and posts them, with the stored member's
 * registration number, to the portal's suggestions resource when BTNHelpSuggestion runs.
 */
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace MELVAVAN
{
	class HelpOpinionViewModel : BaseViewModel
	{
		Xamarin.Forms.INavigation navigation;
		RestService restService = new RestService();

		string suggestionType;
		string suggestionText;

		public HelpOpinionViewModel(Xamarin.Forms.INavigation _navigation)
		{
			navigation = _navigation;
			BTNHelpSuggestion = new Command(SendSuggestion);
		}

		public string SuggestionType
		{
			get { return suggestionType; }
			set { suggestionType = value; OnPropertyChanged(nameof(SuggestionType)); }
		}

		public string SuggestionText
		{
			get { return suggestionText; }
			set { suggestionText = value; OnPropertyChanged(nameof(SuggestionText)); }
		}

		public ICommand BTNHelpSuggestion { get; }

		async void SendSuggestion()
		{
			if (string.IsNullOrWhiteSpace(SuggestionText))
			{
				UserDialogs.Instance.Alert("Please enter your text");
				return;
			}
			// An anonymous object is posted, so the JSON keys are SuggestionType, SuggestionText
			// and JallatixRegistrationNo; the reply body isn't read, hence object.
			var result = await restService.PostAsync<object>("suggestions", new { SuggestionType, SuggestionText, DatabaseBuilder.GetLogedinInfo().JallatixRegistrationNo });
			if (!result.IsSuccess)
			{
				UserDialogs.Instance.Alert(result.Message, "Error", "OK");
				return;
			}
			// The fields clear only after a successful post, so a failed send keeps the text for
			// another try.
			SuggestionType = string.Empty;
			SuggestionText = string.Empty;
			UserDialogs.Instance.Alert("Thank you, your message has been sent");
		}
	}
}
