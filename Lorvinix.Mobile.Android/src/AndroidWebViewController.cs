using System;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Lorvinix.Androidjavautility.Webchromeclient;
using JetBrains.Annotations;
using Libronix.Utility;
using Libronix.Utility.Logging;
using Libronix.Utility.Net;
using CookieManager = Libronix.Utility.Net.CookieManager;
using IValueCallback = Android.Webkit.IValueCallback;
using StringBuilder = System.Text.StringBuilder;
using WebView = Android.Webkit.WebView;

namespace Lorvinix.Mobile.Android
{
	/// <summary>
	/// Core controller that hides the complexities of Android's web view.
	/// </summary>
	public class AndroidWebViewController : IDisposable
	{
		private const string c_javaScriptInterfaceObjectName = "androidJavaScriptInterfaceObject";
		private const string c_javaScriptInterfaceObjectCallbackMethod = "OnResult";

		private static readonly Logger Log = LogManager.GetLogger(typeof(AndroidWebViewController).Name);

		private readonly ApplicationInfo m_applicationInfo;
		private readonly CookieManager m_cookieManager;

		private class OurWebChromeClient : JavaWebChromeClient
		{
			public AndroidWebViewController Controller { private get; set; }

			public override void OnProgressChanged(WebView view, int newProgress)
			{
				// Callbacks may still arrive after disposal, so every handler checks the flag
				// before touching controller state.
				if (Controller.m_disposed)
				{
					return;
				}

				// A page counts as started on the first progress report below 100 while not
				// already loading, so repeated reports below 100 start it only once.
				if (newProgress == 100)
				{
					Controller.OnPageFinished();
				}
				else if (!Controller.m_loadingPage)
				{
					Controller.OnPageStarted();
				}
			}

			public override void OnReceivedTitle(WebView view, string title)
			{
				Controller.OnReceivedTitleCore(title);
			}

			public override void OpenFileChooser(IValueCallback uploadMsg, string acceptType)
			{
				Controller.OnShowFileChooser(uploadMsg, acceptType, null, null);
			}

			public override void OpenFileChooser(IValueCallback uploadMsg, string acceptType, string capture)
			{
				Controller.OnShowFileChooser(uploadMsg, acceptType, capture, null);
			}

			public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
			{
				return Controller.OnShowFileChooser(filePathCallback, null, null, fileChooserParams);
			}
		}

		private class OurWebViewClient : WebViewClient
		{
			private static readonly Logger Log = LogManager.GetLogger(typeof(OurWebViewClient).Name);


			public AndroidWebViewController Controller { private get; set; }

			public override void OnPageStarted(WebView view, string url, Bitmap favicon)
			{
				// Events from a web view that has since been detached or replaced are ignored, so
				// only the attached view updates the controller.
				if (Controller.m_disposed || view != Controller.m_webView)
				{
					return;
				}

				Log.Info("onPageStarted -> onLogicalPageStarted " + url);
				Log.Info("OnLogicalPageStarted m_lastLoadingUrl={0} | pending={1}", Controller.m_lastLoadingUrl, Controller.m_pendingUrl);
				Controller.OnLogicalPageStarted(url);
			}

			public override void OnPageFinished(WebView view, string url)
			{
				if (Controller.m_disposed || view != Controller.m_webView)
				{
					return;
				}

				Log.Info("onPageFinished -> onLogicalPageFinished " + url);
				Log.Info("OnLogicalPageFinishedCore m_lastLoadingUrl={0} | pending={1}", Controller.m_lastLoadingUrl, Controller.m_pendingUrl);
				Controller.OnLogicalPageFinishedCore(url);
			}

			public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
			{
				if (Controller.m_disposed || view != Controller.m_webView)
				{
					return;
				}

				Log.Warn("onReceivedError code " + errorCode + " on url " + failingUrl + ", desc=" + description);
				Controller.OnPageError(failingUrl);
			}

			public override bool ShouldOverrideUrlLoading(WebView view, string url)
			{
				if (Controller.m_disposed || view != Controller.m_webView)
				{
					return false;
				}

				Log.Debug("shouldOverrideUrlLoading " + url);
				return Controller.ShouldOverrideUrlLoadingCore(url);
			}
		}

