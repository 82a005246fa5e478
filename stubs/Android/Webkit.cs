// Stand-in: working replacement of Mono.Android's Android.Webkit (a web view that loads pages over HTTP and keeps history, with its client callbacks; no rendering, no script engine) and of the maker's Java web chrome client binding, written from their callers in this repo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;

namespace Android.Webkit
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class JavascriptInterfaceAttribute : Attribute
	{
	}

	public interface IValueCallback : Android.Runtime.IJavaObject
	{
		void OnReceiveValue(Java.Lang.Object value);
	}

	/// <summary>
	/// Only three of the error codes exist here. Their values match Android's ERROR_HOST_LOOKUP,
	/// ERROR_CONNECT and ERROR_TIMEOUT.
	/// </summary>
	public enum ClientError
	{
		HostLookup = -2,
		Connect = -6,
		Timeout = -8,
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
		{
		}

		public virtual void OnPageFinished(WebView view, string url)
		{
		}

		public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
		{
		}

		public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
	}

	public class WebChromeClient : Java.Lang.Object
	{
		public virtual void OnProgressChanged(WebView view, int newProgress)
		{
		}

		public virtual void OnReceivedTitle(WebView view, string title)
		{
		}

		public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

		public abstract class FileChooserParams : Java.Lang.Object
		{
			public abstract string FilenameHint { get; }
			public abstract ChromeFileChooserMode Mode { get; }
			public abstract bool IsCaptureEnabled { get; }
			public abstract string Title { get; }
			public abstract string[] GetAcceptTypes();
		}
	}

	/// <summary>
	/// This enum is empty here, while Mono.Android's has Open, OpenMultiple and Save.
	/// </summary>
	public enum ChromeFileChooserMode
	{
	}

	public class WebSettings : Java.Lang.Object
	{
		public bool BuiltInZoomControls { get; set; }
		public bool JavaScriptEnabled { get; set; }
		public bool DomStorageEnabled { get; set; }
		/// <summary>
		/// This starts null and is never sent with requests, unlike Android, where it holds the
		/// default user agent that each request carries.
		/// </summary>
		public string UserAgentString { get; set; }
	}

	public class WebHistoryItem : Java.Lang.Object
	{
		internal string m_content;

		internal WebHistoryItem(string url, string originalUrl, string content)
		{
			Url = url;
			OriginalUrl = originalUrl;
			m_content = content;
		}

		public string Url { get; }
		public string OriginalUrl { get; }
		public string Title { get; internal set; }
	}

	public class WebBackForwardList : Java.Lang.Object
	{
		readonly WebHistoryItem[] m_items;

		internal WebBackForwardList(IEnumerable<WebHistoryItem> items, int currentIndex)
		{
			m_items = items.ToArray();
			CurrentIndex = currentIndex;
		}

		public int CurrentIndex { get; }

		public WebHistoryItem GetItemAtIndex(int index) => index >= 0 && index < m_items.Length ? m_items[index] : null;
	}

	public sealed class CookieSyncManager : Java.Lang.Object
	{
		static CookieSyncManager s_instance;

		CookieSyncManager()
		{
		}

		public static CookieSyncManager CreateInstance(Context context) => s_instance ?? (s_instance = new CookieSyncManager());
	}

	/// <summary>
	/// The web views' cookies; kept only while cookies are accepted.
	/// </summary>
	public sealed class CookieManager : Java.Lang.Object
	{
		internal readonly CookieContainer m_cookies = new CookieContainer();
		bool m_accept = true;

		CookieManager()
		{
		}

		public static CookieManager Instance { get; } = new CookieManager();

		public void SetAcceptCookie(bool accept) => m_accept = accept;
		public bool AcceptCookie() => m_accept;
	}

	/// <summary>
	/// Loads pages (HTTP GET, or content given; loopback addresses bypass the proxy, as in Chromium) and reports to its
	/// clients on the UI thread: page started, progress, title, error, page finished. Keeps a back/forward history. Of
	/// "javascript:" URLs only a call of an added interface's method with document.title runs (on another thread, as the
	/// JavaScript bridge does).
	/// </summary>
	public class WebView : View
	{
		static readonly HttpClient[] s_clients = new HttpClient[2];
		readonly List<WebHistoryItem> m_history = new List<WebHistoryItem>();
		readonly Dictionary<string, Java.Lang.Object> m_interfaces = new Dictionary<string, Java.Lang.Object>();
		WebViewClient m_client = new WebViewClient();
		WebChromeClient m_chromeClient = new WebChromeClient();
		int m_index = -1;
		int m_load;

		public WebView(Context context)
			: base(context)
		{
		}

		public WebSettings Settings { get; } = new WebSettings();

		public string Url => m_index < 0 ? null : m_history[m_index].Url;

		public void SetWebViewClient(WebViewClient client) => m_client = client ?? new WebViewClient();
		public void SetWebChromeClient(WebChromeClient client) => m_chromeClient = client ?? new WebChromeClient();

		public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) => m_interfaces[interfaceName] = obj;

		public void LoadUrl(string url)
		{
			if (!url.StartsWith("javascript:", StringComparison.Ordinal))
				Load(new WebHistoryItem(url, url, url == "about:blank" ? "" : null), true);
			else if (Regex.Match(url, @"^javascript:(\w+)\.(\w+)\(document\.title\)$") is { Success: true } call && m_interfaces.TryGetValue(call.Groups[1].Value, out var target))
			{
				var method = target.GetType().GetMethod(call.Groups[2].Value);
				var title = new Java.Lang.String(m_index < 0 ? "" : m_history[m_index].Title);
				if (method?.GetCustomAttributes(typeof(JavascriptInterfaceAttribute), false).Length > 0)
					Task.Run(() => method.Invoke(target, new object[] { title }));
			}
		}

		/// <summary>
		/// mimeType and encoding are ignored, and the data is always read as HTML for its title.
		/// </summary>
		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Load(new WebHistoryItem(baseUrl ?? "about:blank", historyUrl ?? baseUrl, data ?? ""), true);

		public void Reload()
		{
			if (m_index >= 0)
				Load(m_history[m_index], false);
		}

		/// <summary>
		/// Unlike Android, the request is not cancelled. The bumped counter only makes Finish drop
		/// its result, so no callback follows.
		/// </summary>
		public void StopLoading() => m_load++;
		public bool CanGoBack() => CanGoBackOrForward(-1);
		public bool CanGoForward() => CanGoBackOrForward(1);

		public bool CanGoBackOrForward(int steps)
		{
			var index = m_index + steps;
			return index >= 0 && index < m_history.Count;
		}

		public void GoBackOrForward(int steps)
		{
			if (!CanGoBackOrForward(steps))
				return;
			m_index += steps;
			Load(m_history[m_index], false);
		}

		public WebBackForwardList CopyBackForwardList() => new WebBackForwardList(m_history, m_index);

		public WebBackForwardList SaveState(Bundle outState)
		{
			// Only the URLs and the index are kept. A page restored from LoadDataWithBaseURL is
			// therefore fetched from its base URL rather than shown from its data.
			outState.PutStringArray("WebView.urls", m_history.Select(x => x.Url).ToArray());
			outState.PutInt("WebView.index", m_index);
			return CopyBackForwardList();
		}

		public WebBackForwardList RestoreState(Bundle inState)
		{
			var urls = inState.GetStringArray("WebView.urls");
			if (urls == null || urls.Length == 0)
				return null;
			m_history.Clear();
			m_history.AddRange(urls.Select(x => new WebHistoryItem(x, x, x == "about:blank" ? "" : null)));
			m_index = inState.GetInt("WebView.index");
			Load(m_history[m_index], false);
			return CopyBackForwardList();
		}

		void Load(WebHistoryItem item, bool addToHistory)
		{
			if (addToHistory)
			{
				m_history.RemoveRange(m_index + 1, m_history.Count - m_index - 1);
				m_history.Add(item);
				m_index = m_history.Count - 1;
			}

			var load = ++m_load;
			m_client.OnPageStarted(this, item.Url, null);
			m_chromeClient.OnProgressChanged(this, 10);
			if (item.m_content != null)
			{
				Device.Post(() => Finish(load, item, item.m_content, null, 0));
				return;
			}

			Fetch(item.Url).ContinueWith(task => Device.Post(() =>
			{
				if (task.IsFaulted)
				{
					var error = task.Exception.GetBaseException();
					// A non-success HTTP status makes GetStringAsync throw, so a 404 page arrives
					// as a Connect error and is never shown, unlike Android, which renders the
					// server's page.
					Finish(load, item, null, error.Message, error is HttpRequestException http && http.HttpRequestError == HttpRequestError.NameResolutionError ? ClientError.HostLookup : error is TaskCanceledException ? ClientError.Timeout : ClientError.Connect);
				}
				else
				{
					Finish(load, item, task.Result, null, 0);
				}
			}));
		}

		static Task<string> Fetch(string url)
		{
			if (!Device.IsConnected)
				return Task.FromException<string>(new HttpRequestException(HttpRequestError.NameResolutionError, "net::ERR_INTERNET_DISCONNECTED"));
			int loopback = new Uri(url).IsLoopback ? 1 : 0;
			if (s_clients[loopback] == null)
				s_clients[loopback] = new HttpClient(new HttpClientHandler { CookieContainer = CookieManager.Instance.m_cookies, UseCookies = CookieManager.Instance.AcceptCookie(), UseProxy = loopback == 0 });
			return s_clients[loopback].GetStringAsync(url);
		}

		void Finish(int load, WebHistoryItem item, string html, string error, ClientError code)
		{
			if (load != m_load)
				return;
			if (error != null)
			{
				m_client.OnReceivedError(this, code, error, item.Url);
			}
			else
			{
				var title = Regex.Match(html, @"<title[^>]*>([^<]*)</title>", RegexOptions.IgnoreCase);
				item.Title = title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value.Trim()) : item.Url;
				m_chromeClient.OnReceivedTitle(this, item.Title);
			}
			m_chromeClient.OnProgressChanged(this, 100);
			m_client.OnPageFinished(this, item.Url);
		}
	}
}

namespace Com.Lorvinix.Androidjavautility.Webchromeclient
{
	/// <summary>
	/// A chrome client that also gets the older platforms' file chooser calls.
	/// </summary>
	public class JavaWebChromeClient : global::Android.Webkit.WebChromeClient
	{
		public virtual void OpenFileChooser(global::Android.Webkit.IValueCallback uploadMsg, string acceptType)
		{
		}

		public virtual void OpenFileChooser(global::Android.Webkit.IValueCallback uploadMsg, string acceptType, string capture)
		{
		}
	}
}
