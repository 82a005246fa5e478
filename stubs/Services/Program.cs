// Stand-in: the outside servers the app calls at fixed addresses. An HTTP proxy on 127.0.0.1 that
// answers plain requests itself and ends CONNECT tunnels with TLS, using a certificate for the asked
// host signed by a CA it creates and writes as PEM. Usage: Services [--port N] [--ca ca.pem]
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace Services
{
	public static class Program
	{
		public static async Task<int> Main(string[] args)
		{
			int port = 0;
			string caPath = "services-ca.pem";
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port")
					port = int.Parse(args[i + 1]);
				else if (args[i] == "--ca")
					caPath = args[i + 1];
				else
					return Usage();
			}
			if (args.Length % 2 != 0)
				return Usage();

			s_ca = CreateCertificate("CN=Services stand-in CA", null);
			File.WriteAllText(caPath, s_ca.ExportCertificatePem() + "\n");

			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("listening on http://127.0.0.1:" + ((IPEndPoint) listener.LocalEndpoint).Port);
			Console.Out.Flush();
			while (true)
			{
				var client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => ServeAsync(client));
			}
		}

		private static int Usage()
		{
			Console.Error.WriteLine("usage: Services [--port N] [--ca <path.pem>]");
			return 2;
		}

		private static async Task ServeAsync(TcpClient client)
		{
			Stream stream = client.GetStream();
			try
			{
				var reader = new HttpReader(stream, "http", null);
				while (true)
				{
					var request = await reader.ReadRequestAsync();
					if (request == null)
						return;
					if (request.Method == "CONNECT")
					{
						await WriteAsync(stream, "HTTP/1.1 200 Connection Established\r\n\r\n", null);
						var ssl = new SslStream(stream);
						stream = ssl;
						var certificate = s_leaves.GetOrAdd(request.Host, host => CreateCertificate("CN=" + host, host));
						await ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions { ServerCertificate = certificate });
						reader = new HttpReader(ssl, "https", request.Host);
						continue;
					}

					var reply = Router.Answer(request);
					Console.Error.WriteLine($"{request.Method} {request.Scheme}://{request.Host}{request.Path} -> {reply.Status}");
					var head = new StringBuilder();
					head.Append($"HTTP/1.1 {reply.Status} {ReasonPhrase(reply.Status)}\r\n");
					head.Append($"Content-Type: {reply.ContentType}\r\nContent-Length: {reply.Body.Length}\r\n");
					head.Append(request.KeepAlive ? "Connection: keep-alive\r\n\r\n" : "Connection: close\r\n\r\n");
					await WriteAsync(stream, head.ToString(), request.Method == "HEAD" ? null : reply.Body);
					if (!request.KeepAlive)
						return;
				}
			}
			catch (Exception exception) when (exception is IOException || exception is System.Security.Authentication.AuthenticationException || exception is FormatException)
			{
				Console.Error.WriteLine("connection ended: " + exception.Message);
			}
			finally
			{
				stream.Dispose();
				client.Dispose();
			}
		}

		private static async Task WriteAsync(Stream stream, string head, byte[] body)
		{
			await stream.WriteAsync(Encoding.ASCII.GetBytes(head));
			if (body != null)
				await stream.WriteAsync(body);
			await stream.FlushAsync();
		}

		private static string ReasonPhrase(int status)
		{
			// HttpStatusCode names split at capitals: NotFound -> "Not Found".
			var name = ((HttpStatusCode) status).ToString();
			return System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
		}

		/// <summary>
		/// The CA when host is null, else a server certificate for host (SAN = host) signed by the CA.
		/// </summary>
		private static X509Certificate2 CreateCertificate(string subject, string host)
		{
			var key = RSA.Create(2048);
			var request = new CertificateRequest(subject, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			var extensions = request.CertificateExtensions;
			var now = DateTimeOffset.UtcNow;
			if (host == null)
			{
				extensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
				extensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
				extensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
				return request.CreateSelfSigned(now.AddDays(-1), now.AddYears(10));
			}

			var names = new SubjectAlternativeNameBuilder();
			if (IPAddress.TryParse(host, out var address))
				names.AddIpAddress(address);
			else
				names.AddDnsName(host);
			extensions.Add(names.Build());
			extensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
			extensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
			extensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
			extensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(s_ca, true, false));
			var serial = RandomNumberGenerator.GetBytes(16);
			serial[0] &= 0x7f;
			using (var certificate = request.Create(s_ca, now.AddDays(-1), now.AddYears(1), serial))
				return certificate.CopyWithPrivateKey(key);
		}

		private static X509Certificate2 s_ca;
		private static readonly ConcurrentDictionary<string, X509Certificate2> s_leaves = new ConcurrentDictionary<string, X509Certificate2>(StringComparer.OrdinalIgnoreCase);
	}
}