		private class NoOpWebViewClient : WebViewClient
		{
			private static readonly Logger Log = LogManager.GetLogger(typeof(NoOpWebViewClient).Name);

			public override bool ShouldOverrideUrlLoading(WebView view, string url)
			{
				Log.Debug("NoOpWebViewClient " + url);
				// Returning true swallows every navigation on a detached view, so it cannot load
				// anything after detachment.
				return true;
			}
		}

		private class JavaScriptEvaluatorInterface : Java.Lang.Object
		{
			public Action<string> Callback { get; set; }

			[UsedImplicitly]
			[global::Android.Webkit.JavascriptInterface]
			[Java.Interop.Export(c_javaScriptInterfaceObjectCallbackMethod)]
			public void OnResult(Java.Lang.String result)
			{
				if (Callback != null)
				{
					Callback(result?.ToString());
				}
			}
		}

		private JavaScriptEvaluatorInterface m_javaScriptInterface;

		private WebView m_webView;
		private bool m_disposed;
		private bool m_hasError;
		private Bundle m_savedWebViewState;
		private string m_pendingUrl;
		private string m_lastLoadingUrl;
		private bool m_loadingPage;
		private string m_pendingContent;
		private string m_pendingContentUrl;
		private bool m_isDeactivated;

		public AndroidWebViewController(ApplicationInfo applicationInfo, CookieManager cookieManager)
		{
			this.m_applicationInfo = applicationInfo;
			this.m_cookieManager = cookieManager;
		}

		/// <summary>
		/// Loads the specified content into the underlying web view.
		/// 
		/// Navigation can be manually controlled with this method.
		/// </summary>
		public void LoadContent(string url, string content)
		{
			if (m_webView == null)
			{
				Log.Info("UI not attached yet, so setting pending url to " + url);
				m_pendingContentUrl = url;
				m_pendingContent = content;
			}
			else
			{
				LoadWebContent(url, content);
			}
		}

		private void LoadWebContent(string url, string content)
		{
			m_webView.LoadDataWithBaseURL(
				url,
				content,
				"text/html",
				"UTF-8",
				url);
		}

		public void Navigate(string url)
		{
			VerifyNotDisposed();

			if (m_webView == null)
			{
				Log.Info("UI not attached yet, so setting pending url to " + url);
				// The URL is kept and loaded by AttachToView once a view is attached.
				m_pendingUrl = url;
			}
			else
			{
				NavigateWebView(url);
			}
		}

		private void NavigateWebView(string url)
		{
			// While offline the URL is kept as pending and reported as an error, so Reload or
			// Activate can retry it later.
			if (!Utility.NetworkConnectivity.NetworkConnectivityUtility.IsConnected(global::Android.App.Application.Context))
			{
				Log.Info("NavigateWebView: No network connectivity, setting pendingUrl={0}", url);
				m_pendingUrl = url;
				OnPageError(url);
				return;
			}

			// A null URL is ignored silently and leaves any pending URL in place.
			if (url != null)
			{
				m_pendingUrl = null;
				m_hasError = false;
				Log.Info("Loading url: " + url);
				m_webView.LoadUrl(url);
			}
		}

		public bool NavigateBack()
		{
			VerifyNotDisposed();

			if (m_webView == null)
			{
				Log.Info("UI not attached yet, so ignoring back navigation request");
			}
			else if (m_webView.CanGoBack())
			{
				// History entries of about:blank are skipped, so the offset may be more than one
				// step.
				int? offset = GetNextOffsetOfNonAboutBlankHistoryItem(true);
				if (offset != null)
				{
					Log.Info("Navigating back in web view's history");
					m_webView.GoBackOrForward(offset.Value);
					return true;
				}
			}

			return false;
		}

		public bool NavigateForward()
		{
			VerifyNotDisposed();

			if (m_webView == null)
			{
				Log.Info("UI not attached yet, so ignoring forward navigation request");
			}
			else if (m_webView.CanGoForward())
			{
				int? offset = GetNextOffsetOfNonAboutBlankHistoryItem(false);
				if (offset != null)
				{
					Log.Info("Navigating forward in web view's history");
					m_webView.GoBackOrForward(offset.Value);
					return true;
				}
			}

			return false;
		}

