// Stand-in for Acr.UserDialogs, which can't be had here: the alerts and the loading indicator
// show as lines on the phone stand-in's screen.
using Android.App;
using Xamarin.Forms.Platform.Android;

namespace Acr.UserDialogs
{
	public class UserDialogs
	{
		/// <summary>
		/// Null until Init, as with the real library.
		/// </summary>
		public static UserDialogs Instance { get; private set; }

		public static void Init(Activity activity)
		{
			Instance = new UserDialogs();
		}

		public void Alert(string message, string title = null, string okText = "OK")
		{
			PhoneServices.Show("alert: " + (title == null ? "" : title + ": ") + message + " [" + okText + "]");
		}

		public void ShowLoading()
		{
			PhoneServices.Show("loading shown");
		}

		public void HideLoading()
		{
			PhoneServices.Show("loading hidden");
		}
	}
}
