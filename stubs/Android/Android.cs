// Stand-in for the Android types that MainActivity uses, which can't be had here. The phone
// stand-in (stubs/Device) makes the activity and calls PerformCreate and PerformStart, as
// Android does when it starts an activity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.Content
{
	public class Context
	{
	}

	public class Intent
	{
		/// <summary>
		/// Null when the intent carries no extras.
		/// </summary>
		public Bundle Extras { get; set; }
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400
	}

	public enum ScreenOrientation
	{
		Portrait = 1
	}
}

namespace Android.OS
{
	public class Bundle
	{
		Dictionary<string, string> values = new Dictionary<string, string>();

		public string GetString(string key)
		{
			values.TryGetValue(key, out var value);
			return value;
		}

		public void PutString(string key, string value)
		{
			values[key] = value;
		}
	}
}

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	public class Activity : Context
	{
		public Intent Intent { get; set; }

		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		protected virtual void OnStart()
		{
		}

		public void PerformCreate(Bundle savedInstanceState)
		{
			OnCreate(savedInstanceState);
		}

		public void PerformStart()
		{
			OnStart();
		}

		/// <summary>
		/// The string that the app's Resources/values/strings.xml (embedded as strings.xml) holds
		/// under the name that its Resource.String class gives the id.
		/// </summary>
		public string GetString(int resId)
		{
			var assembly = GetType().Assembly;
			var name = assembly.GetTypes().Where(t => t.Name == "String" && t.DeclaringType?.Name == "Resource")
				.SelectMany(t => t.GetFields()).First(f => (int)f.GetValue(null) == resId).Name;
			using (var stream = assembly.GetManifestResourceStream("strings.xml"))
			{
				return XDocument.Load(stream).Root.Elements("string").First(e => (string)e.Attribute("name") == name).Value;
			}
		}
	}
}

namespace Android.Provider
{
	public static class Settings
	{
	}
}

namespace Android.Support.V4.Content
{
	public static class ContextCompat
	{
	}
}