		public string GetUrl()
		{
			VerifyNotDisposed();

			if (m_webView != null)
			{
				return m_webView.Url;
			}
			
			return null;
		}

		/// <summary>
		/// Gets the logical URL, the one that should be used when navigation is requested or cloning a web view.
		/// This can be different than <see cref="GetUrl"/> if navigation has not completed.
		/// </summary>
		public string GetLogicalUrl()
		{
			// A pending URL wins over the last loading one, because a pending load is where the
			// controller intends to be.
			return m_pendingUrl ?? m_lastLoadingUrl;
		}

		public void Reload()
		{
			if (m_webView == null)
			{
				Log.Info("UI not attached yet, so ignoring reload request");
			}
			else if (m_pendingUrl != null)
			{
				// A pending URL exists only when the page was never reached or was replaced by
				// about:blank, so reloading the view would reload the wrong page.
				NavigateWebView(m_pendingUrl);
			}
			else
			{
				m_webView.Reload();
			}
		}

		public void ExecuteJavaScript(string javaScript)
		{
			if (m_webView == null)
			{
				Log.Info("UI not attached yet, so ignoring execute javaScript request " + javaScript);
			}
			else
			{
				Log.Info("Executing javaScript: " + javaScript);
				m_webView.LoadUrl("javascript:" + javaScript);
			}
		}

		public string EvaluateJavascript(string javaScript)
		{
			string result = null;

			if (m_webView == null)
			{
				Log.Info("EvaluateJavascript: UI not attached yet, so ignoring request " + javaScript);
			}
			else
			{
				var timer = new Stopwatch();
				timer.Start();

				Log.Info("Evaluating javaScript: " + javaScript);
				var objectLock = new object();
				Action<string> callback = null;
				// The callback checks itself against null under the lock, so a result that arrives
				// after the timeout is dropped instead of overwriting a stale result.
				callback = s =>
							{
								lock (objectLock)
								{
									if (callback != null)
									{
										result = s;
										System.Threading.Monitor.Pulse(objectLock);
									}
								}
							};

				m_javaScriptInterface.Callback = callback;

				lock (objectLock)
				{
					// The script result is passed to the bridge object's callback, so the script
					// text must be a single expression.
					m_webView.LoadUrl(StringUtility.FormatInvariant("javascript:{0}.{1}({2})", c_javaScriptInterfaceObjectName, c_javaScriptInterfaceObjectCallbackMethod, javaScript));

					// Blocks the calling thread for up to 10 seconds; on timeout the result stays
					// null.
					if (!System.Threading.Monitor.Wait(objectLock, TimeSpan.FromSeconds(10)))
					{
						Log.Warn("Timed out waiting for js callback");
					}
					else
					{
						Log.Debug("Evaluate javaScript took {0}ms, result: {1}", timer.ElapsedMilliseconds, result);
					}

					// Clearing both references under the lock makes a late callback a no-op.
					callback = null;
					m_javaScriptInterface.Callback = null;
				}
			}

			return result;
		}

		public bool HasError()
		{
			return m_hasError;
		}

		public bool IsLoadingPage()
		{
			return m_loadingPage;
		}

		#region Extensibility

		/// <summary>
		/// Attaches a WebView's UI implementation to this controller. Must be called from UI thread.
		/// </summary>
		public void AttachToView(WebView webView)
		{
			VerifyNotDisposed();

			m_webView = webView;
			WebViewUtility.InitializeWebView(m_webView, m_cookieManager, m_applicationInfo);
			m_webView.SetWebViewClient(new OurWebViewClient { Controller = this });
			m_webView.SetWebChromeClient(new OurWebChromeClient { Controller = this });
			m_webView.Settings.BuiltInZoomControls = true;

			m_javaScriptInterface = new JavaScriptEvaluatorInterface();
			// NOTE: Don't use webView.SetScriptInterfaceObject, at least on Android 2.2 it's afas broken
			m_webView.AddJavascriptInterface(m_javaScriptInterface, c_javaScriptInterfaceObjectName);

			// Saved history is restored before any pending load so that the pending load becomes
			// the newest entry.
			if (m_savedWebViewState != null)
			{
				m_webView.RestoreState(m_savedWebViewState);
				m_savedWebViewState = null;
			}
			// Pending content takes priority over a pending URL; only one of them is loaded, once.
			if (m_pendingContent != null)
			{
				LoadContent(m_pendingContentUrl, m_pendingContent);
				m_pendingContent = null;
			}
			else if (m_pendingUrl != null)
			{
				// Cleared before navigating, so a URL that NavigateWebView keeps pending while
				// offline stays pending.
				var pendingUrl = m_pendingUrl;
				m_pendingUrl = null;
                NavigateWebView(pendingUrl);
			}
		}

