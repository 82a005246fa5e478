// Stand-in: the e-mail list server's sign-up form (lyris.lrsmail.com): adds the posted address to the
// named list (kept in memory, logged) and answers with a short confirmation page.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Services
{
	public static class EmailSignUp
	{
		/// <summary>
		/// The addresses signed up to the list so far.
		/// </summary>
		public static ICollection<string> Members(string list) => s_lists.TryGetValue(list, out var members) ? members.Keys : Array.Empty<string>();

		[Route("lyris.lrsmail.com", "/subscribe/subscribe.html", "POST")]
		private static Reply Subscribe(Request request)
		{
			var form = System.Web.HttpUtility.ParseQueryString(Encoding.UTF8.GetString(request.Body));
			string list = form["list"], email = form["email"];
			if (string.IsNullOrWhiteSpace(list) || string.IsNullOrWhiteSpace(email))
				return Reply.Error(400);
			s_lists.GetOrAdd(list, name => new ConcurrentDictionary<string, bool>(StringComparer.OrdinalIgnoreCase))[email] = true;
			Console.Error.WriteLine("sign-up: " + email + " joined " + list);
			return Reply.Text("<html><body><p>" + WebUtility.HtmlEncode(email) + " is signed up to " + WebUtility.HtmlEncode(list) + ".</p></body></html>", "text/html; charset=utf-8");
		}

		private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, bool>> s_lists = new ConcurrentDictionary<string, ConcurrentDictionary<string, bool>>();
	}
}
