/*
 * View model that keeps the given navigation object and a user name for binding.
 */
using Xamarin.Forms;

namespace MELVAVAN
{
	class HomePageViewModel : BaseViewModel
	{
		Xamarin.Forms.INavigation navigation;

		string userName;

		public HomePageViewModel(Xamarin.Forms.INavigation _navigation)
		{
			navigation = _navigation;
		}

		public string UserName
		{
			get { return userName; }
			// OnPropertyChanged runs on every set, even when the new value equals the old one.
			set { userName = value; OnPropertyChanged(nameof(UserName)); }
		}
	}
}
