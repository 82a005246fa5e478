// Stand-in: the verse API (votdapi.vendor.example/v1/verses) over the verses in data/verses.json, and
// their pictures: each file and thumbnail URL serves a PNG of exactly its size in the verse's colour,
// and a file's byteCount is the length of the PNG served.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Web;

namespace Services
{
	public static class VerseApi
	{
		/// <summary>
		/// Verses by language, id, and files of a branding, media type, size (dimensions=WxH.. at
		/// least, WxH exactly) and orientation; minFiles, fileLimit, fileSort=fill:WxH,
		/// sort=reference, thumbnail=WxH, fields, and pages of at most limit (and of the server's
		/// page size) continued by next.
		/// </summary>
		[Route(c_host, "/v1/verses")]
		private static Reply Verses(Request request)
		{
			var query = HttpUtility.ParseQueryString(request.Query);
			var fields = query["fields"]?.Split(',');
			var mediaTypes = query["mediaType"]?.Split(',');
			var dimensions = query["dimensions"] == null ? null : Regex.Match(query["dimensions"], @"^(\d+)x(\d+)(\.\.)?$");
			var fill = query["fileSort"] == null ? null : Regex.Match(query["fileSort"], @"^fill:(\d+)x(\d+)$");
			var thumbnail = query["thumbnail"] == null ? null : Regex.Match(query["thumbnail"], @"^(\d+)x(\d+)$");
			if (dimensions?.Success == false || fill?.Success == false || thumbnail?.Success == false || (query["sort"] ?? "reference") != "reference")
				return Reply.Error(400);
			int minFiles = int.Parse(query["minFiles"] ?? "0", CultureInfo.InvariantCulture);
			int fileLimit = int.Parse(query["fileLimit"] ?? "1000", CultureInfo.InvariantCulture);
			int limit = Math.Min(int.Parse(query["limit"] ?? "1000", CultureInfo.InvariantCulture), c_pageSize);
			int start = int.Parse(query["next"] ?? "0", CultureInfo.InvariantCulture);

			var verses = s_verses.Where(x => (query["language"] ?? "en") == "en" && (query["id"] == null || x.Id == query["id"]));
			if (query["sort"] != null)
				verses = verses.OrderBy(x => x.Reference, Comparer<int[]>.Create((a, b) => a.Zip(b, (p, q) => p.CompareTo(q)).FirstOrDefault(c => c != 0)));
			var items = new List<(Verse Verse, List<(int Width, int Height)> Files)>();
			foreach (var verse in verses)
			{
				var files = verse.Files.Where(x => (query["branding"] ?? c_branding) == c_branding && (mediaTypes == null || mediaTypes.Contains(c_mediaType)) &&
					(dimensions == null || (dimensions.Groups[3].Success ? x.Width >= Number(dimensions, 1) && x.Height >= Number(dimensions, 2) : x.Width == Number(dimensions, 1) && x.Height == Number(dimensions, 2))) &&
					(query["orientation"] == null || Orientation(x.Width, x.Height) == query["orientation"]));
				if (fill != null)
				{
					int width = Number(fill, 1), height = Number(fill, 2);
					// Same orientation first, then files covering the size (smallest first), then the largest of the rest.
					files = files.OrderBy(x => Orientation(x.Width, x.Height) != Orientation(width, height)).ThenBy(x => x.Width < width || x.Height < height)
						.ThenBy(x => (x.Width >= width && x.Height >= height ? 1 : -1) * x.Width * x.Height);
				}
				var list = files.Take(fileLimit).ToList();
				if (list.Count >= minFiles && list.Count != 0)
					items.Add((verse, list));
			}

			var page = new JsonArray(items.Skip(start).Take(limit).Select(x => (JsonNode) ToJson(x.Verse, x.Files, thumbnail, fields)).ToArray());
			var reply = new JsonObject { ["items"] = page, ["next"] = start + limit < items.Count ? (start + limit).ToString(CultureInfo.InvariantCulture) : null };
			return Reply.Text(Select(reply, fields, "").ToJsonString(), "application/json; charset=utf-8");
		}

		/// <summary>
		/// A verse's file (one of its sizes) or thumbnail (any size up to the maximum).
		/// </summary>
		[Route(c_host, "/v1/files/*")]
		[Route(c_host, "/v1/thumbnails/*")]
		private static Reply Pictures(Request request)
		{
			var match = Regex.Match(request.Path, @"^/v1/(files|thumbnails)/([^/]+)/(\d+)x(\d+)\.png$");
			var verse = s_verses.FirstOrDefault(x => x.Id == match.Groups[2].Value);
			if (!match.Success || verse == null)
				return null;
			int width = Number(match, 3), height = Number(match, 4);
			if (match.Groups[1].Value == "files" ? !verse.Files.Contains((width, height)) : new[] { width, height }.Any(x => x < 1 || x > c_maxThumbnail))
				return null;
			return new Reply { ContentType = c_mediaType, Body = Picture(verse, width, height) };
		}

