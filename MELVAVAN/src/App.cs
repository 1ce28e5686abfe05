using Xamarin.Forms;

namespace MELVAVAN
{
	public class App : Application
	{
		public App()
		{
			DatabaseBuilder.CreateDatabase();
			DatabaseBuilder.CreateTables();

			// A new install registers first; a member accepts the terms once before the home page.
			var UserDetail = DatabaseBuilder.GetLogedinInfo();
			if (UserDetail == null)
			{
				MainPage = new NavigationPage(new UserRegister());
			}
			else if (UserDetail.AcceptTermsConditions != TermsConditionViewModel.Accepted)
			{
				MainPage = new TermsCondition();
			}
			else
			{
				MainPage = new RootPage();
			}
		}

		protected override void OnStart()
		{
			DependencyService.Get<IPushNotification>().RegisterForPushNotifications();
		}
	}
}
