/*
 * Builds HttpClient instances for the app's web requests. CreateDefaultClient takes a client from
 * the registered IHttpClientService, sets the request timeout, then passes it to
 * SetDefaultHeaders, which adds a User-Agent from ProductConfiguration and an Accept-Language from
 * the current UI culture. It also holds fixed lists of package names.
 */
using System;
using System.Globalization;
using System.Net.Http.Headers;
using Libronix.Utility;
using BibleScreen.Core.Services;
using Cirrious.CrossCore;

namespace BibleScreen.Core.Util
{
    public static class HttpUtility
    {
        /// <summary>
        /// In milliseconds, so requests time out after 15 seconds.
        /// </summary>
        private const Int32 c_defaultTimeout = 15000;

        public static System.Net.Http.HttpClient CreateDefaultClient()
        {
            var client = Mvx.Resolve<IHttpClientService>().CreateHttpClient();
            client.Timeout = TimeSpan.FromMilliseconds(c_defaultTimeout);
            SetDefaultHeaders(client);
            return client;
        }

        public static System.Net.Http.HttpClient SetDefaultHeaders(System.Net.Http.HttpClient client)
        {
            var configuration = Mvx.Resolve<ProductConfiguration>();
            var userAgent = configuration.UserAgent;

            client.DefaultRequestHeaders.Add("User-Agent", userAgent);

            var cultureName = CultureInfo.CurrentUICulture.Name;
            // An empty culture name, as the invariant culture has, falls back to en-US so the
            // header always carries a language tag.
            client.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue(cultureName.IsNullOrEmpty() ? "en-US" : cultureName));

            return client;
        }
    }

    public static class PackageInstallationSources
    {
        public static readonly String[] AndroidMarketPackages = { "com.android.vending", "com.google.android.feedback" };
        public static readonly String[] AmazonMarketPackages = { "com.amazon.venezia" };
    }
}
