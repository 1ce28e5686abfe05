/*
 * Lets shared code, via DependencyService in App.OnStart, ask MainActivity to register for push
 * notifications.
 */
using MELVAVAN.Droid;

[assembly: Xamarin.Forms.Dependency(typeof(PushNotification))]
namespace MELVAVAN.Droid
{
    public class PushNotification : IPushNotification
    {
        public void RegisterForPushNotifications()
        {
            MainActivity.RegisterForPushNotifications();
        }
    }
}
