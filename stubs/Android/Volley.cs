// Stand-in: working replacement of the Volley image loading binding (Com.Android.Volley, Com.Android.Volley.Toolbox), written from its callers in this repo.
using System;
using System.Net.Http;
using Android;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Com.Android.Volley
{
	/// <summary>
	/// Runs image downloads over the device's network.
	/// </summary>
	public class RequestQueue : Java.Lang.Object
	{
		internal readonly HttpClient m_client = new HttpClient();

		internal RequestQueue()
		{
		}
	}
}

namespace Com.Android.Volley.Toolbox
{
	public static class Volley
	{
		public static RequestQueue NewRequestQueue(Context context) => new RequestQueue();
	}

	/// <summary>
	/// Gives a URL's bitmap from the cache, or downloads, decodes and caches it; results come on the UI thread.
	/// </summary>
	public class ImageLoader : Java.Lang.Object
	{
		readonly RequestQueue m_queue;
		readonly IImageCache m_cache;

		public ImageLoader(RequestQueue queue, IImageCache imageCache)
		{
			m_queue = queue;
			m_cache = imageCache;
		}

		/// <summary>
		/// True when the cached bitmap was given at once; otherwise done gets the bitmap, or null on failure, later.
		/// </summary>
		internal bool Load(string url, Action<Bitmap> done)
		{
			var cached = m_cache.GetBitmap(url);
			if (cached != null)
			{
				done(cached);
				return true;
			}

			if (!global::Android.Device.IsConnected)
			{
				Device.Post(() => done(null));
				return false;
			}

			m_queue.m_client.GetByteArrayAsync(url).ContinueWith(task => Device.Post(() =>
			{
				var bitmap = task.IsFaulted ? null : BitmapFactory.Decode(task.Result, null, url, 1);
				if (bitmap != null)
					m_cache.PutBitmap(url, bitmap);
				else
					Log.Warn("Volley", "Failed to load image " + url + ": " + task.Exception?.GetBaseException().Message);
				done(bitmap);
			}));
			return false;
		}

		public interface IImageCache : IJavaObject
		{
			Bitmap GetBitmap(string url);
			void PutBitmap(string url, Bitmap bitmap);
		}
	}

	/// <summary>
	/// An image view showing the bitmap of a URL (empty while it loads or when it fails).
	/// </summary>
	public class NetworkImageView : ImageView
	{
		protected NetworkImageView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public NetworkImageView(Context context)
			: base(context)
		{
		}

		public NetworkImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public NetworkImageView(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
		}

		public string ImageURL { get; private set; }

		public void SetImageUrl(string url, ImageLoader imageLoader)
		{
			ImageURL = url;
			if (string.IsNullOrEmpty(url))
			{
				SetImageBitmap(null);
				return;
			}
			if (!imageLoader.Load(url, bitmap =>
			{
				if (ImageURL == url && bitmap != null)
					SetImageBitmap(bitmap);
			}))
				SetImageBitmap(null);
		}
	}
}
