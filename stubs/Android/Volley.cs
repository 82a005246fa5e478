// Stand-in: working replacement of the Volley image loading binding (Com.Android.Volley, Com.Android.Volley.Toolbox), written from its callers in this repo.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Com.Android.Volley
{
	/// <summary>
	/// Sends the loaders' requests (HttpClient, which goes through the device's proxy).
	/// </summary>
	public class RequestQueue : Java.Lang.Object
	{
		internal readonly HttpClient m_client = new HttpClient();
	}
}

namespace Com.Android.Volley.Toolbox
{
	public static class Volley
	{
		public static RequestQueue NewRequestQueue(Context context) => new RequestQueue();
	}

	/// <summary>
	/// Fetches and decodes images off the UI thread and hands them over on it, through its cache.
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
		/// Hands the bitmap (null when fetching or decoding failed) to done on the UI thread, at once when cached.
		/// </summary>
		internal void Get(string url, Action<Bitmap> done)
		{
			var cached = m_cache.GetBitmap(url);
			if (cached != null)
			{
				done(cached);
				return;
			}
			Task.Run(async () =>
			{
				byte[] bytes = null;
				try
				{
					bytes = await m_queue.m_client.GetByteArrayAsync(url);
				}
				catch (HttpRequestException e)
				{
					Log.Warn("Volley", "Failed to load " + url + ": " + e.Message);
				}
				Device.Post(() =>
				{
					var bitmap = bytes == null ? null : BitmapFactory.Decode(bytes, null, url, 1);
					if (bitmap != null)
						m_cache.PutBitmap(url, bitmap);
					done(bitmap);
				});
			});
		}

		public interface IImageCache : IJavaObject
		{
			Bitmap GetBitmap(string url);
			void PutBitmap(string url, Bitmap bitmap);
		}
	}

	/// <summary>
	/// Shows the default image until the URL's bitmap arrives (the error image if it fails).
	/// </summary>
	public class NetworkImageView : ImageView
	{
		string m_url;
		int m_defaultImageId;
		int m_errorImageId;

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

		/// <summary>Whether the URL's bitmap is still on its way.</summary>
		public bool IsFetching { get; private set; }

		public void SetDefaultImageResId(int defaultImage) => m_defaultImageId = defaultImage;
		public void SetErrorImageResId(int errorImage) => m_errorImageId = errorImage;

		public void SetImageUrl(string url, ImageLoader imageLoader)
		{
			m_url = url;
			SetResource(m_defaultImageId);
			IsFetching = url != null;
			if (url == null)
				return;
			imageLoader.Get(url, bitmap =>
			{
				if (m_url != url)
					return;
				IsFetching = false;
				if (bitmap != null)
					SetImageBitmap(bitmap);
				else
					SetResource(m_errorImageId);
			});
		}

		void SetResource(int id)
		{
			if (id != 0)
				SetImageResource(id);
			else
				SetImageBitmap(null);
		}
	}
}
