// Stand-in: working replacement of Mono.Android's Android.Widget (text, image, progress, layouts, lists, video view, share provider, toasts), written from its callers in this repo.
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;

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
				m_text = value ?? new Java.Lang.String("");
				TextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public IMovementMethod MovementMethod { get; set; }

		/// <summary>
		/// Shown while the text is empty.
		/// </summary>
		public string Hint { get; set; }

		public event EventHandler TextChanged;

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
				CheckedChange?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler CheckedChange;

		/// <summary>
		/// A tap toggles the check, which handles it.
		/// </summary>
		public override bool PerformClick()
		{
			Checked = !Checked;
			base.PerformClick();
			// This always reports the click as handled, whereas Android's CompoundButton returns
			// whether a click listener ran.
			return true;
		}

		internal override void ApplyAttributes(XmlAttributeSet attrs)
		{
			base.ApplyAttributes(attrs);
			Checked = attrs["checked"] == "true";
		}
	}

	/// <summary>
	/// Shows a drawable (<see cref="Drawable"/>: a BitmapDrawable for bitmaps and image resources).
	/// </summary>
	public class ImageView : View
	{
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
		/// <summary>
		/// The scale type is ignored here, while Android stores it and uses it when drawing.
		/// </summary>
		public void SetScaleType(ScaleType scaleType)
		{
		}

		internal override void ApplyAttributes(XmlAttributeSet attrs)
		{
			base.ApplyAttributes(attrs);
			var source = Resources.ResolveId(attrs["src"]);
			if (source != 0)
				SetImageResource(source);
		}

		/// <summary>
		/// Only two of Android's eight scale types are present.
		/// </summary>
		public enum ScaleType
		{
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
		/// <summary>
		/// This is not clamped to the range 0 to Max, unlike Android's ProgressBar.
		/// </summary>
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

	/// <summary>
	/// Android's DataSetObserver also has OnInvalidated, which this stub lacks.
	/// </summary>
	public abstract class DataSetObserver : Java.Lang.Object
	{
		public virtual void OnChanged()
		{
		}
	}

	public interface IListAdapter : IJavaObject
	{
		int Count { get; }
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver(DataSetObserver observer);
		void UnregisterDataSetObserver(DataSetObserver observer);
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

		public void SimulateError(int what, int extra) => Device.Invoke(() => Player?.Fail((MediaError) what));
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
