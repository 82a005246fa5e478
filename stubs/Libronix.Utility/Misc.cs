// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Checks, null-safe access, files, configuration and service endpoints.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Libronix.Utility
{
	/// <summary>
	/// Checks of the program's own assumptions; a failed check throws InvalidOperationException.
	/// </summary>
	public static class Verify
	{
		public static void IsTrue(bool condition)
		{
			if (!condition)
				throw new InvalidOperationException("Verify.IsTrue failed.");
		}

		public static void IsNotNull(object value)
		{
			if (value == null)
				throw new InvalidOperationException("Verify.IsNotNull failed.");
		}
	}

	public static class IfNotNullUtility
	{
		/// <summary>
		/// fn(value), or defaultValue when value is null. (The two-argument form is also in the
		/// Libronix.Utility.IfNotNull namespace; that one wins where both namespaces are imported.)
		/// </summary>
		public static TResult IfNotNull<T, TResult>(this T value, Func<T, TResult> fn, TResult defaultValue = default(TResult))
		{
			return value == null ? defaultValue : fn(value);
		}
	}

	public static class ReflectionUtility
	{
		public static Assembly GetAssembly(this Type type)
		{
			return type.Assembly;
		}
	}

	public static class FileUtility
	{
		/// <summary>
		/// Deletes the file if it exists; false if that failed.
		/// </summary>
		public static bool TryDelete(string path)
		{
			try
			{
				if (File.Exists(path))
					File.Delete(path);
				return true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return false;
			}
		}
	}

	/// <summary>
	/// Values from the configuration file that the app ships: "AppSettings.txt" in the
	/// application's base directory (AppContext.BaseDirectory). Each line is "Key=Value" (spaces
	/// around both are trimmed); empty lines and lines starting with '#' are skipped. A missing
	/// file or key gives null. Keys used: "GcmSenderId", and service endpoints as endpoint kind
	/// plus name (e.g. "SecureUserService") holding an absolute URI.
	/// </summary>
	public static class ConfigurationUtility
	{
		public static string GetString(string key)
		{
			return s_values.Value.TryGetValue(key, out var value) ? value : null;
		}

		public static Uri GetUri(string key)
		{
			var value = GetString(key);
			return value == null ? null : new Uri(value, UriKind.Absolute);
		}

		private static Dictionary<string, string> Load()
		{
			var values = new Dictionary<string, string>(StringComparer.Ordinal);
			var path = Path.Combine(AppContext.BaseDirectory, c_fileName);
			if (File.Exists(path))
			{
				foreach (var line in File.ReadAllLines(path))
				{
					var text = line.Trim();
					int equals = text.IndexOf('=');
					if (text.Length != 0 && text[0] != '#' && equals > 0)
						values[text.Substring(0, equals).Trim()] = text.Substring(equals + 1).Trim();
				}
			}
			return values;
		}

		private const string c_fileName = "AppSettings.txt";
		private static readonly Lazy<Dictionary<string, string>> s_values = new Lazy<Dictionary<string, string>>(Load);
	}

	/// <summary>
	/// Gives the address of a named service endpoint.
	/// </summary>
	public interface IServiceEndpointProvider
	{
	}
}

namespace Libronix.Utility.IfNotNull
{
	public static class IfNotNullUtility
	{
		/// <summary>
		/// fn(value), or the default of TResult when value is null.
		/// </summary>
		public static TResult IfNotNull<T, TResult>(this T value, Func<T, TResult> fn)
		{
			return value == null ? default(TResult) : fn(value);
		}
	}
}
