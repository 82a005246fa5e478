/*
 * Tests of the Android web view stack: a BrowserViewModel shown by a fragment built on
 * WebViewFragmentBase, and AndroidWebViewController used directly with bare WebViews. Pages come
 * from Serve, a local HttpListener, and Device.SetNetwork turns the simulated network off and on
 * to force load errors. View and model calls go through Device.Invoke, and WaitFor polls its
 * conditions there, so they run on the device's thread.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using BibleScreen.Droid;
using Cirrious.CrossCore;
using Lorvinix.Mobile;
using Lorvinix.Mobile.Android;
using Lorvinix.Mobile.ViewModels.Android;
using Lorvinix.Mobile.ViewModels.Browser;
using Xunit;
using BibleScreen.Tests.App;
using static BibleScreen.Tests.Platform.PlatformHost;

namespace BibleScreen.Tests.Platform
{
	/// <summary>
	/// L6 web view: a browser fragment on WebViewFragmentBase in an activity, showing pages that the test serves on 127.0.0.1.
	/// </summary>
	[Collection("Mvx")]
	public sealed class WebViewTests
	{
		[Fact]
		public async Task BrowserLoadsPagesGoesBackAndReloadsAPageThatWasUnreachable()
		{
			Begin();
			var info = new AndroidProductConfiguration();
			Mvx.RegisterSingleton<ApplicationInfo>(info);
			Mvx.RegisterSingleton(new Libronix.Utility.Net.CookieManager());
			using (var site = Serve(AppHost.FreePort()))
			{
				// "later" uses a second free port with nothing listening on it yet, so loading it
				// fails until Serve starts there.
				Uri first = new Uri(site.Prefixes.Single() + "first"), second = new Uri(first, "second"), later = new Uri($"http://127.0.0.1:{AppHost.FreePort()}/later");
				Device.Launch(typeof(Activity));
				await WaitFor(() => Device.CurrentActivity != null);
				var fragment = new BrowserFragment();
				var browser = Device.Invoke(() =>
				{
					var model = new BrowserViewModel();
					model.Init(first.AbsoluteUri);
					fragment.ViewModel = model;
					Device.CurrentActivity.FragmentManager.BeginTransaction().Add(fragment, "browser").Commit();
					return model;
				});

				await WaitFor(() => browser.ActualUri == first && !browser.IsLoading && !browser.HasError);
				Assert.Equal("first page", Device.Invoke(() => browser.Title));
				// The web view takes its user agent from the product configuration, and the
				// fragment enables JavaScript and DOM storage.
				Assert.Equal(info.UserAgent, fragment.WebView.Settings.UserAgentString);
				Assert.True(fragment.WebView.Settings.JavaScriptEnabled && fragment.WebView.Settings.DomStorageEnabled);
				// Asked for while offline, the page is an error until the network is back and it is reloaded; its title is its own.
				Device.SetNetwork(false);
				Device.Invoke(() => browser.RequestUri(second));
				// The failed request leaves ActualUri on the last page that loaded.
				await WaitFor(() => browser.HasError && browser.ActualUri == first);
				Device.SetNetwork(true);
				Device.Invoke(() => browser.ReloadCommand.Execute(null));
				await WaitFor(() => browser.ActualUri == second && !browser.IsLoading && !browser.HasError);
				Assert.Equal("second page", Device.Invoke(() => browser.Title));
				// Going back returns to the first page.
				Device.Invoke(() => browser.NavigateBackCommand.Execute(null));
				await WaitFor(() => browser.ActualUri == first && !browser.IsLoading);

				Device.Invoke(() => browser.RequestUri(later));
				await WaitFor(() => browser.HasError && !browser.IsLoading);
				// A listener on the port that failed lets the reload succeed.
				using (Serve(later.Port))
				{
					Device.Invoke(() => browser.ReloadCommand.Execute(null));
					await WaitFor(() => browser.ActualUri == later && !browser.IsLoading && !browser.HasError);
				}
				Device.Invoke(() => Device.CurrentActivity.Finish());
			}
		}

		[Fact]
		public async Task ControllerKeepsAPageItCouldNotLoadOfflineAndLoadsPendingContentOnce()
		{
			Begin();
			using (var site = Serve(AppHost.FreePort()))
			{
				string first = site.Prefixes.Single() + "first", second = site.Prefixes.Single() + "second";
				var controller = new AndroidWebViewController(new AndroidProductConfiguration(), new Libronix.Utility.Net.CookieManager());
				var view = Device.Invoke(() => new WebView(Application.Context));

				// A URL pending at attach, or at activation after a deactivation, stays pending while offline and loads on reload.
				Device.SetNetwork(false);
				// Navigating and then attaching while offline leaves the controller in error, with
				// the requested URL kept as its logical URL.
				Device.Invoke(() => { controller.Navigate(first); controller.AttachToView(view); });
				Assert.True(controller.HasError());
				Assert.Equal(first, controller.GetLogicalUrl());
				Device.SetNetwork(true);
				Device.Invoke(controller.Reload);
				await WaitFor(() => view.Url == first && !controller.IsLoadingPage() && !controller.HasError());
				Device.Invoke(controller.Deactivate);
				// Deactivating loads about:blank in the view.
				await WaitFor(() => view.Url == "about:blank" && !controller.IsLoadingPage());
				Device.SetNetwork(false);
				Device.Invoke(controller.Activate);
				// Activating while offline keeps the logical URL, so a reload once the network is
				// back loads it again.
				Assert.Equal(first, controller.GetLogicalUrl());
				Device.SetNetwork(true);
				Device.Invoke(controller.Reload);
				await WaitFor(() => view.Url == first && !controller.IsLoadingPage());

				// Content given before the first attach is not loaded again by a later one, which loads the pending URL.
				var content = new AndroidWebViewController(new AndroidProductConfiguration(), new Libronix.Utility.Net.CookieManager());
				Device.Invoke(() => { content.LoadContent("about:content", "<title>content</title>"); content.AttachToView(view); });
				await WaitFor(() => view.Url == "about:content" && !content.IsLoadingPage());
				var other = Device.Invoke(() => new WebView(Application.Context));
				// After it is detached, the controller loads the newly requested URL into the
				// other view and does not load the earlier content again.
				Device.Invoke(() => { content.DetachFromView(); content.Navigate(second); content.AttachToView(other); });
				await WaitFor(() => other.Url == second && !content.IsLoadingPage());
			}
		}

		/// <summary>
		/// A headless fragment never calls SetWebView, and finishing its activity must not crash.
		/// </summary>
		[Fact]
		public async Task FragmentDestroyedBeforeItsWebViewIsSetCloses()
		{
			Begin();
			Device.Launch(typeof(Activity));
			await WaitFor(() => Device.CurrentActivity != null);
			var fragment = new BrowserFragment { Headless = true };
			Device.Invoke(() =>
			{
				fragment.ViewModel = new BrowserViewModel();
				Device.CurrentActivity.FragmentManager.BeginTransaction().Add(fragment, "browser").Commit();
			});
			Device.Invoke(() => Device.CurrentActivity.Finish());
			await WaitFor(() => Device.CurrentActivity == null);
			Assert.Empty(Device.Crashes);
		}

		/// <summary>
		/// Serves an HTML page titled after its path ("/first": "first page").
		/// </summary>
		static HttpListener Serve(int port)
		{
			var listener = new HttpListener();
			listener.Prefixes.Add($"http://127.0.0.1:{port}/");
			listener.Start();
			// Serves requests one at a time until the listener stops.
			Task.Run(async () =>
			{
				while (listener.IsListening)
				{
					var context = await listener.GetContextAsync();
					var page = Encoding.UTF8.GetBytes($"<html><head><title>{context.Request.Url.AbsolutePath.Trim('/')} page</title></head><body></body></html>");
					context.Response.ContentType = "text/html; charset=utf-8";
					context.Response.OutputStream.Write(page, 0, page.Length);
					context.Response.Close();
				}
			});
			return listener;
		}

		sealed class BrowserFragment : WebViewFragmentBase<BrowserViewModel>
		{
			public WebView WebView;
			public bool Headless;

			public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
			{
				// Headless returns no view, so the base class never receives a WebView.
				if (Headless)
					return null;
				WebView = new WebView(Activity);
				// The base class gets the view through SetWebView, and the public field lets tests
				// read its settings.
				SetWebView(WebView);
				return WebView;
			}
		}
	}
}
