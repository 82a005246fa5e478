// Stand-in: working replacement of Mono.Android's Android.Widget (text, image, progress, layouts, lists, video view, share provider, toasts), written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
	public class TextView : View
	{
		Java.Lang.ICharSequence m_text = new Java.Lang.String("");

		public TextView(Context context)
			: base(context)
		{
		}

		public TextView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public string Text
		{
			get { return m_text.ToString(); }
			set { TextFormatted = new Java.Lang.String(value); }
		}

		/// <summary>
		/// The text with its spans; setting it raises TextChanged.
		/// </summary>
		public Java.Lang.ICharSequence TextFormatted
		{
			get { return m_text; }
			set
			{
				var before = m_text.Length();
				m_text = value ?? new Java.Lang.String("");
				TextChanged?.Invoke(this, new TextChangedEventArgs(m_text.ToString(), 0, before, m_text.Length()));
			}
		}

		public string Hint { get; set; }
		public IMovementMethod MovementMethod { get; set; }

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		/// <summary>
		/// The keyboard's action key (Done, ...) was pressed.
		/// </summary>
		public void OnEditorAction(ImeAction actionCode) => EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));

		/// <summary>
		/// The user taps the index-th link of the text; links only work with a link movement method.
		/// </summary>
		public bool PerformLinkClick(int index)
		{
			if (!(MovementMethod is LinkMovementMethod) || !(m_text is ISpanned spanned))
				return false;
			var link = (ClickableSpan) spanned.GetSpans(0, spanned.Length(), Java.Lang.Class.FromType(typeof(ClickableSpan))).OrderBy(spanned.GetSpanStart).ElementAtOrDefault(index);
			link?.OnClick(this);
			return link != null;
		}

		internal override void ApplyAttributes(XmlAttributeSet attrs)
		{
			base.ApplyAttributes(attrs);
			Text = Resources.ResolveText(attrs["text"]) ?? "";
			Hint = Resources.ResolveText(attrs["hint"]);
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
			{
				Handled = handled;
				ActionId = actionId;
				Event = e;
			}

			public bool Handled { get; set; }
			public ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}
	}

	public class Button : TextView
	{
		public Button(Context context)
			: base(context) => Clickable = true;
	}

	public class EditText : TextView
	{
		public EditText(Context context)
			: base(context)
		{
		}
	}

	public class CompoundButton : Button
	{
		bool m_checked;

		public CompoundButton(Context context)
			: base(context)
		{
		}

		public bool Checked
		{
			get { return m_checked; }
			set
			{
				if (m_checked == value)
					return;
				m_checked = value;
				CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
			}
		}

		public event EventHandler<CheckedChangeEventArgs> CheckedChange;

		public override bool PerformClick()
		{
			Checked = !Checked;
			return base.PerformClick();
		}

		internal override void ApplyAttributes(XmlAttributeSet attrs)
		{
			base.ApplyAttributes(attrs);
			Checked = attrs["checked"] == "true";
		}

		public class CheckedChangeEventArgs : EventArgs
		{
			public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;

			public bool IsChecked { get; }
		}
	}

	public class CheckBox : CompoundButton
	{
		public CheckBox(Context context)
			: base(context)
		{
		}
	}

	public class Switch : CompoundButton
	{
		public Switch(Context context)
			: base(context)
		{
		}
	}

	/// <summary>
	/// Shows a drawable (<see cref="Drawable"/>: a BitmapDrawable for bitmaps and image resources).
	/// </summary>
	public class ImageView : View
	{
		ScaleType m_scaleType = ScaleType.FitCenter;

		public ImageView(Context context)
			: base(context)
		{
		}

		public ImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr)
			: base(context, attrs, defStyleAttr)
		{
		}

		protected ImageView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public Drawable Drawable { get; private set; }

		public virtual void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(Context?.Resources, bm));
		public virtual void SetImageResource(int resId) => SetImageDrawable(Context.Resources.GetDrawable(resId));
		public void SetImageDrawable(Drawable drawable) => Drawable = drawable;
		public void SetScaleType(ScaleType scaleType) => m_scaleType = scaleType;
		public ScaleType GetScaleType() => m_scaleType;

		internal override void ApplyAttributes(XmlAttributeSet attrs)
		{
			base.ApplyAttributes(attrs);
			var source = Resources.ResolveId(attrs["src"]);
			if (source != 0)
				SetImageResource(source);
		}

		public enum ScaleType
		{
			FitCenter,
			CenterCrop,
			FitXy,
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context)
			: base(context) => Clickable = true;
	}

	public class ProgressBar : View
	{
		public ProgressBar(Context context)
			: base(context)
		{
		}

		public int Max { get; set; } = 100;
		public int Progress { get; set; }
		public bool Indeterminate { get; set; }

		internal override void ApplyAttributes(XmlAttributeSet attrs)
		{
			base.ApplyAttributes(attrs);
			Max = int.TryParse(attrs["max"], out var max) ? max : 100;
			Progress = int.TryParse(attrs["progress"], out var progress) ? progress : 0;
			Indeterminate = attrs["indeterminate"] == "true";
		}
	}

	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context)
			: base(context)
		{
		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context)
			: base(context)
		{
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context)
			: base(context)
		{
		}
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context)
			: base(context)
		{
		}
	}

	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged()
		{
		}
	}

	public interface IListAdapter : IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver(DataSetObserver observer);
		void UnregisterDataSetObserver(DataSetObserver observer);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		readonly List<DataSetObserver> m_observers = new List<DataSetObserver>();

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);
		public void RegisterDataSetObserver(DataSetObserver observer) => m_observers.Add(observer);
		public void UnregisterDataSetObserver(DataSetObserver observer) => m_observers.Remove(observer);

		public void NotifyDataSetChanged()
		{
			foreach (var observer in m_observers.ToList())
				observer.OnChanged();
		}
	}

	/// <summary>
	/// Shows every item of its adapter as a child view (no scrolling, no recycling).
	/// </summary>
	public class AdapterView : ViewGroup
	{
		readonly Observer m_observer;
		IListAdapter m_adapter;

		public AdapterView(Context context)
			: base(context) => m_observer = new Observer(this);

		public IListAdapter Adapter
		{
			get { return m_adapter; }
			set
			{
				m_adapter?.UnregisterDataSetObserver(m_observer);
				m_adapter = value;
				m_adapter?.RegisterDataSetObserver(m_observer);
				m_observer.OnChanged();
			}
		}

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public bool PerformItemClick(View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick(this, new ItemClickEventArgs(this, view, position, id));
			return true;
		}

		sealed class Observer : DataSetObserver
		{
			readonly AdapterView m_view;
			public Observer(AdapterView view) => m_view = view;

			public override void OnChanged()
			{
				var old = Enumerable.Range(0, m_view.ChildCount).Select(m_view.GetChildAt).ToList();
				m_view.RemoveAllViews();
				for (int position = 0; position < (m_view.m_adapter?.Count ?? 0); position++)
					m_view.AddView(m_view.m_adapter.GetView(position, old.ElementAtOrDefault(position), m_view));
			}
		}

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public class ListView : AdapterView
	{
		public ListView(Context context)
			: base(context)
		{
		}
	}

	public class GridView : AdapterView
	{
		public GridView(Context context)
			: base(context)
		{
		}
	}

	/// <summary>
	/// Picking its menu item shares the share intent (it goes out of the app).
	/// </summary>
	public class ShareActionProvider : ActionProvider
	{
		Intent m_shareIntent;

		public ShareActionProvider(Context context)
			: base(context)
		{
		}

		public void SetShareIntent(Intent shareIntent) => m_shareIntent = shareIntent;

		public override bool OnPerformDefaultAction()
		{
			if (m_shareIntent == null)
				return false;
			Context.StartActivity(m_shareIntent);
			return true;
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	/// <summary>
	/// Shown toasts are kept in <see cref="Device.Toasts"/>.
	/// </summary>
	public class Toast : Java.Lang.Object
	{
		readonly string m_text;

		Toast(string text)
		{
			m_text = text;
		}

		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
		public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.Resources.GetString(resId));

		public void Show()
		{
			if (Looper.MainLooper.IsCurrentThread)
				Device.Toasts.Add(m_text);
			else
				Device.Post(() => Device.Toasts.Add(m_text));
		}
	}

	/// <summary>
	/// Plays a video path: each path gets a new MediaPlayer, which prepares (on the UI thread; a network path fails
	/// while the device is offline), starts and reports its first frame. Buffering, completion and errors happen when
	/// the host says so (Simulate*).
	/// </summary>
	public class VideoView : View
	{
		internal bool m_startWhenPrepared;

		public VideoView(Context context)
			: base(context)
		{
		}

		/// <summary>The path set last.</summary>
		public string VideoPath { get; private set; }

		/// <summary>The player of the current path; null after StopPlayback.</summary>
		public MediaPlayer Player { get; private set; }

		public bool IsPlaying => Player != null && Player.IsPlaying;
		public event EventHandler Prepared;
		public event EventHandler<MediaPlayer.ErrorEventArgs> Error;
		public event EventHandler Completion;

		public void SetVideoPath(string path)
		{
			Player?.Release();
			VideoPath = path;
			m_startWhenPrepared = false;
			Player = new MediaPlayer(this);
			Player.PrepareAsync(path);
		}

		public void Start()
		{
			if (Player == null)
				return;
			if (Player.m_prepared)
				Player.Start();
			else
				m_startWhenPrepared = true;
		}

		public void Pause()
		{
			m_startWhenPrepared = false;
			Player?.Pause();
		}

		public void StopPlayback()
		{
			Player?.Release();
			Player = null;
		}

		public void SimulateError(int what, int extra) => Device.Invoke(() => Player?.Fail((MediaError) what, extra));
		public void SimulateCompletion() => Device.Invoke(() => Player?.Complete());
		public void SimulateBuffering(bool buffering) => Device.Invoke(() => Player?.RaiseInfo(buffering ? MediaInfo.BufferingStart : MediaInfo.BufferingEnd));
		internal void RaisePrepared(MediaPlayer player) => Prepared?.Invoke(player, EventArgs.Empty);
		internal void RaiseCompletion(MediaPlayer player) => Completion?.Invoke(player, EventArgs.Empty);

		internal bool RaiseError(MediaPlayer player, MediaPlayer.ErrorEventArgs args)
		{
			Error?.Invoke(player, args);
			return args.Handled;
		}
	}
}