		/// <summary>
		/// Detaches a WebView's UI implementation from this controller. Can be called from UI thread.
		/// </summary>
		public void DetachFromView()
		{
			if (m_webView != null)
			{
				VerifyNotDisposed();

				// The state is saved before the no-op client is installed and loading stops, so
				// history survives reattachment.
				m_savedWebViewState = new Bundle();
				m_webView.SaveState(m_savedWebViewState);

				m_webView.SetWebViewClient(new NoOpWebViewClient());
				m_webView.StopLoading();
				m_webView = null;
			}
		}

		/// <summary>
		/// Called when an activity is being restarted. Should follow <see cref="Deactivate"/>.
		/// </summary>
		public void Activate()
		{
			if (m_isDeactivated)
			{
				Log.Info("Activating from deactivated state, lastLoading={0}, pending={1}", m_lastLoadingUrl, m_pendingUrl);
				m_isDeactivated = false;

				if (m_pendingUrl != null)
				{
					var pendingUrl = m_pendingUrl;
					m_pendingUrl = null;
					NavigateWebView(pendingUrl);
				}
			}
		}

		/// <summary>
		/// Called when an activity's <see cref="Activity.OnStop"/> is called.
		/// </summary>
		public void Deactivate()
		{
			if (!m_isDeactivated && m_webView != null)
			{
				Log.Info("Deactivating from active state lastLoading={0}, pending={1}", m_lastLoadingUrl, m_pendingUrl);
				m_isDeactivated = true;

				// Only a real page is remembered and replaced by about:blank, so deactivating
				// twice never records about:blank as the page to return to.
				if (m_lastLoadingUrl != null && m_lastLoadingUrl != "about:blank")
				{
					if (m_pendingUrl == null)
					{
						// We want to kill active JavaScript when we leave this activity so we can't get
						// "stray" events later. By setting the pending URL we will make sure we try to
						// navigate back to this URL at some later time.
						m_pendingUrl = m_lastLoadingUrl;
					}

					// Even still, there seems to be cases where callbacks get called after the webView is killed,
					// which can cause NPE so we have to make sure we get checks in all callbacks.
					// NOTE: Can't just call webView.StopLoading because JavaScript is still active in the background.
					m_webView.LoadUrl("about:blank");
				}
			}
		}

		public void SaveState(Bundle outState)
		{
			if (m_webView != null)
			{
				m_webView.SaveState(outState);
			}
		}

		public void RestoreState(Bundle inState)
		{
			if (m_webView != null)
			{
				m_webView.RestoreState(inState);
			}
		}

		public void Dispose()
		{
			// A second Dispose throws, because VerifyNotDisposed runs first.
			VerifyNotDisposed();
			DetachFromView();
			m_disposed = true;
		}

		#endregion

		#region Virtuals

		protected virtual bool ShouldOverrideUrlLoadingCore(string url)
		{
			return false;
		}

		protected virtual void OnPageStartedCore()
		{
		}

		protected virtual void OnLogicalPageStartedCore(string url)
		{
		}

		protected virtual void OnPageErrorCore()
		{
		}

		protected virtual void OnPageFinishedCore()
		{
		}

		protected virtual void OnLogicalPageFinishedCore(string url)
		{
		}

		protected virtual void OnReceivedTitleCore(string title)
		{
		}

