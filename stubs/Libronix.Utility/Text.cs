// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Strings, dates, URI patterns and property names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace Libronix.Utility
{
	public static class StringUtility
	{
		public static string FormatInvariant(string format, params object[] args)
		{
			return string.Format(CultureInfo.InvariantCulture, format, args);
		}

		public static string Join(this IEnumerable<string> values, string separator)
		{
			return string.Join(separator, values);
		}

		/// <summary>
		/// Joins the values, each formatted with the invariant culture.
		/// </summary>
		public static string JoinFormat<T>(IEnumerable<T> values, string separator)
		{
			return string.Join(separator, values.Select(x => Convert.ToString(x, CultureInfo.InvariantCulture)));
		}

		public static bool IsNullOrEmpty(this string value)
		{
			return string.IsNullOrEmpty(value);
		}

		public static string NullIfEmpty(this string value)
		{
			return string.IsNullOrEmpty(value) ? null : value;
		}

		public static bool StartsWithOrdinal(this string value, string prefix)
		{
			return value.StartsWith(prefix, StringComparison.Ordinal);
		}

		/// <summary>
		/// A null string starts with nothing.
		/// </summary>
		public static bool StartsWith(string value, string prefix, bool ignoreCase, CultureInfo culture)
		{
			return value != null && value.StartsWith(prefix, ignoreCase, culture);
		}

		public static int Compare(string left, string right, bool ignoreCase, CultureInfo culture)
		{
			return string.Compare(left, right, ignoreCase, culture);
		}

		public static string ToInvariantString(this IFormattable value)
		{
			return value.ToString(null, CultureInfo.InvariantCulture);
		}
	}

	public static class DateTimeUtility
	{
		/// <summary>
		/// UTC in the form 2015-03-01T17:05:09Z.
		/// </summary>
		public static string ToIso8601(DateTime value)
		{
			return value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture);
		}
	}

	public static class UriUtility
	{
		/// <summary>
		/// Replaces each {name} in the pattern with the escaped, invariant text of the property of
		/// that name; a name without a value throws.
		/// </summary>
		public static Uri FromPattern(string pattern, object parameters)
		{
			return FromPattern(pattern, parameters.GetType().GetProperties().Select(x => new KeyValuePair<string, object>(x.Name, x.GetValue(parameters))));
		}

		public static Uri FromPattern(string pattern, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			var values = parameters.ToDictionary(x => x.Key, x => x.Value);
			return new Uri(Regex.Replace(pattern, @"\{(\w+)\}", m =>
			{
				if (!values.TryGetValue(m.Groups[1].Value, out var value))
					throw new ArgumentException("No value for " + m.Value, "parameters");
				return Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture) ?? "");
			}));
		}
	}

	public static class ExpressionUtility
	{
		/// <summary>
		/// The name of the member that the lambda reads, e.g. "Title" for x =&gt; x.Title.
		/// </summary>
		public static string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> property)
		{
			var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
			return ((MemberExpression) body).Member.Name;
		}
	}
}
