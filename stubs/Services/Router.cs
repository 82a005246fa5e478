// Stand-in: the outside servers' routing table. A route is a static method `Reply Name(Request)`
// marked [Route(host, path)] in any file of this program; a path ending in '*' matches by prefix,
// and a handler that returns null passes the request on (404 when none answers).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace Services
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class RouteAttribute : Attribute
	{
		public RouteAttribute(string host, string path, string method = "GET")
		{
			Host = host;
			Path = path;
			Method = method;
		}

		public string Host { get; }
		public string Path { get; }
		public string Method { get; }

		public bool Matches(Request request)
		{
			return (Method == request.Method || Method == "GET" && request.Method == "HEAD") && string.Equals(Host, request.Host, StringComparison.OrdinalIgnoreCase) &&
				(Path.EndsWith('*') ? request.Path.StartsWith(Path.TrimEnd('*'), StringComparison.Ordinal) : Path == request.Path);
		}
	}

	public sealed class Reply
	{
		public int Status { get; set; } = 200;
		public string ContentType { get; set; } = "application/octet-stream";
		public byte[] Body { get; set; } = Array.Empty<byte>();

		public static Reply Json(object value) => Text(JsonSerializer.Serialize(value), "application/json; charset=utf-8");

		public static Reply Text(string text, string contentType) => new Reply { ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };

		public static Reply Error(int status) => new Reply { Status = status, ContentType = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes(status + "\n") };
	}

	public static class Router
	{
		public static Reply Answer(Request request)
		{
			try
			{
				foreach (var (route, method) in s_routes)
				{
					if (route.Matches(request) && method.Invoke(null, new object[] { request }) is Reply reply)
						return reply;
				}
				return Reply.Error(404);
			}
			catch (TargetInvocationException exception)
			{
				Console.Error.WriteLine(exception.InnerException);
				return Reply.Error(500);
			}
		}

		/// <summary>
		/// Reads a JSON file that the program ships in its data folder.
		/// </summary>
		public static JsonElement LoadData(string fileName)
		{
			using (var document = JsonDocument.Parse(File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "data", fileName))))
				return document.RootElement.Clone();
		}

		private static readonly (RouteAttribute Route, MethodInfo Method)[] s_routes = typeof(Router).Assembly.GetTypes()
			.SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.SelectMany(method => method.GetCustomAttributes<RouteAttribute>().Select(route => (route, method)))
			.ToArray();
	}
}
