// Stand-in: working replacement of the Volley image loading binding (Com.Android.Volley, Com.Android.Volley.Toolbox), written from its callers in this repo.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Com.Android.Volley.Toolbox
{
	public class ImageLoader : Java.Lang.Object
	{
		public interface IImageCache : IJavaObject
		{
		}
	}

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
	}
}