		private static JsonObject ToJson(Verse verse, List<(int Width, int Height)> files, Match thumbnail, string[] fields)
		{
			var json = new JsonArray();
			foreach (var (width, height) in files)
			{
				var file = File(verse, width, height, "files", Wanted(fields, "items.files.byteCount"));
				if (thumbnail != null)
					file["thumbnail"] = File(verse, Number(thumbnail, 1), Number(thumbnail, 2), "thumbnails", Wanted(fields, "items.files.thumbnail.byteCount"));
				json.Add(file);
			}
			return new JsonObject
			{
				["id"] = verse.Id,
				["language"] = "en",
				["reference"] = new JsonObject { ["value"] = "bible." + string.Join(".", verse.Reference), ["text"] = verse.Text },
				["dates"] = new JsonArray(verse.Date),
				["files"] = json,
				["shareUris"] = new JsonArray("https://biblia.com/bible/" + Uri.EscapeDataString(verse.Text.Replace(" ", "")), "https://www.verseoftheday.example/en/" + verse.Date + ".html"),
			};
		}

		private static JsonObject File(Verse verse, int width, int height, string folder, bool withByteCount)
		{
			var file = new JsonObject
			{
				["layout"] = Orientation(width, height),
				["branding"] = c_branding,
				["mediaType"] = c_mediaType,
				["width"] = width,
				["height"] = height,
				["uri"] = $"https://{c_host}/v1/{folder}/{verse.Id}/{width}x{height}.png",
			};
			if (withByteCount)
				file["byteCount"] = Picture(verse, width, height).Length;
			return file;
		}

		/// <summary>
		/// The node with only the properties named by the fields (dotted paths; a path keeps all below it).
		/// </summary>
		private static JsonNode Select(JsonNode node, string[] fields, string path)
		{
			if (fields == null || fields.Contains(path.TrimStart('.')))
				return node?.DeepClone();
			if (node is JsonArray array)
				return new JsonArray(array.Select(x => Select(x, fields, path)).ToArray());
			if (!(node is JsonObject obj))
				return node?.DeepClone();
			var selected = new JsonObject();
			foreach (var property in obj)
			{
				var child = (path + "." + property.Key).TrimStart('.');
				if (fields.Any(x => x == child || x.StartsWith(child + ".", StringComparison.Ordinal)))
					selected[property.Key] = Select(property.Value, fields, child);
			}
			return selected;
		}

		private static bool Wanted(string[] fields, string path) => fields == null || fields.Any(x => path == x || path.StartsWith(x + ".", StringComparison.Ordinal));

		private static int Number(Match match, int group) => int.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);

		private static string Orientation(int width, int height) => width == height ? "square" : width > height ? "landscape" : "portrait";

		/// <summary>
		/// A PNG of the size in the verse's colour: IHDR (8-bit RGB), one zlib IDAT of unfiltered rows, IEND.
		/// </summary>
		private static byte[] Picture(Verse verse, int width, int height)
		{
			return s_pictures.GetOrAdd(verse.Id + "/" + width + "x" + height, key =>
			{
				var color = Convert.FromHexString(verse.Color.TrimStart('#'));
				var row = new byte[1 + 3 * width];
				for (int x = 0; x < width; x++)
					Array.Copy(color, 0, row, 1 + 3 * x, 3);
				var pixels = new MemoryStream();
				using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
				{
					for (int y = 0; y < height; y++)
						zlib.Write(row);
				}

				var png = new MemoryStream();
				png.Write(new byte[] { 0x89, (byte) 'P', (byte) 'N', (byte) 'G', 13, 10, 26, 10 });
				Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
				Chunk(png, "IDAT", pixels.ToArray());
				Chunk(png, "IEND", Array.Empty<byte>());
				return png.ToArray();
			});
		}

		private static void Chunk(Stream stream, string type, byte[] data)
		{
			var typeAndData = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte value in typeAndData)
			{
				crc ^= value;
				for (int bit = 0; bit < 8; bit++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			stream.Write(BigEndian(data.Length));
			stream.Write(typeAndData);
			stream.Write(BigEndian((int) ~crc));
		}

		private static byte[] BigEndian(int value) => new[] { (byte) (value >> 24), (byte) (value >> 16), (byte) (value >> 8), (byte) value };

		private sealed class Verse
		{
			public string Id { get; set; }
			public int[] Reference { get; set; }
			public string Text { get; set; }
			public string Date { get; set; }
			public string Color { get; set; }
			public List<(int Width, int Height)> Files { get; set; }
		}

		private const string c_host = "votdapi.vendor.example";
		private const string c_branding = "biblescreen";
		private const string c_mediaType = "image/png";
		private const int c_pageSize = 5;
		private const int c_maxThumbnail = 2000;

		private static readonly ConcurrentDictionary<string, byte[]> s_pictures = new ConcurrentDictionary<string, byte[]>();

		private static readonly List<Verse> s_verses = Router.LoadData("verses.json") is var data ? data.GetProperty("verses").EnumerateArray().Select(x => new Verse
		{
			Id = x.GetProperty("id").GetString(),
			Reference = x.GetProperty("reference").GetString().Split('.').Select(int.Parse).ToArray(),
			Text = x.GetProperty("text").GetString(),
			Date = x.GetProperty("date").GetString(),
			Color = x.GetProperty("color").GetString(),
			Files = data.GetProperty("fileSets").GetProperty(x.GetProperty("files").GetString()).EnumerateArray()
				.Select(size => size.GetString().Split('x')).Select(size => (int.Parse(size[0]), int.Parse(size[1]))).ToList(),
		}).ToList() : null;
	}
}
