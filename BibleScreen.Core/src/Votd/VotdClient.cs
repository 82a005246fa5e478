/*
 * Calls a verse-of-the-day web service, returning pages of verses for the wallpaper browser or a
 * single verse with its image files. Each public method builds a relative URI pattern and a
 * parameter dictionary, CreateRequest expands them against the base address, and DoCreateRequest
 * attaches the shared JSON settings, extra headers, the product user agent and an OAuth
 * authorization header. Requests run synchronously through GetResponse, so VotdWallpaperManager
 * calls them on a worker thread.
 */
using Cirrious.CrossCore;
using JetBrains.Annotations;
using System;
using Libronix.Utility;
using Libronix.Utility.Json;
using Libronix.Utility.Json.Web;
using Libronix.Utility.Logging;
using Libronix.Utility.Net;
using Libronix.Utility.OAuth;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Http;

namespace BibleScreen.Core.Votd
{
    public class VotdClient
    {
        public sealed class GetVersesResponse :
            AutoWebServiceResponse
        {
            /// <summary>
            /// Holds the parsed body of a successful call; the private setter is marked as used
            /// implicitly, for the deserializer to fill.
            /// </summary>
            public VotdVersesDto OK { get; [UsedImplicitly] private set; }
        }

        public VotdClient()
        {
            m_webHeaders = new WebHeaderCollection();
            // Properties the DTOs do not declare are skipped instead of failing the parse.
            m_jsonInputSettings = new JsonInputSettings { IgnoresExtraProperties = true };
            // ProductConfiguration must already be registered in the container when the first
            // client is built.
            m_userAgent = Mvx.Resolve<ProductConfiguration>().UserAgent;
        }

        public GetVersesResponse GetBibleScreenWallpaperList(Size thumbnailSize, Size? wallpaperSize = null, string nextToken = null)
        {
            // Asks for up to 1000 verses per page, sorted by reference, with only the id,
            // reference text, one thumbnail URI and the next token; a 300×200 thumbnail size fills
            // in thumbnail=300x200.
            string pattern = "verses?sort=reference&fields=items.id,items.reference.text,items.files.thumbnail.uri,next&branding=biblescreen&mediaType=image/png,image/jpeg&language=en&limit={limit}&minFiles=1&fileLimit=1&thumbnail={thumbnailWidth}x{thumbnailHeight}";
            var uriParameters = new Dictionary<string, object>
            {
                ["limit"] = 1000,
                ["thumbnailWidth"] = thumbnailSize.Width,
                ["thumbnailHeight"] = thumbnailSize.Height,
            };
            // An empty token counts as none, so the first page is requested.
            if (nextToken != null && nextToken.Length != 0)
            {
                pattern += "&next={next}";
                uriParameters.Add("next", nextToken);
            }

            AutoWebServiceRequest<GetVersesResponse> request;
            if (wallpaperSize == null)
            {
                request = CreateRequest<GetVersesResponse>(pattern, uriParameters);
            }
            else
            {
                // Orientation follows the wanted size: 1080×1920 gives portrait, 1920×1080
                // landscape, and equal sides give square.
                string orientation = wallpaperSize.Value.Width == wallpaperSize.Value.Height ? "square" :
                    wallpaperSize.Value.Width > wallpaperSize.Value.Height ? "landscape" :
                    "portrait";
                // Adds the wallpaper size, written with a trailing .., and its orientation as
                // query filters.
                pattern += "&dimensions={wallpaperWidth}x{wallpaperHeight}..&orientation={orientation}";
                uriParameters.Add("wallpaperWidth", wallpaperSize.Value.Width);
                uriParameters.Add("wallpaperHeight", wallpaperSize.Value.Height);
                uriParameters.Add("orientation", orientation);
                request = CreateRequest<GetVersesResponse>(pattern, uriParameters);
            }

            Log.Debug("Making json request");
            var response = request.GetResponse();
            Log.Debug("Got json response");
            return response;
        }

        /// <summary>
        /// Fetches one verse by id; an empty size leaves out file sorting, while any other size
        /// adds a fill sort such as fileSort=fill:1080x1920.
        /// </summary>
        public GetVersesResponse GetBibleScreenVerse(string id, Size size)
        {
            AutoWebServiceRequest<GetVersesResponse> request;
            string pattern = "verses?id={id}&branding=biblescreen&mediaType=image/png,image/jpeg";
            if (size.IsEmpty)
            {
                request = CreateRequest<GetVersesResponse>(pattern, new Dictionary<string, object> { ["id"] = id });
            }
            else
            {
                pattern += "&fileSort=fill:{width}x{height}";
                request = CreateRequest<GetVersesResponse>(pattern, new Dictionary<string, object> { ["id"] = id, ["width"] = size.Width, ["height"] = size.Height });
            }
            return request.GetResponse();
        }

        private const string c_baseUri = "https://votdapi.vendor.example/v1/";
        private const string c_consumerToken = "YOUR_CONSUMER_TOKEN";
        private const string c_consumerSecret = "YOUR_CONSUMER_SECRET";

        private static readonly Logger Log = LogManager.GetLogger(typeof(VotdClient).Name);

        private AutoWebServiceRequest<TResponse> CreateRequest<TResponse>(string relativeUriPattern, IEnumerable<KeyValuePair<string, object>> uriParameters)
        {
            // UriUtility substitutes the braced names in the joined base and relative pattern from
            // the parameters.
            return DoCreateRequest<TResponse>(UriUtility.FromPattern(c_baseUri + relativeUriPattern, uriParameters));
        }

        /// <summary>
        /// Every request shares the same JSON settings and header collection, and each gets a newly
        /// built OAuth authorization header value.
        /// </summary>
        private AutoWebServiceRequest<TResponse> DoCreateRequest<TResponse>(Uri uri)
        {
            var request = new AutoWebServiceRequest<TResponse>(uri)
            {
                JsonInputSettings = m_jsonInputSettings,
                AdditionalHeaders = m_webHeaders,
            };
            return request.WithSettings(new WebServiceRequestSettings
            {
                UserAgent = m_userAgent,
                AuthorizationHeader = OAuthUtility.CreateAuthorizationHeaderValue(c_consumerToken, c_consumerSecret),
            });
        }

        private readonly JsonInputSettings m_jsonInputSettings;
        private readonly WebHeaderCollection m_webHeaders;
        private readonly string m_userAgent;
    }
}
