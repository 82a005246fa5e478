using Android.Webkit;
using CookieManager = Libronix.Utility.Net.CookieManager;

namespace Lorvinix.Mobile.Android
{
	public static class WebViewUtility
	{
		/// <summary>
		/// Settings every app web view shares: scripts and DOM storage on, and the app's own user
		/// agent. Cookies are accepted app-wide at setup, so the cookie manager needs nothing here.
		/// </summary>
		public static void InitializeWebView(WebView webView, CookieManager cookieManager, ApplicationInfo applicationInfo)
		{
			webView.Settings.JavaScriptEnabled = true;
			webView.Settings.DomStorageEnabled = true;
			webView.Settings.UserAgentString = applicationInfo.UserAgent;
		}
	}
}
