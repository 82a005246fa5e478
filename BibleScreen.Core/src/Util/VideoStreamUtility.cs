/*
 * Fetches a JSON configuration document over HTTP and returns the video URL it holds, or null on
 * any failure. GetStreamPath uses the default client from HttpUtility, treats error status codes
 * and request errors as failure, then deserializes the text into the private VideoJson and UrlJson
 * shape and returns its Video.Url. Each step is written to the Mvx trace log.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Cirrious.CrossCore;
using Newtonsoft.Json;

namespace BibleScreen.Core.Util
{
    public sealed class VideoStreamUtility
    {
        private const string c_tag = nameof(VideoStreamUtility);
        private const string c_configUrl = "https://media.assets.example/BibleScreen-config.json";

        public static async Task<string> GetStreamPath(CancellationToken cancellationToken)
        {
            Mvx.TaggedTrace(c_tag, nameof(GetStreamPath));
            string content;
            using (var client = HttpUtility.CreateDefaultClient())
            {
                try
                {
                    Mvx.TaggedTrace(c_tag, nameof(GetStreamPath) + " - making request");

                    using (var response = await client.GetAsync(c_configUrl, cancellationToken))
                    {
                        Mvx.TaggedTrace(c_tag, nameof(GetStreamPath) + " - got status code " + response.StatusCode);
                        // Throws on a non-success status so control drops into the catch below and
                        // the method returns null.
                        response.EnsureSuccessStatusCode();

                        content = await response.Content.ReadAsStringAsync();
                    }
                }
                catch (Exception exception)
                {
                    // Cancellation lands here too, as an OperationCanceledException, so a
                    // cancelled call returns null instead of throwing.
                    Mvx.TaggedError(c_tag, nameof(GetStreamPath) + " - caught exception: {0}", exception);
                    return null;
                }
            }

            if (content != null)
            {
                Mvx.TaggedTrace(c_tag, nameof(GetStreamPath) + " - got json content: {0}", content);
                var jsonConverter = Mvx.Resolve<Cirrious.CrossCore.Platform.IMvxJsonConverter>();

                VideoJson videoJson;
                try
                {
                    // The text must hold a Video object with a Url string; any other shape leaves
                    // the properties unset.
                    videoJson = jsonConverter.DeserializeObject<VideoJson>(content);
                }
                catch (JsonException exception)
                {
                    Mvx.TaggedError(c_tag, nameof(GetStreamPath) + " - caught exception loading Json: {0}", exception);
                    return null;
                }

                var result = videoJson.Video.Url;
                Mvx.TaggedTrace(c_tag, nameof(GetStreamPath) + " - returning url " + result);

                return result;
            }

            Mvx.TaggedError(c_tag, nameof(GetStreamPath) + " - no json content");
            return null;
        }

        /// <summary>
        /// Tells the code analyzer that these members are used implicitly, here by the JSON
        /// converter setting the properties by reflection.
        /// </summary>
        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        private class VideoJson
        {
            public UrlJson Video { get; set; }
        }

        [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
        private class UrlJson
        {
            public string Url { get; set; }
        }
    }
}
