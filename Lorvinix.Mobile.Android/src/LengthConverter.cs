/*
 * Converts inches, points, dip and sp into screen pixels and back, using the default display's
 * metrics read once into a lazily created shared instance. Pixel results are rounded to whole
 * integers, either by adding 0.5 before truncation or by Math.Round.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Android.App;
using Android.Util;
using Android.Views;
using Android.Graphics;

using Java.Interop;

namespace Lorvinix.Mobile.Android
{
    // inspired by:
    // - http://developer.android.com/guide/practices/screens_support.html#DeclaringTabletLayouts
    // - http://developer.android.com/reference/android/util/DisplayMetrics.html
    public sealed class LengthConverter
    {
		/// <summary>
		/// GetMinimumPinchDistance returns this as is, with no density scaling.
		/// </summary>
		const float c_minimumPinchDistance = 10;
		static LengthConverter s_instance;

        readonly float   m_density = 1;
        readonly float   m_scaledDensity;
        readonly int     m_densitDpi = 160; 

        /// <summary>
        /// Reads DisplayMetrics from the default display, and the field initializers are
        /// overwritten here whenever construction completes.
        /// </summary>
        LengthConverter() 
        {
            var windowManager       = global::Android.App.Application.Context.GetSystemService(global::Android.Content.Context.WindowService).JavaCast<IWindowManager>(); 
            var display             = windowManager.DefaultDisplay;

            Libronix.Utility.Verify.IsNotNull(display);
            DisplayMetrics metrics  = new DisplayMetrics();
            display.GetMetrics(metrics);
            m_density               = metrics.Density;
            m_scaledDensity         = metrics.ScaledDensity;
            m_densitDpi             = (int) metrics.DensityDpi;
        }

        public static LengthConverter Instance 
        {
            get {
                // Checks for null both before and after taking the lock, so later reads skip the
                // lock and callers racing on first use build only one instance.
                if (s_instance == null) 
                {
                    lock(typeof(LengthConverter)) {
                        if (s_instance == null) {
                            s_instance = new LengthConverter();
                        }
                    }
                }
                return s_instance;
            }
        }

        public int InchesToPixels(double inches)
        {
            // Adding 0.5 before the cast rounds non-negative values to the nearest whole number:
            // 0.5 inch at 320 dpi gives 160.5, which truncates to 160.
            return (int) (inches * m_densitDpi + 0.5f);
        }

        public int InchesToDip(float inches)
        {
            // Uses the fixed 160 dpi baseline, so 1 inch is 160 dip regardless of the device.
            return (int) (inches * 160 + 0.5f);
        }
        public int PointsToPixels(double points)
        {
            // 72 points per inch; 36 points at 320 dpi is 0.5 inch, 160 px.
            return this.InchesToPixels(points / 72);
        }

        public int GetDeviceDensityDpi()
        {
            return m_densitDpi;
        }

        public float GetDeviceDensity()
        {
            return m_density;
        }

        public int ScaleDipToPx (int deviceIndependentPixels)
        {
            return (int) Math.Round ((deviceIndependentPixels * m_density));
        }

        public int ScalePxToDip (int pixels)
        {
            // Math.Round rounds halves to even: 1 px at density 2 gives 0.5, which returns 0,
            // while 3 px gives 1.5, which returns 2.
            return (int) Math.Round ((pixels / m_density));
        }

        public int ScaleSpToPx (int scaledPixels)
        {
            // ScaledDensity includes the user's font scale, so 14 sp at density 2 with font scale
            // 1.15 gives 32.2, which returns 32.
            return (int) Math.Round ((scaledPixels * m_scaledDensity));
        }

        public int ScalePxToSp (int px)
        {
            return (int) Math.Round ((px / m_scaledDensity));
        }

		/// <summary>
		/// The minimum distance required between fingers in a pinch to process the action. This prevents
		/// spurious processing of pinches when the fingers are close.
		/// </summary>
		/// <returns>The minimum pinch distance at the current device dpi.</returns>
		public static float GetMinimumPinchDistance()
		{
			return c_minimumPinchDistance;
		}
    }
}
