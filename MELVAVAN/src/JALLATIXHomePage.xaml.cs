/*
 * Home tabs bound to a HomePageViewModel that shows the stored member's user name.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MELVAVAN
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class JALLATIXHomePage : TabbedPage
	{
		public JALLATIXHomePage()
		{
			InitializeComponent();
			BindingContext = new HomePageViewModel(Navigation) { UserName = DatabaseBuilder.GetLogedinInfo().UserName };
		}
	}
}
