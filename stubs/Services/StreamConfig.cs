// Stand-in: the stream config server (media.assets.example). The config names the live stream on the
// same host and scheme as the request; the stream itself is a placeholder live playlist without
// segments (the app's video player is a stand-in that plays nothing).
using System;

namespace Services
{
	public static class StreamConfig
	{
		[Route("media.assets.example", "/BibleScreen-config.json")]
		private static Reply Config(Request request)
		{
			var url = request.Scheme + "://" + request.Host + s_data.GetProperty("streamPath").GetString();
			return Reply.Json(new { video = new { url } });
		}

		[Route("media.assets.example", "/*")]
		private static Reply Playlist(Request request)
		{
			if (request.Path != s_data.GetProperty("streamPath").GetString())
				return null;
			int seconds = s_data.GetProperty("segmentSeconds").GetInt32();
			long sequence = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / seconds;
			return Reply.Text($"#EXTM3U\n#EXT-X-VERSION:3\n#EXT-X-TARGETDURATION:{seconds}\n#EXT-X-MEDIA-SEQUENCE:{sequence}\n", "application/vnd.apple.mpegurl");
		}

		private static readonly System.Text.Json.JsonElement s_data = Router.LoadData("stream-config.json");
	}
}
