/*
 * Decodes bitmaps from resources, files and byte arrays, saves them as PNG, and draws scaled,
 * centred or bordered copies onto new bitmaps; beside it sits a memory-bounded cache of decoded
 * bitmaps for Volley's ImageLoader. Every decode path marks its options purgeable. The file and
 * byte-array paths first read only the image bounds, then pick a sample size from the pixel count
 * before decoding the pixels. ScaleAndCropImage shares one static Paint for its border, so the
 * border colour and width are written into it on each call just before drawing.
 */
using System.IO;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Com.Android.Volley.Toolbox;
using Cirrious.CrossCore;
using Java.Lang;
using Exception = System.Exception;
using Math = System.Math;

namespace BibleScreen.Droid.Util
{
    public static class BitmapUtility
    {
        /// <summary>
        /// The nine-patch chunk is read from the decoded bitmap itself and passed on with an empty
        /// padding rectangle.
        /// </summary>
        public static NinePatchDrawable CreateNinePatchFromResource(Resources resources, int id)
        {
            var bitmap = CreateFromResource(resources, id);
            var chunk = bitmap.GetNinePatchChunk();
            return new NinePatchDrawable(bitmap, chunk, new Rect(), null);
        }

        /// <summary>
        /// Returns null rather than a drawable when the resource cannot be decoded into a bitmap.
        /// </summary>
        public static BitmapDrawable CreateDrawableFromResource(Resources resources, int id)
        {
            var options = new BitmapFactory.Options();
            var bitmap = CreateFromResource(resources, id, options);
            if (bitmap != null)
            {
                return new BitmapDrawable(resources, bitmap);
            }
            return null;
        }

        public static Bitmap CreateFromResource(Resources resources, int id)
        {
            var options = new BitmapFactory.Options();
            return CreateFromResource(resources, id, options);
        }

        /// <summary>
        /// Every resource decode goes through this overload, so the caller's options always come
        /// back with InPurgeable set to true.
        /// </summary>
        public static Bitmap CreateFromResource(Resources resources, int id, BitmapFactory.Options options)
        {
            options.InPurgeable = true;
            return BitmapFactory.DecodeResource(resources, id, options);
        }

        /// <summary>
        /// Decodes twice. The first pass, with InJustDecodeBounds set, only fills OutWidth and
        /// OutHeight, which choose the sample size. The second pass decodes the pixels at that
        /// reduced size.
        /// </summary>
        public static Bitmap CreateFromFile(string filePath)
        {
            var options = new BitmapFactory.Options();
            options.InPurgeable = true;
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeFile(filePath, options);
            options.InSampleSize = CalculateSampleSize(options.OutHeight * options.OutWidth);
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(filePath, options);
        }

