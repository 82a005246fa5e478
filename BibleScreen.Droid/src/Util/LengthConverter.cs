using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System;

namespace BibleScreen.Droid.Util
{
	/// <summary>
	/// Utility class for converting between pixels, etc.
	/// 
	/// Uses the singleton pattern.
	/// </summary>
	public sealed class LengthConverter
	{
		// Static values needed by the singleton
		#region Singleton
		private static LengthConverter s_instance = null;
		public static LengthConverter Instance
		{
			get
			{
				if (null != s_instance)
				{
					return s_instance;
				}

				// The unlocked read skips locking once the instance exists. The recheck inside the
				// lock keeps two threads from both constructing one.
				lock (typeof(LengthConverter))
				{
					return s_instance ?? (s_instance = new LengthConverter());
				}
			}
		}
		#endregion -- Singleton

		/// <summary>
		/// Minimum distance between pinch points to mark the operation as a pinch.
		/// </summary>
		private const float c_minimumPinchDistance = 10;

		private readonly float m_density;
		private readonly float m_scaledDensity;
		private readonly int m_densitDpi;

		/// <summary>
		/// Converts inches to pixels (still measurements)
		/// </summary>
		public int InchesToPixels(double inches)
		{
			// Adding 0.5 before truncating rounds to nearest for non-negative input. For example,
			// 0.5 in at 320 dpi gives 160 px.
			return (int)((inches * m_densitDpi) + 0.5);
		}

		/// <summary>
		/// Converts inches to device independent pixels
		/// </summary>
		public int InchesToDip(float inches)
		{
			// Uses the fixed 160 dpi baseline, so 1 inch is 160 dip on every device.
			return (int)((inches * 160) + 0.5f);
		}

		/// <summary>
		/// Converts a point measurement to pixels in this device
		/// </summary>
		public int PointsToPixels(double points)
		{
			// There are 72 points per inch, so 36 pt becomes 0.5 in, which is 160 px at 320 dpi.
			return InchesToPixels(points / 72.0);
		}

		/// <summary>
		/// Gets the device's pixel density
		/// </summary>
		public int GetDeviceDensityDpi()
		{
			return m_densitDpi;
		}

		/// <summary>
		/// Gets the device's logical density scaling factor for converting 'dp' (device independents pixels) to actual pixels.
		/// </summary>
		public float GetDeviceDensity()
		{
			return m_density;
		}

		/// <summary>
		/// Converts the given dip value to pixels based on this device's density
		/// </summary>
		public int ScaleDipToPx(int deviceIndependentPixels)
		{
			// For example, 10 dp at density 2.75 is 27.5, which Math.Round (round-half-to-even by
			// default) turns into 28.
			return (int)Math.Round(deviceIndependentPixels * m_density);
		}

		/// <summary>
		/// Converts the given px value to dip based on this device's density
		/// </summary>
		public int ScalePxToDip(int pixels)
		{
			return (int)Math.Round(pixels / m_density);
		}

		/// <summary>
		/// Converts the given sp value to pixels based on this device's scaled density parameter.
		/// </summary>
		public int ScaleSpToPx(int scaledPixels)
		{
			return (int)Math.Round(scaledPixels * m_scaledDensity);
		}

		/// <summary>
		/// Converts the given px value to sp based on this device's scaled density parameter.
		/// </summary>
		public int ScalePxToSp(int px)
		{
			return (int)Math.Round(px / m_scaledDensity);
		}

		/// <summary>
		/// The distance in pixels between two touches required to classify it as an intentional pinch.
		/// </summary>
		public static float GetMinimumPinchDistance()
		{
			return c_minimumPinchDistance;
		}

		/// <summary>
		/// Private constructor initializes the static variables needed
		/// </summary>
		private LengthConverter()
		{
			// These are baseline defaults. They are overwritten below once the display metrics are
			// read.
			m_density = 1;
			m_densitDpi = 160;

			var window = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>().DefaultDisplay;
			Libronix.Utility.Verify.IsNotNull(window);
			{
				var outMetrics = new DisplayMetrics();
				window.GetMetrics(outMetrics);
				m_density = outMetrics.Density;
				m_scaledDensity = outMetrics.ScaledDensity;
				m_densitDpi = (int)outMetrics.DensityDpi;
			}
		}
	}
}
