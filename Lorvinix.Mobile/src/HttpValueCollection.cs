/*
 * Stores query parameters as an ordered list of key/value pairs in which keys may repeat and are
 * matched case-insensitively. Parsing splits the string on '&' and splits each part at its first
 * '='. Both sides are URL-decoded unless decoding is turned off. ToString reverses this: it joins
 * the pairs with '&' and can escape them. A part with no '=' gets a null key, and ToString writes
 * that part back as the bare value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lorvinix.Mobile
{
	public class HttpValueCollection : List<HttpValue>
	{
		public HttpValueCollection()
		{
		}
		public HttpValueCollection(string query)
			: this(query, true)
		{
		}

		public HttpValueCollection(string query, bool urlencoded)
		{
			if (!string.IsNullOrEmpty(query))
				FillFromString(query, urlencoded);
		}

		/// <summary>
		/// Get and set both act on the first pair whose key matches and throw
		/// InvalidOperationException when none does, so setting never adds a pair.
		/// </summary>
		public string this[string key]
		{
			get
			{
				var values = this.First(x => (string.Equals(x.Key, key, System.StringComparison.OrdinalIgnoreCase)));

				return values.Value;
			}
			set
			{
				var param = this.First(x => (string.Equals(x.Key, key, System.StringComparison.OrdinalIgnoreCase)));

				param.Value = value;
			}
		}

		public void Add(string key, string value)
		{
			Add(new HttpValue(key, value));
		}

		public bool ContainsKey(string key)
		{
			return Enumerable.Any(this, k => string.Equals(k.Key, key, System.StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Returns every value of a repeated key in list order, or an empty array when the key is
		/// absent.
		/// </summary>
		public string[] GetValues(string key)
		{
			return this.Where(x => string.Equals(x.Key, key, System.StringComparison.OrdinalIgnoreCase)).Select(x => x.Value).ToArray();
		}

		/// <summary>
		/// Removes all pairs with a matching key, not just the first.
		/// </summary>
		public void Remove(string key)
		{
			RemoveAll(x => string.Equals(x.Key, key, System.StringComparison.OrdinalIgnoreCase));
		}

		public override string ToString()
		{
			return ToString(true);
		}

		public virtual string ToString(bool urlencoded)
		{
			return ToString(urlencoded, null);
		}

		public virtual string ToString(bool urlencoded, IDictionary excludeKeys)
		{
			if (Count == 0)
				return string.Empty;

			StringBuilder sb = new StringBuilder();

			foreach (var item in this)
			{
				var key = item.Key;

				// Matching follows the dictionary's own comparer, not the case-insensitive rule
				// used elsewhere; a null key, which no dictionary holds, is never excluded.
				if (excludeKeys != null && key != null && excludeKeys.Contains(key))
					continue;

				var value = item.Value;

				// A null key writes the value alone with no '=', so "a=1&x" round-trips, while an
				// empty value still writes "a=".
				if (urlencoded && key != null)
					key = System.Uri.EscapeDataString(key);
				if (sb.Length > 0)
					sb.Append('&');
				sb.Append(key == null ? string.Empty : key + "=");
				if (value != null && value.Length > 0)
				{
					if (urlencoded)
						value = System.Uri.EscapeDataString(value);
					sb.Append(value);
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Example: "a=1&amp;b" yields ("a","1") and then (null,"b"), because a part without '='
		/// keeps its text as the value.
		/// </summary>
		void FillFromString(string query, bool urlencoded)
		{
			var length = query != null ? query.Length : 0;
			for (var index = 0; index < length; ++index)
			{
				var start = index;
				var equalsIndex = -1;
				// Only the first '=' splits a part, so "k=a=b" yields key "k" and value "a=b".
				for (; index < length; ++index)
				{
					var ch = query[index];
					if (ch == '=')
					{
						if (equalsIndex < 0)
							equalsIndex = index;
					}
					else if (ch == '&')
						break;
				}
				string key = null;
				string value = null;
				if (equalsIndex >= 0)
				{
					key = query.Substring(start, equalsIndex - start);
					value = query.Substring(equalsIndex + 1, index - equalsIndex - 1);
				}
				else
					value = query.Substring(start, index - start);
				if (urlencoded)
					Add(key == null ? null : System.Uri.UnescapeDataString(key), System.Uri.UnescapeDataString(value));
				else
					Add(key, value);
				// A trailing '&' ends the loop without another pass, so an empty keyless pair is
				// added here: "a=1&" yields ("a","1") and (null,"").
				if (index == length - 1 && query[index] == '&')
					Add(null, string.Empty);
			}
		}
	}
}
