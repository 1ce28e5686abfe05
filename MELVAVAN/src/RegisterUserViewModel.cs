/*
 * Registers a new member. The form's fields are posted to the portal's users resource. The Users
 * it returns, which carries the portal's registration number, is saved locally. Then the terms
 * page is pushed.
 */
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.Forms;

namespace MELVAVAN
{
	class RegisterUserViewModel : BaseViewModel
	{
		Xamarin.Forms.INavigation navigation;
		RestService restService = new RestService();

		public RegisterUserViewModel(Xamarin.Forms.INavigation _navigation)
		{
			navigation = _navigation;
			BTNRegister = new Command(Register);
		}

		/// <summary>
		/// These are plain auto-properties with no change notice: the page writes them and the view
		/// model only reads them.
		/// </summary>
		public string UserName { get; set; }
		public string EmailID { get; set; }
		public string ContactNo1 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Nationality { get; set; }

		public ICommand BTNRegister { get; }

		/// <summary>
		/// The member is stored only with the registration number that the portal gives it.
		/// </summary>
		async void Register()
		{
			// Name and mobile are the only required fields; email, city, state and nationality may
			// be left empty.
			if (string.IsNullOrWhiteSpace(UserName) || string.IsNullOrWhiteSpace(ContactNo1))
			{
				UserDialogs.Instance.Alert("Please enter Name and Mobile");
				return;
			}
			var result = await restService.PostAsync<Users>("users", new Users { UserName = UserName, EmailID = EmailID, ContactNo1 = ContactNo1, City = City, State = State, Nationality = Nationality });
			if (!result.IsSuccess)
			{
				UserDialogs.Instance.Alert(result.Message, "Error", "OK");
				return;
			}
			DatabaseBuilder.SaveRegisterInfo(result.Data);
			await navigation.PushAsync(new TermsCondition());
		}
	}
}
