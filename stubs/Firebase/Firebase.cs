// Stand-in for Firebase (Analytics, Instance ID, Messaging), which can't be had here: the
// instance id issues its own tokens, and a topic subscription shows on the phone's screen.
using System;
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace Firebase.Analytics
{
	public class FirebaseAnalytics
	{
		public static FirebaseAnalytics GetInstance(Context context)
		{
			return new FirebaseAnalytics();
		}
	}
}

namespace Firebase.Iid
{
	public class FirebaseInstanceId
	{
		public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

		/// <summary>
		/// The token held, null until GetToken and after DeleteInstanceId.
		/// </summary>
		public string Token { get; private set; }

		public void DeleteInstanceId()
		{
			Token = null;
		}

		public string GetToken(string senderId, string scope)
		{
			if (Token == null)
			{
				Token = senderId + ":" + Guid.NewGuid().ToString("N");
			}
			return Token;
		}
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessaging
	{
		public const string InstanceIdScope = "FCM";

		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

		public void SubscribeToTopic(string topic)
		{
			PhoneServices.Show("push: subscribed to topic " + topic);
		}
	}
}
