/*
 * Hosts the Xamarin.Forms app on Android and sets up push notifications. OnCreate initializes
 * Forms and dialogs, keeps any notification text and id from the launching intent, publishes
 * itself as Instance, then loads App. RegisterForPushNotifications reaches the activity through
 * Instance to get a new Firebase token, store it and subscribe to the "all" topic.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Support.V4.Content;
using Firebase.Analytics;
using Firebase.Iid;
using Firebase.Messaging;

namespace MELVAVAN.Droid
{
    [Activity(Label = "MELVAVAN", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = false,
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,ScreenOrientation=ScreenOrientation.Portrait)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        string notificationText = string.Empty;
        FirebaseAnalytics firebaseAnalytics;
        static bool isAllowPermission = false;
        int notificationValue = 0;
        public static MainActivity Instance;

        protected override void OnCreate(Bundle bundle)
        {
            // Tab and toolbar layouts are assigned before base.OnCreate, which uses them when
            // building the activity's views.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            Xamarin.Forms.Forms.Init(this, bundle);

            base.OnCreate(bundle);

            // RegisterForPushNotifications depends on this handle, which stays null until the
            // activity has been created.
            Instance = this;

            Acr.UserDialogs.UserDialogs.Init(this);
            if (Intent.Extras != null)
            {
                notificationText = Intent.Extras.GetString("MessageText");
                var notificationId = Intent.Extras.GetString("MID");
                // Convert.ToInt32 returns 0 for a null string, so extras without MID leave the
                // value at 0.
                notificationValue = Convert.ToInt32(notificationId);
                    }
            else
            {
                notificationValue = 0;
            }
            LoadApplication(new App());
        }
        public static void RegisterForPushNotifications()
        {
            Instance.RegisterPushNotifications();
        }

        private void RegisterPushNotifications()
        {
            firebaseAnalytics = FirebaseAnalytics.GetInstance(this);
            var instanceId = FirebaseInstanceId.Instance;
            // Deleting the instance id first makes GetToken below issue a new registration token
            // instead of returning the cached one.
            instanceId.DeleteInstanceId();
            DatabaseBuilder.SavePushNotificationInfo(new PushNotificationModel { ResistrationToken = instanceId.GetToken(GetString(Resource.String.gcm_defaultSenderId), FirebaseMessaging.InstanceIdScope) });
            FirebaseMessaging.Instance.SubscribeToTopic("all");
        }
    }
}
