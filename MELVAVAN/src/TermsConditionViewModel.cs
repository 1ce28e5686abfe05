/*
 * Backs the terms page. Its texts come from JallatixResource strings. Accepting stores Accepted on
 * the local member and replaces the whole main page with RootPage, so there is no going back to
 * the terms.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace MELVAVAN
{
	class TermsConditionViewModel : BaseViewModel
	{
		/// <summary>
		/// AcceptTermsConditions of a member who has accepted the terms.
		/// </summary>
		public const string Accepted = "true";

		Xamarin.Forms.INavigation navigation;

		public TermsConditionViewModel(Xamarin.Forms.INavigation _navigation)
		{
			navigation = _navigation;
			AcceptTermsCondition = new Command(() =>
			{
				// The value is stored before the page switch so that on the next launch App's
				// constructor sees Accepted and goes straight to RootPage.
				DatabaseBuilder.UpdateLoginInfo(Accepted);
				Application.Current.MainPage = new RootPage();
			});
		}

		public string Heading { get { return JallatixResource.ResourceManager.GetString("Heading"); } }
		public string paragraph1 { get { return JallatixResource.ResourceManager.GetString("paragraph1"); } }
		public string paragraph2 { get { return JallatixResource.ResourceManager.GetString("paragraph2"); } }
		public string paragraph3 { get { return JallatixResource.ResourceManager.GetString("paragraph3"); } }
		public string paragraph4 { get { return JallatixResource.ResourceManager.GetString("paragraph4"); } }

		public ICommand AcceptTermsCondition { get; }
	}
}
