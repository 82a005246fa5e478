/*
 * Parses a query string, dropping one leading '?', into a list of URL-decoded key/value pairs.
 */
using System;

namespace Lorvinix.Mobile
{
	public sealed class HttpUtility
	{
		public static HttpValueCollection ParseQueryString(string query)
		{
			if (query == null)
				throw new ArgumentNullException("query");

			if (query.Length > 0 && query[0] == '?') // remove ? prefix if exist.
				query = query.Substring(1);

			return new HttpValueCollection(query, true);
		}
	}
}