        /// <summary>
        /// Uses the same two-pass decode as CreateFromFile but writes into the caller's options, so
        /// on return they hold the image bounds and the sample size used.
        /// </summary>
        public static Bitmap CreateFromBytes(byte[] bytes, BitmapFactory.Options options)
        {
            options.InPurgeable = true;
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options);
            options.InSampleSize = CalculateSampleSize(options.OutHeight * options.OutWidth);
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length, options);
        }

        /// <summary>
        /// Writes the bitmap as PNG; PNG is lossless, so the quality value 90 is ignored by the
        /// compressor.
        /// </summary>
        public static void SaveBitmapToFile(Bitmap bitmapDrawing, string filePath)
        {
            bool success = false;
            try
            {
                using (var stream = new FileStream(filePath, FileMode.Create))
                {
                    // Compress returns false when it cannot write; an IOException from opening or
                    // writing the stream is swallowed and also leaves success false.
                    success = bitmapDrawing.Compress(Bitmap.CompressFormat.Png, 90, stream);
                }
            }
            catch (IOException)
            {
            }

            // On any failure the empty or partial file made by FileMode.Create is deleted, so no
            // broken image is left at filePath.
            if (!success)
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// One stroke-style Paint shared by every bordered draw; its colour and stroke width are
        /// reset on each call before use.
        /// </summary>
        static readonly Paint s_borderPaint;

        static BitmapUtility()
        {
            s_borderPaint = new Paint();
            s_borderPaint.SetStyle(Paint.Style.Stroke);
        }

        /// <summary>
        /// Fits sourceImage inside the target size and keeps its aspect ratio, because the smaller
        /// of the two axis scale factors wins. Example: a 200x100 source with a 100x100 target,
        /// center set, no border and borderWidth 0 gives factors 0.5 and 1.0 and a scaled size of
        /// 100x50. The Y offset is floor(50*0.5)=25, so the image lands in (0,25)-(100,75) of a
        /// 100x100 bitmap. With crop set, the output is 100x50 and the offset is 0.
        /// </summary>
        public static Bitmap ScaleAndCropImage(Bitmap sourceImage, int targetWidth, int targetHeight, bool center, bool bordered, float borderWidth, int borderColor, bool crop)
        {
            if (sourceImage == null)
            {
                return null;
            }
            int sourceWidth = sourceImage.Width;
            int sourceHeight = sourceImage.Height;
            float scaledWidth = targetWidth;
            float scaledHeight = targetHeight;
            PointF scalePoint = new PointF(0, 0);
            // Half the border width, rounded down; it is the starting draw offset and the inset
            // that keeps the image inside the stroke.
            float borderOffset = bordered ? (float)Math.Floor(borderWidth / 2.0f) : 0.0f;

            // Example: borderWidth 4 on a 100x100 target gives offset 2 and shrinks the target,
            // and so the output bitmap, to 92x92.
            if (bordered)
            {
                // scale down targetWidth, targetHeight so border will be inside bounds
                var borderedsize = (float)Math.Floor(borderWidth * 2.0f);
                scalePoint = new PointF(borderOffset, borderOffset);
                targetWidth -= (int) borderedsize;
                targetHeight -= (int) borderedsize;
            }

            if (targetWidth != sourceWidth || targetHeight != sourceHeight)
            {
                float scaleFactorX = targetWidth/(float) sourceWidth;
                float scaleFactorY = targetHeight/(float) sourceHeight;
                float scaleFactor;
                if (scaleFactorX < scaleFactorY)
                {
                    scaleFactor = scaleFactorX;
                }
                else
                {
                    scaleFactor = scaleFactorY;
                }
                scaledWidth = (float) Math.Floor(sourceWidth*scaleFactor);
                scaledHeight = (float) Math.Floor(sourceHeight*scaleFactor);

                // Crop shrinks the output to exactly the scaled image, so the centring below then
                // works out an offset of zero.
                if (crop)
                {
                    targetWidth = (int) scaledWidth;
                    targetHeight = (int) scaledHeight;
                }

                if (center)
                {
                    // Equal factors need no centring because the image already fills both axes.
                    if (scaleFactorX < scaleFactorY)
                    {
                        scalePoint.Y = (float) Math.Floor((targetHeight - scaledHeight)*0.5);
                    }
                    else if (scaleFactorX > scaleFactorY)
                    {
                        scalePoint.X = (float) Math.Floor((targetWidth - scaledWidth)*0.5);
                    }
                }

                // Centring can give an offset smaller than the border offset, which would let the
                // image overlap the stroke, so the offset is raised to at least the border offset.
                if (bordered)
                {
                    if (scalePoint.X < borderOffset)
                    {
                        scalePoint.X = borderOffset;
                    }
                    if (scalePoint.Y < borderOffset)
                    {
                        scalePoint.Y = borderOffset;
                    }
                }
            }

            // If same image, don't work on it (except to closely insert border)
            if (!bordered && sourceWidth == targetWidth && sourceHeight == targetHeight)
            {
                // Hands back the same Bitmap instance that was passed in, not a new one.
                return sourceImage;
            }

            Bitmap result = Bitmap.CreateBitmap(targetWidth, targetHeight, sourceImage.GetConfig());
            Canvas canvas = new Canvas(result);
            // Each axis is shortened by the full border width. For the 92x92 example this gives
            // (2,2)-(90,90), so a stroke of width 4 centred on those edges covers 0-4 and 88-92,
            // and the inner image area is (4,4)-(88,88).
            var rectTarget = new RectF(scalePoint.X, scalePoint.Y, scalePoint.X + scaledWidth - borderWidth, scalePoint.Y + scaledHeight - borderWidth);
            var rectTargetInner = new RectF(rectTarget);
            rectTargetInner.Inset(borderOffset, borderOffset);

            // The whole source is stretched into the inner rectangle; that rectangle's proportions
            // come from the scaled size, so the aspect ratio holds up to rounding.
            canvas.DrawBitmap(sourceImage, new Rect(0, 0, sourceImage.Width, sourceImage.Height), rectTargetInner, null);

            if (bordered)
            {
                s_borderPaint.Color = new Color(borderColor);
                s_borderPaint.StrokeWidth = borderWidth;
                canvas.DrawRect(rectTarget, s_borderPaint);
            }

            return result;
        }

        /// <summary>
        /// Turns a pixel count into a decode sample size: 1 up to the threshold, otherwise the
        /// integer quotient. For example, 4,000,000 pixels gives 2. BitmapFactory rounds the value
        /// down to a power of two.
        /// </summary>
        private static int CalculateSampleSize(int imageSize)
        {
            if (imageSize <= 1572864)
            {
                return 1;
            }
            else
            {
                return imageSize/1572864;
            }
        }
    }

    /// <summary>
    /// An LruCache measured in kilobytes: the capacity given to the base and the per-entry size
    /// from SizeOf use the same unit. Entries are keyed by the string that Volley's ImageLoader
    /// passes to the IImageCache methods.
    /// </summary>
    public class BitmapLruCache : LruCache, ImageLoader.IImageCache
    {
        /// <summary>
        /// Maximum heap in KB, then an eighth of it; for example, a 64 MB heap gives 65,536 KB and
        /// a default capacity of 8,192 KB.
        /// </summary>
        public static int GetDefaultLruCacheSize()
        {
            int maxMemorySizeInKB = (int) (Runtime.GetRuntime().MaxMemory() / 1024);

            // Divide that by eight
            return maxMemorySizeInKB / 8;
        }

        public BitmapLruCache() : this(GetDefaultLruCacheSize())
        {
        }

        public BitmapLruCache(int sizeInKiloBytes) : base(sizeInKiloBytes)
        {
        }

        protected override int SizeOf(Java.Lang.Object key, Java.Lang.Object value)
        {
            var bitmap = (Bitmap) value;
            // Bytes of pixel data (bytes per row times rows) in KB, matching the capacity unit; a
            // 1024x1024 ARGB_8888 bitmap counts as 4,096.
            return bitmap.RowBytes*bitmap.Height/1024;
        }

        #region IImageCache implementation

        public Bitmap GetBitmap(string url)
        {
            // LruCache returns null for a key it does not hold, and the cast passes that null
            // through, so Volley sees a miss.
            return (Bitmap) Get(url);
        }

        public void PutBitmap(string url, Bitmap bitmap)
        {
            Put(url, bitmap);
        }

        #endregion
    }
}
