/*
 * Declares one hook that implementations use to start push-notification registration.
 */
namespace MELVAVAN
{
    public interface IPushNotification
    {
        void RegisterForPushNotifications();
    }
}
