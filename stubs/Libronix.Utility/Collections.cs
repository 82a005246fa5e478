// Stand-in: working replacement of the maker's utility library (Libronix.Utility), written from its callers in this repo.
// Sequences, lists, dictionaries and comparers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Libronix.Utility
{
	/// <summary>
	/// A collection that can take many items at once.
	/// </summary>
	public interface ICollectionEx<T> : ICollection<T>
	{
	}

	public static class EnumerableUtility
	{
		public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> source)
		{
			return source ?? Enumerable.Empty<T>();
		}

		public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
		{
			return source == null || !source.Any();
		}

		public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) where T : class
		{
			return source.Where(x => x != null);
		}

		/// <summary>
		/// Copies the items, so later changes to the source do not show.
		/// </summary>
		public static ReadOnlyCollection<T> ToReadOnlyCollection<T>(this IEnumerable<T> source)
		{
			return new ReadOnlyCollection<T>(source.ToList());
		}
	}

	public static class ListUtility
	{
		public static IReadOnlyList<T> EmptyIfNull<T>(IReadOnlyList<T> list)
		{
			return list ?? Array.Empty<T>();
		}

		/// <summary>
		/// The index of the first match, or -1.
		/// </summary>
		public static int FindIndex<T>(this IList<T> list, Predicate<T> match)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (match(list[i]))
					return i;
			}
			return -1;
		}

		public static ReadOnlyCollection<T> AsReadOnly<T>(this T[] array)
		{
			return Array.AsReadOnly(array);
		}

		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
				collection.Add(item);
		}
	}

	public static class DictionaryUtility
	{
		public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
		{
			return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
		}

		public static ReadOnlyDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dictionary)
		{
			return new ReadOnlyDictionary<TKey, TValue>(dictionary);
		}
	}

	public static class ComparisonUtility
	{
		/// <summary>
		/// Applies the comparisons in order; the first that tells the items apart decides.
		/// </summary>
		public static IComparer<T> CreateComparer<T>(params Comparison<T>[] comparisons)
		{
			return Comparer<T>.Create((x, y) =>
			{
				foreach (var comparison in comparisons)
				{
					int result = comparison(x, y);
					if (result != 0)
						return result;
				}
				return 0;
			});
		}
	}
}
