using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Com.Android.Volley.Toolbox;
using System;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// Implementation of <see cref="NetworkImageView"/> that displays a loaded bitmap
	/// by cropping it to the bounds of this view. This allows for the image to be displayed
	/// at different scales in different places.
	/// </summary>
	public class WallpaperThumbnailNetworkImageView : NetworkImageView
	{
		// This constructor is used when used in Java
		protected WallpaperThumbnailNetworkImageView(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{

		}

		public WallpaperThumbnailNetworkImageView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{

		}

		public WallpaperThumbnailNetworkImageView(Context context)
			: base(context)
		{

		}

		public WallpaperThumbnailNetworkImageView(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{

		}

		public override void SetImageBitmap(Bitmap bm)
		{
			// The scale type is set after the bitmap is assigned. Every loaded bitmap is
			// center-cropped to the view's bounds, even if a resource set FitXy earlier.
			base.SetImageBitmap(bm);
			SetScaleType(ScaleType.CenterCrop);
		}

		public override void SetImageResource(int resId)
		{
			// Resources are stretched to fill the view instead of cropped.
			base.SetImageResource(resId);
			// Each setter picks its own scale type, so the view crops or stretches depending on
			// which kind of image was set last.
			SetScaleType(ScaleType.FitXy);
		}
	}
}
