// Stand-in for Xamarin.Forms' Android platform, which can't be had here: Forms.Init gives
// Xamarin.Forms the phone's services (PhoneServices: the main thread's loop, timers, the browser),
// and FormsAppCompatActivity holds the application it loads. Pages are shown by stubs/Device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void Init(Context activity, Bundle bundle)
		{
			var services = new Platform.Android.PhoneServices();
			SynchronizationContext.SetSynchronizationContext(services);
			Device.PlatformServices = services;
			ExpressionSearch.Default = new Platform.Android.PhoneExpressionSearch();
			DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsAppCompatActivity : global::Android.App.Activity
	{
		Application application;

		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		protected override void OnStart()
		{
			application.SendStart();
		}

		protected void LoadApplication(Application application)
		{
			this.application = application;
		}
	}

	public class SystemResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources()
		{
			return new ResourceDictionary();
		}
	}

	/// <summary>
	/// Finds the objects of a type that an expression reads from its closure, as the views that a
	/// RelativeLayout constraint depends on.
	/// </summary>
	public class PhoneExpressionSearch : ExpressionVisitor, IExpressionSearch
	{
		List<object> results;
		Type targetType;

		public List<T> FindObjects<T>(Expression expression) where T : class
		{
			results = new List<object>();
			targetType = typeof(T);
			Visit(expression);
			return results.Cast<T>().ToList();
		}

		protected override Expression VisitMember(MemberExpression node)
		{
			if (node.Expression is ConstantExpression constant && node.Member is FieldInfo field)
			{
				var value = field.GetValue(constant.Value);
				if (targetType.IsInstanceOfType(value))
				{
					results.Add(value);
				}
			}
			return base.VisitMember(node);
		}
	}

	/// <summary>
	/// The phone's main thread: a loop that runs what is posted to it, in order. The thread that
	/// calls Forms.Init is the main thread. Async void methods count as under way until they end.
	/// </summary>
	public class PhoneServices : SynchronizationContext, IPlatformServices
	{
		/// <summary>
		/// Lines that the screen shows besides the page: alerts, the loading indicator, opened
		/// addresses, push registration. The screen clears them once shown.
		/// </summary>
		public static readonly List<string> Shown = new List<string>();

		public static PhoneServices Instance { get; private set; }

		Queue<Action> queue = new Queue<Action>();
		Thread mainThread = Thread.CurrentThread;
		int operations;

		public PhoneServices()
		{
			Instance = this;
		}

		public static void Show(string line)
		{
			lock (Shown)
			{
				Shown.Add(line);
			}
		}

		/// <summary>
		/// Runs what is queued, waiting for what is under way, until nothing is left.
		/// </summary>
		public void RunUntilIdle()
		{
			while (true)
			{
				Action action;
				lock (queue)
				{
					while (queue.Count == 0)
					{
						if (operations == 0)
						{
							return;
						}
						Monitor.Wait(queue);
					}
					action = queue.Dequeue();
				}
				action();
			}
		}

		public override void Post(SendOrPostCallback d, object state)
		{
			lock (queue)
			{
				queue.Enqueue(() => d(state));
				Monitor.Pulse(queue);
			}
		}

		public override void OperationStarted()
		{
			lock (queue)
			{
				operations++;
			}
		}

		public override void OperationCompleted()
		{
			lock (queue)
			{
				operations--;
				Monitor.Pulse(queue);
			}
		}

		public override SynchronizationContext CreateCopy()
		{
			return this;
		}

		public bool IsInvokeRequired => Thread.CurrentThread != mainThread;

		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public string RuntimePlatform => Device.Android;

		public void BeginInvokeOnMainThread(Action action)
		{
			Post(state => action(), null);
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer(state => BeginInvokeOnMainThread(() =>
			{
				if (!callback())
				{
					timer.Dispose();
				}
			}), null, interval, interval);
		}

		public void OpenUriAction(Uri uri)
		{
			Show("browser opens " + uri);
		}

		public Assembly[] GetAssemblies()
		{
			return AppDomain.CurrentDomain.GetAssemblies();
		}

		public string GetHash(string input)
		{
			return GetMD5Hash(input);
		}

		public string GetMD5Hash(string input)
		{
			using (var md5 = MD5.Create())
			{
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
			}
		}

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 12;
				case NamedSize.Medium: return 16;
				case NamedSize.Large: return 20;
				default: return 14;
			}
		}

		public Color GetNamedColor(string name)
		{
			return Color.Default;
		}

		/// <summary>
		/// The console draws nothing, so every view measures as empty.
		/// </summary>
		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
		{
			return new SizeRequest();
		}

		public void QuitApplication()
		{
		}

		public Ticker CreateTicker()
		{
			throw new NotSupportedException("The phone stand-in runs no animations.");
		}

		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
		{
			throw new NotSupportedException("The phone stand-in loads no images.");
		}

		public IIsolatedStorageFile GetUserStoreForApplication()
		{
			throw new NotSupportedException("The phone stand-in keeps no application properties.");
		}
	}
}
