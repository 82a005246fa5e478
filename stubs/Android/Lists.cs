// Stand-in: working replacement of Mono.Android's list widgets (grid and list views, base adapter, section indexer) and of a list dialog's click, written from their callers in this repo.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	/// <summary>
	/// An adapter whose items fall into sections (the fast scroller shows the sections' titles).
	/// </summary>
	public interface ISectionIndexer : IJavaObject
	{
		Java.Lang.Object[] GetSections();
		int GetPositionForSection(int sectionIndex);
		int GetSectionForPosition(int position);
	}

	/// <summary>
	/// The base of the app's adapters; <see cref="NotifyDataSetChanged"/> has the views built again.
	/// </summary>
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		readonly List<DataSetObserver> m_observers = new List<DataSetObserver>();

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public void NotifyDataSetChanged() => m_observers.ToList().ForEach(x => x.OnChanged());
		public void RegisterDataSetObserver(DataSetObserver observer) => m_observers.Add(observer);
		public void UnregisterDataSetObserver(DataSetObserver observer) => m_observers.Remove(observer);
	}

	public class GridView : AdapterView
	{
		public GridView(Context context)
			: base(context)
		{
		}
	}

	public class ListView : AdapterView
	{
		public ListView(Context context)
			: base(context)
		{
		}
	}

	/// <summary>
	/// A list dialog's entries: one text view each.
	/// </summary>
	internal sealed class TextListAdapter : BaseAdapter
	{
		readonly string[] m_items;
		public TextListAdapter(string[] items) => m_items = items;

		public override int Count => m_items.Length;
		public override Java.Lang.Object GetItem(int position) => new Java.Lang.String(m_items[position]);
		public override long GetItemId(int position) => position;
		public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(parent.Context) { Text = m_items[position] };
	}
}

namespace Android.Content
{
	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) => Which = which;

		/// <summary>The entry picked (a list dialog) or the button.</summary>
		public int Which { get; }
	}
}
