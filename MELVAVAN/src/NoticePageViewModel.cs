/*
 * View model of the notice page; it only keeps the page's navigation.
 */
namespace MELVAVAN
{
	class NoticePageViewModel : BaseViewModel
	{
		Xamarin.Forms.INavigation navigation;

		public NoticePageViewModel(Xamarin.Forms.INavigation _navigation)
		{
			navigation = _navigation;
		}
	}
}
