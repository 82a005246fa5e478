// Stand-in: working replacement of the Android support library v4 (FileProvider), written from its callers in this repo.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace Android.Support.V4.Content
{
	/// <summary>
	/// Content URIs for the app's files, from the provider declared in the manifest and its paths file
	/// (files-path and cache-path roots).
	/// </summary>
	public class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
		{
			XNamespace android = XmlAttributeSet.AndroidNamespace;
			var provider = Device.Manifest?.Descendants("provider").FirstOrDefault(x => ((string) x.Attribute(android + "authorities"))?.Split(';').Contains(authority) == true);
			var paths = provider?.Elements("meta-data").FirstOrDefault(x => (string) x.Attribute(android + "name") == "android.support.FILE_PROVIDER_PATHS");
			if (paths == null)
				throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);

			var path = Path.GetFullPath(file.Path);
			foreach (var root in Resources.LoadXml(Resources.ResolveId((string) paths.Attribute(android + "resource"))).Root.Elements())
			{
				var folder = root.Name.LocalName == "files-path" ? context.FilesDir : root.Name.LocalName == "cache-path" ? context.CacheDir : null;
				if (folder == null)
					continue;
				var rootPath = Path.GetFullPath(Path.Combine(folder.Path, (string) root.Attribute("path") ?? ""));
				if (path.StartsWith(rootPath.TrimEnd('/') + "/", StringComparison.Ordinal))
					return Android.Net.Uri.Parse("content://" + authority + "/" + Uri.EscapeDataString((string) root.Attribute("name")) + "/" + string.Join("/", path.Substring(rootPath.TrimEnd('/').Length + 1).Split('/').Select(Uri.EscapeDataString)));
			}
			throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + path);
		}
	}
}
