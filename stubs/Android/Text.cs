// Stand-in: working replacement of Mono.Android's Android.Text (spanned text, Html.FromHtml links, text events), Android.Text.Style and Android.Text.Method, written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Text.Style;
using Android.Views;
using Java.Lang;

namespace Android.Text
{
	public interface ISpanned : ICharSequence
	{
		Java.Lang.Object[] GetSpans(int start, int end, Class type);
		int GetSpanStart(Java.Lang.Object tag);
		int GetSpanEnd(Java.Lang.Object tag);
	}

	public interface ISpannable : ISpanned
	{
		void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
		void RemoveSpan(Java.Lang.Object what);
	}

	[Flags]
	public enum SpanTypes
	{
		ExclusiveExclusive = 33,
	}

	/// <summary>
	/// Text with spans (objects covering ranges of it).
	/// </summary>
	public abstract class SpannableStringInternal : Java.Lang.Object, ISpannable
	{
		internal readonly StringBuilder m_text = new StringBuilder();
		readonly List<(Java.Lang.Object Span, int Start, int End)> m_spans = new List<(Java.Lang.Object, int, int)>();
		public int Length() => m_text.Length;
		public Java.Lang.Object[] GetSpans(int start, int end, Class type) => m_spans.Where(x => x.Start <= end && x.End >= start && type.m_type.IsInstanceOfType(x.Span)).Select(x => x.Span).ToArray();
		public int GetSpanStart(Java.Lang.Object tag) => m_spans.Where(x => x.Span == tag).Select(x => x.Start).DefaultIfEmpty(-1).First();
		public int GetSpanEnd(Java.Lang.Object tag) => m_spans.Where(x => x.Span == tag).Select(x => x.End).DefaultIfEmpty(-1).First();

		/// <summary>
		/// The flags are ignored, and a bad range throws IndexOutOfRangeException where Android
		/// throws IndexOutOfBoundsException.
		/// </summary>
		public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end > m_text.Length || start > end)
				throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + m_text.Length);
			RemoveSpan(what);
			m_spans.Add((what, start, end));
		}

		public void RemoveSpan(Java.Lang.Object what) => m_spans.RemoveAll(x => x.Span == what);
		public override string ToString() => m_text.ToString();

		internal void CopyFrom(ICharSequence source)
		{
			m_text.Append(source.ToString());
			if (source is SpannableStringInternal spanned)
				m_spans.AddRange(spanned.m_spans);
		}
	}

	public class SpannableString : SpannableStringInternal
	{
		public SpannableString(ICharSequence source) => CopyFrom(source);
	}

	public class SpannableStringBuilder : SpannableStringInternal
	{
		public SpannableStringBuilder Append(string text)
		{
			m_text.Append(text);
			return this;
		}
	}

	public static class Html
	{
		/// <summary>
		/// Text of the markup with a URLSpan for each link; paragraphs end in a blank line, br breaks the line.
		/// </summary>
		public static ISpanned FromHtml(string source)
		{
			// Only links get spans here: other tags such as b, i or font leave just their text,
			// where Android adds style spans for them. An a without href, or one never closed,
			// adds no span.
			var result = new SpannableStringBuilder();
			var links = new Stack<(int Start, string Href)>();
			foreach (Match match in Regex.Matches(source, @"<(/?)(\w+)([^>]*)>|([^<]+)"))
			{
				if (match.Groups[4].Success)
				{
					result.Append(WebUtility.HtmlDecode(Regex.Replace(match.Groups[4].Value, @"\s+", " ")));
					continue;
				}

				var tag = match.Groups[2].Value.ToLowerInvariant();
				bool closing = match.Groups[1].Length != 0;
				if (tag == "br")
				{
					result.Append("\n");
				}
				else if (tag == "p" || tag == "div")
				{
					var text = result.ToString();
					if (text.Length != 0 && !text.EndsWith("\n\n", StringComparison.Ordinal))
						result.Append(text.EndsWith("\n", StringComparison.Ordinal) ? "\n" : "\n\n");
				}
				else if (tag == "a" && !closing)
				{
					var href = Regex.Match(match.Groups[3].Value, @"href\s*=\s*[""']([^""']*)[""']");
					links.Push((result.Length(), href.Success ? WebUtility.HtmlDecode(href.Groups[1].Value) : null));
				}
				else if (tag == "a" && links.Count != 0)
				{
					var link = links.Pop();
					if (link.Href != null)
						result.SetSpan(new URLSpan(link.Href), link.Start, result.Length(), SpanTypes.ExclusiveExclusive);
				}
			}
			return result;
		}
	}

	public class TextPaint : Android.Graphics.Paint
	{
	}
}

namespace Android.Text.Style
{
	public abstract class ClickableSpan : Java.Lang.Object
	{
		public abstract void OnClick(View widget);

		/// <summary>
		/// Links are underlined.
		/// </summary>
		public virtual void UpdateDrawState(TextPaint ds) => ds.UnderlineText = true;
	}

	/// <summary>
	/// A link: a click views the URL.
	/// </summary>
	public class URLSpan : ClickableSpan
	{
		public URLSpan(string url) => URL = url;

		public string URL { get; }

		/// <summary>
		/// Unlike Android's URLSpan, which catches and logs a missing activity for the URL, this
		/// does not catch that case.
		/// </summary>
		public override void OnClick(View widget)
		{
			var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(URL));
			intent.PutExtra("com.android.browser.application_id", widget.Context.PackageName);
			widget.Context.StartActivity(intent);
		}
	}

	public class AbsoluteSizeSpan : Java.Lang.Object
	{
		public AbsoluteSizeSpan(int size) => Size = size;

		public int Size { get; }
	}
}

namespace Android.Text.Method
{
	public interface IMovementMethod : Android.Runtime.IJavaObject
	{
	}

	/// <summary>
	/// Makes a text view's links clickable.
	/// </summary>
	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		/// <summary>
		/// Carries no behavior in this stub, unlike Android's, which handles touches on links.
		/// </summary>
		public static IMovementMethod Instance { get; } = new LinkMovementMethod();
	}
}
