// Stand-in: the update channel server (downloads.vendor.example). A product's channel.json lists the channel's entries from
// the data file, each asset with the URL and size of its file, which is served next to it as a placeholder package.
using System;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace Services
{
	public static class UpdateChannels
	{
		/// <summary>
		/// /Mobile/{product}/{channel}/channel.json or /Mobile/{product}/{channel}/{asset file}.
		/// </summary>
		[Route("downloads.vendor.example", "/Mobile/*")]
		private static Reply File(Request request)
		{
			var parts = request.Path.Split('/');
			if (parts.Length != 5 || !s_data.TryGetProperty(parts[2], out var product) || !product.TryGetProperty(parts[3], out var channel))
				return null;
			var folder = request.Scheme + "://" + request.Host + string.Join("/", parts.Take(4).Select(Uri.EscapeDataString)) + "/";
			var assets = channel.GetProperty("entries").EnumerateArray().SelectMany(entry => entry.GetProperty("assets").EnumerateArray().Select(asset => (Entry: entry, Asset: asset)));
			if (parts[4] != "channel.json")
			{
				var file = assets.FirstOrDefault(x => Text(x.Asset, "file") == parts[4]);
				return file.Asset.ValueKind == JsonValueKind.Undefined ? null : new Reply { ContentType = Text(file.Asset, "type") == "apk" ? "application/vnd.android.package-archive" : "application/octet-stream", Body = Package(parts[2], file.Entry, file.Asset) };
			}

			return Reply.Json(new
			{
				channel = parts[3],
				product = parts[2],
				updated = Text(channel, "updated"),
				entries = channel.GetProperty("entries").EnumerateArray().Select(entry => new
				{
					version = Text(entry, "version"),
					displayVersion = Text(entry, "displayVersion"),
					updated = Text(entry, "updated"),
					assets = entry.GetProperty("assets").EnumerateArray().Select(asset => new
					{
						url = folder + Uri.EscapeDataString(Text(asset, "file")),
						type = Text(asset, "type"),
						platform = Text(asset, "platform"),
						extras = new { size = Package(parts[2], entry, asset).Length },
					}),
				}),
			});
		}

		private static byte[] Package(string product, JsonElement entry, JsonElement asset) =>
			Encoding.UTF8.GetBytes($"{product} {Text(entry, "version")} for {Text(asset, "platform")}: placeholder {Text(asset, "type")} package\n");

		private static string Text(JsonElement element, string name) => element.GetProperty(name).GetString();

		private static readonly JsonElement s_data = Router.LoadData("update-channels.json");
	}
}
