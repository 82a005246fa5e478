// Stand-in: the outside servers' HTTP/1.1 side - reads requests (proxy absolute form, CONNECT
// authority form or origin form inside a tunnel) with Content-Length bodies from one connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Services
{
	/// <summary>
	/// One request: host without port, path without query, the query (without "?"), body bytes.
	/// </summary>
	public sealed class Request
	{
		public string Method { get; set; }
		public string Scheme { get; set; }
		public string Host { get; set; }
		public string Path { get; set; }
		public string Query { get; set; } = "";
		public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		public byte[] Body { get; set; }
		public bool KeepAlive { get; set; }
	}

	public sealed class HttpReader
	{
		/// <summary>
		/// Requests in origin form get scheme and, when given, host (the tunnel's) from here.
		/// </summary>
		public HttpReader(Stream stream, string scheme, string host)
		{
			m_stream = stream;
			m_scheme = scheme;
			m_host = host;
		}

		/// <summary>
		/// Returns null when the peer closed the connection before a new request.
		/// </summary>
		public async Task<Request> ReadRequestAsync()
		{
			string line;
			do
			{
				line = await ReadLineAsync();
				if (line == null)
					return null;
			}
			while (line.Length == 0);

			var parts = line.Split(' ');
			if (parts.Length != 3)
				throw new FormatException("bad request line: " + line);
			var request = new Request { Method = parts[0].ToUpperInvariant(), Scheme = m_scheme, Host = m_host };
			while ((line = await ReadLineAsync()) != null && line.Length != 0)
			{
				int colon = line.IndexOf(':');
				if (colon > 0)
					request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
			}

			string target = parts[1];
			if (request.Method == "CONNECT")
			{
				request.Host = StripPort(target);
				target = "";
			}
			else if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				var uri = new Uri(target);
				request.Scheme = uri.Scheme;
				request.Host = uri.Host;
				target = uri.AbsolutePath;
				request.Query = uri.Query.TrimStart('?');
			}
			else
			{
				request.Host ??= request.Headers.TryGetValue("Host", out var host) ? StripPort(host) : "";
				int mark = target.IndexOf('?');
				if (mark >= 0)
				{
					request.Query = target.Substring(mark + 1);
					target = target.Substring(0, mark);
				}
			}
			request.Path = Uri.UnescapeDataString(target);

			// Only a Content-Length body is read. HTTP/1.1 servers must accept Transfer-Encoding:
			// chunked, but here a chunked body with no Content-Length gives an empty Body. Its
			// first chunk-size line, such as "5", is then read as the next request line, and
			// because it does not split into three parts it throws FormatException.
			request.Headers.TryGetValue("Content-Length", out var length);
			request.Body = new byte[length == null ? 0 : int.Parse(length)];
			for (int done = 0; done < request.Body.Length; done++)
			{
				int value = await ReadByteAsync();
				if (value < 0)
					throw new IOException("body ended early");
				request.Body[done] = (byte) value;
			}

			request.Headers.TryGetValue("Connection", out var connection);
			request.KeepAlive = parts[2] == "HTTP/1.1" ? !"close".Equals(connection, StringComparison.OrdinalIgnoreCase) : "keep-alive".Equals(connection, StringComparison.OrdinalIgnoreCase);
			return request;
		}

		private static string StripPort(string authority)
		{
			int colon = authority.LastIndexOf(':');
			return colon > 0 && authority.IndexOf(']') < colon ? authority.Substring(0, colon).Trim('[', ']') : authority.Trim('[', ']');
		}

		private async Task<string> ReadLineAsync()
		{
			var line = new StringBuilder();
			while (true)
			{
				int value = await ReadByteAsync();
				if (value < 0)
					return line.Length == 0 ? null : throw new IOException("connection ended inside a line");
				if (value == '\n')
					return line.ToString().TrimEnd('\r');
				line.Append((char) value);
			}
		}

		private async ValueTask<int> ReadByteAsync()
		{
			if (m_position == m_count)
			{
				m_count = await m_stream.ReadAsync(m_buffer, 0, m_buffer.Length);
				m_position = 0;
				if (m_count == 0)
					return -1;
			}
			return m_buffer[m_position++];
		}

		private readonly Stream m_stream;
		private readonly string m_scheme;
		private readonly string m_host;
		private readonly byte[] m_buffer = new byte[8192];
		private int m_position;
		private int m_count;
	}
}
