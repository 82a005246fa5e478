using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BibleScreen.Core;
using BibleScreen.Core.Services;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.IoC;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Plugins.Json;
using Cirrious.MvvmCross.Plugins.WebBrowser;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;
using Lorvinix.Mobile;
using Lorvinix.Mobile.ViewModels.Services;

namespace BibleScreen.Tests
{
	/// <summary>
	/// What the platform's Setup registers, as test doubles: a fresh Mvx container per test with a
	/// recording view dispatcher (that runs main-thread work at once), web browser and HTTP handler.
	/// Tests that use it belong to the "Mvx" collection, since the container is global.
	/// </summary>
	sealed class TestHost : IMvxViewDispatcher, IMvxWebBrowserTask
	{
		// Shared for the whole run: the wallpaper manager is a process singleton that keeps the
		// services it was created with. The saved filter starts on, for a device that cannot set
		// wallpapers (see WallpaperFilterNeedsWallpaperSupportAndIsSaved).
		public static readonly FakeWallpaperService Wallpaper = new FakeWallpaperService();
		public static readonly UserSettings Settings = CreateSettings();
		public static readonly UiThread Ui = new UiThread();

		public readonly List<MvxViewModelRequest> Requests = new List<MvxViewModelRequest>();
		public readonly List<MvxPresentationHint> Hints = new List<MvxPresentationHint>();
		public readonly List<string> Urls = new List<string>();
		public readonly FakeHttp Http = new FakeHttp();
		public readonly TestConfiguration Config = new TestConfiguration();

		public static TestHost Reset()
		{
			var host = new TestHost();
			MvxSimpleIoCContainer.Initialize();
			Mvx.RegisterSingleton<IMvxViewDispatcher>(host);
			Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(host);
			Mvx.RegisterSingleton<IMvxWebBrowserTask>(host);
			Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader());
			Mvx.RegisterSingleton<IMvxJsonConverter>(new MvxJsonConverter());
			Mvx.RegisterSingleton<ProductConfiguration>(host.Config);
			Mvx.RegisterSingleton<IHttpClientService>(host.Http);
			Mvx.RegisterSingleton<IWallpaperService>(Wallpaper);
			Mvx.RegisterSingleton<UserSettings>(Settings);
			Mvx.LazyConstructAndRegisterSingleton<IStringResourcesService, StringResourcesService>();
			return host;
		}

		public static async Task WaitUntil(Func<bool> condition, int timeoutMilliseconds = 5000)
		{
			var stopwatch = Stopwatch.StartNew();
			while (!condition())
			{
				if (stopwatch.ElapsedMilliseconds > timeoutMilliseconds)
					throw new TimeoutException();
				await Task.Delay(10);
			}
		}

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			Requests.Add(request);
			return true;
		}

		public bool ChangePresentation(MvxPresentationHint hint)
		{
			Hints.Add(hint);
			return true;
		}

		public bool RequestMainThreadAction(Action action)
		{
			action();
			return true;
		}

		public void ShowWebPage(string url)
		{
			Urls.Add(url);
		}

		static UserSettings CreateSettings()
		{
			var settings = new UserSettings(ConnectorProviderFactory.CreateInMemoryDatabaseFactory());
			settings.SetBoolValue("OnlyListVersesWithWallpapers", true);
			return settings;
		}
	}

	sealed class TestConfiguration : ProductConfiguration
	{
		public string Market;

		public override string MarketAppInstallUrl => Market;
	}

	sealed class FakeWallpaperService : IWallpaperService
	{
		public bool Supported;

		public bool IsSupported() => Supported;
		public Size GetDesiredSize() => new Size(1080, 1920);
		public Size GetMinimumSize() => new Size(1080, 1920);
		public void SetWallpaper(byte[] bitmap) { }
	}

	/// <summary>
	/// The HttpClient the app's services hand out, answered here; status 0 fails like a lost network.
	/// </summary>
	sealed class FakeHttp : HttpMessageHandler, IHttpClientService
	{
		public Func<HttpRequestMessage, Task<HttpResponseMessage>> Respond = x => Reply(0, null);
		public readonly List<HttpRequestMessage> Requests = new List<HttpRequestMessage>();
		public readonly List<string> Bodies = new List<string>();

		public HttpClient CreateHttpClient() => new HttpClient(this, false);

		public static Task<HttpResponseMessage> Reply(int status, string body) => status == 0
			? Task.FromException<HttpResponseMessage>(new HttpRequestException("offline"))
			: Task.FromResult(new HttpResponseMessage((HttpStatusCode) status) { Content = new StringContent(body) });

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			// Answers later, as a network does, never within the caller's own call.
			await Task.Yield();
			var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
			lock (Requests)
			{
				Requests.Add(request);
				Bodies.Add(body);
			}
			return await Respond(request);
		}
	}

	/// <summary>
	/// One thread that runs posted work in order, as the app's UI thread does.
	/// </summary>
	sealed class UiThread : SynchronizationContext
	{
		readonly BlockingCollection<Action> m_queue = new BlockingCollection<Action>();

		public UiThread()
		{
			new Thread(() =>
			{
				SetSynchronizationContext(this);
				foreach (var action in m_queue.GetConsumingEnumerable())
					action();
			}) { IsBackground = true }.Start();
		}

		public override void Post(SendOrPostCallback callback, object state) => m_queue.Add(() => callback(state));

		public T Run<T>(Func<T> func)
		{
			var done = new TaskCompletionSource<T>();
			Post(x =>
			{
				try
				{
					done.SetResult(func());
				}
				catch (Exception exception)
				{
					done.SetException(exception);
				}
			}, null);
			return done.Task.GetAwaiter().GetResult();
		}

		public void Run(Action action) => Run(() => { action(); return 0; });
	}
}
