using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Views;
using BibleScreen.Droid;
using BibleScreen.Droid.Views;
using BibleScreen.Tests.Platform;

namespace BibleScreen.Tests.App
{
	/// <summary>
	/// The app as it joins itself on the Android stand-in, with the outside servers played by the
	/// Services program in this process (on a free port of 127.0.0.1, for the whole run).
	/// </summary>
	static class AppHost
	{
		public static readonly Lazy<Uri> Services = new Lazy<Uri>(StartServices);

		/// <summary>A fresh device with the app installed and HTTP through Services (over the device's network); returns the proxy to restore.</summary>
		public static IWebProxy Begin()
		{
			var oldProxy = HttpClient.DefaultProxy;
			PlatformHost.Begin();
			Device.AppAssembly = typeof(Setup).Assembly;
			HttpClient.DefaultProxy = WebRequest.DefaultWebProxy = new DeviceNetworkProxy(new WebProxy(Services.Value));
			return oldProxy;
		}

		public static void End(IWebProxy oldProxy)
		{
			Device.Invoke(() => Device.Activities.ToList().ForEach(x => x.Finish()));
			Device.Invoke(() => { });
			HttpClient.DefaultProxy = oldProxy;
		}

		/// <summary>The launcher, as Android starts the app, up to the video feed.</summary>
		public static async Task<VideoFeedView> Launch()
		{
			Device.Launch(Device.LauncherActivity);
			await WaitFor(() => Device.CurrentActivity is VideoFeedView, 15000);
			return Device.Invoke(() => (VideoFeedView) Device.CurrentActivity);
		}

		/// <summary>The screen that an item of the video feed's menu opens.</summary>
		public static async Task<TView> OpenFromFeed<TView>(int menuItemId)
			where TView : Activity
		{
			var feed = await Launch();
			Device.Invoke(() => feed.SelectOptionsItem(menuItemId));
			await WaitFor(() => Device.CurrentActivity is TView);
			return Device.Invoke(() => (TView) Device.CurrentActivity);
		}

		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public static IEnumerable<View> Views(View view)
		{
			var group = view as ViewGroup;
			return new[] { view }.Concat(Enumerable.Range(0, group == null ? 0 : group.ChildCount).SelectMany(i => Views(group.GetChildAt(i))));
		}

		public static Task WaitFor(Func<bool> condition, int timeoutMilliseconds = 10000)
		{
			return TestHost.WaitUntil(() => Device.Invoke(condition), timeoutMilliseconds);
		}

		static Uri StartServices()
		{
			int port = FreePort();
			var ca = System.IO.Path.GetTempFileName();
			Task.Run(() => global::Services.Program.Main(new[] { "--port", port.ToString(), "--ca", ca }));
			TestHost.WaitUntil(() =>
			{
				try
				{
					using (new TcpClient("127.0.0.1", port))
						return true;
				}
				catch (SocketException)
				{
					return false;
				}
			}).Wait();
			// Its CA is trusted as a root of the user (the tests' own HOME), as SSL_CERT_FILE does for the host example.
			using (var roots = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
			{
				roots.Open(OpenFlags.ReadWrite);
				roots.Add(X509Certificate2.CreateFromPem(System.IO.File.ReadAllText(ca)));
			}
			return new Uri("http://127.0.0.1:" + port);
		}
	}
}