		protected virtual bool OnShowFileChooser(IValueCallback filePathCallback, string acceptType, string capture, global::Android.Webkit.WebChromeClient.FileChooserParams fileChooserParams)
		{
			return false;
		}

		#endregion


		#region Protected methods

		protected bool IsDisposed()
		{
			return m_disposed;
		}

		protected void VerifyNotDisposed()
		{
			if (m_disposed)
			{
				throw new Java.Lang.IllegalStateException();
			}
		}

		#endregion

		#region Private methods

		private void OnPageStarted()
		{
			m_hasError = false;
			m_loadingPage = true;

			OnPageStartedCore();
		}

		private void OnLogicalPageStarted(string url)
		{
			m_lastLoadingUrl = url;

			OnLogicalPageStartedCore(url);
		}

		private void OnPageError(string url)
		{
			Log.Info("OnPageError m_lastLoadingUrl={0} | pending={1}", m_lastLoadingUrl, m_pendingUrl);
			// Errors for a URL other than the one loading or pending, such as a subresource, are
			// ignored.
			if (m_lastLoadingUrl == null || m_lastLoadingUrl == url || m_pendingUrl == url)
			{
				m_hasError = true;

				// Only the page that failed while loading is replaced; a pending URL that could not
				// be loaded leaves the page shown in place.
				if (m_lastLoadingUrl == url && m_lastLoadingUrl != "about:blank")
				{
					if (m_pendingUrl == null)
					{
						// By setting the pending URL we will make sure we try to
						// navigate back to this URL at some later time.
						m_pendingUrl = m_lastLoadingUrl;
					}

					// NOTE: Can't just call webView.StopLoading because JavaScript is still active in the background.
					m_webView.LoadUrl("about:blank");
				}

				Log.Info("OnPageErrorCore m_lastLoadingUrl={0} | pending={1}", m_lastLoadingUrl, m_pendingUrl);
				OnPageErrorCore();
			}
		}

		private void OnPageFinished()
		{
			m_loadingPage = false;
			OnPageFinishedCore();
		}

		// Workaround for Bug 2558: Android browser always returns about:blank as an intermediate url in its session history list.
		// This will get the next navigation index in the given backward/forward direction skipping past any matching about:blank ones.
		// Examples:
		//  - No history: null
		//  - [[wts:localhost/ts.html]]: null
		//  - History [[2558, wts:localhost/ts.html]]:  (forward=wts:localhost/ts.html, current=2558)
		//  - History [[2558, about:blank, wts:localhost/ts.html]]: (forward=wts:localhost/ts.html, current=2558)
		//  - History [[2558, about:blank, wts:localhost/ts.html, about:blank, wts:localhost/ts.html]]: (forward=wts:localhost/ts.html, current=wts:localhost/ts.html)
		private int? GetNextOffsetOfNonAboutBlankHistoryItem(bool backwards)
		{
			// The list is a snapshot, so indexes stay stable while the loop probes further
			// offsets.
			var backForwardList = m_webView.CopyBackForwardList();
			int offset = backwards ? -1 : 1;
			while (m_webView.CanGoBackOrForward(offset))
			{
				if (backForwardList.GetItemAtIndex(backForwardList.CurrentIndex + offset).Url == "about:blank")
				{
					Log.Info("Skipping about:blank history item at offset {0}", offset);
					if (backwards)
					{
						offset -= 1;
					}
					else
					{
						offset += 1;
					}

					// Check if we're underneath a repeated url. This can happen when the app is backgrounded and activity is finished
					// and restored.
					if (m_webView.CanGoBackOrForward(offset))
					{
						var nextItem = backForwardList.GetItemAtIndex(backForwardList.CurrentIndex + offset);
						var currentItem = backForwardList.GetItemAtIndex(backForwardList.CurrentIndex);
						if (nextItem.OriginalUrl == currentItem.OriginalUrl || nextItem.Url == currentItem.Url)
						{
							Log.Info("Skipping matching url on the other side of about:blank at offset {0}", offset);
							if (backwards)
							{
								offset -= 1;
							}
							else
							{
								offset += 1;
							}
						}
					}
				}
				else
				{
					return offset;
				}
			}

			return null;
		}
		#endregion
	}
}
