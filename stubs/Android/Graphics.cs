// Stand-in: working replacement of Mono.Android's Android.Graphics (bitmaps by size and source, geometry, paint) and Android.Graphics.Drawables, written from its callers in this repo. No pixels are kept.
using System;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
	/// <summary>
	/// A bitmap's size and where its picture came from (<see cref="Source"/>); a decoded bitmap keeps the encoded image.
	/// </summary>
	public sealed class Bitmap : Java.Lang.Object
	{
		readonly Config m_config;
		internal byte[] m_data;

		internal Bitmap(int width, int height, Config config, string source, byte[] data)
		{
			Width = width;
			Height = height;
			m_config = config;
			Source = source;
			m_data = data;
		}

		public int Width { get; }
		public int Height { get; }

		public int RowBytes => Width * 4;

		/// <summary>The file, resource or URL the picture was decoded from.</summary>
		public string Source { get; internal set; }

		public Config GetConfig() => m_config;

		/// <summary>
		/// Only compiled nine-patch images carry a chunk; resource files here are not compiled.
		/// </summary>
		public byte[] GetNinePatchChunk() => null;
		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config, null, null);

		/// <summary>
		/// Writes the encoded image the picture came from; false for a bitmap nothing was drawn into.
		/// </summary>
		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			if (m_data == null)
				return false;
			stream.Write(m_data, 0, m_data.Length);
			return true;
		}

		public override string ToString() => Source + " " + Width + "x" + Height;

		public enum Config
		{
			Argb8888,
		}

		public enum CompressFormat
		{
			Png,
		}
	}

	/// <summary>
	/// Reads PNG, JPEG and GIF sizes; resources are scaled from their folder's density to the display's.
	/// </summary>
	public static class BitmapFactory
	{
		public class Options : Java.Lang.Object
		{
			public bool InPurgeable { get; set; }
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
		{
			var bytes = new byte[length];
			Array.Copy(data, offset, bytes, 0, length);
			return Decode(bytes, opts, "bytes", 1);
		}

		public static Bitmap DecodeFile(string pathName, Options opts) => File.Exists(pathName) ? Decode(File.ReadAllBytes(pathName), opts, pathName, 1) : null;

		public static Bitmap DecodeResource(Resources res, int id, Options opts)
		{
			var file = Resources.FindFile(id, out var density);
			return file == null ? null : Decode(File.ReadAllBytes(file), opts, "@drawable/" + res.GetResourceEntryName(id), Device.DensityDpi / (float) density);
		}

		internal static Bitmap Decode(byte[] data, Options opts, string source, float scale)
		{
			if (!ReadSize(data, out var width, out var height))
			{
				if (opts != null)
					opts.OutWidth = opts.OutHeight = -1;
				return null;
			}

			int sample = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
			width = (int) (width * scale / sample + 0.5f);
			height = (int) (height * scale / sample + 0.5f);
			if (opts != null)
			{
				opts.OutWidth = width;
				opts.OutHeight = height;
				if (opts.InJustDecodeBounds)
					return null;
			}
			return new Bitmap(width, height, Bitmap.Config.Argb8888, source, data);
		}

		static bool ReadSize(byte[] d, out int width, out int height)
		{
			width = height = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				width = BigEndian(d, 16, 4);
				height = BigEndian(d, 20, 4);
				return true;
			}
			if (d.Length >= 10 && d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
			{
				width = d[6] | d[7] << 8;
				height = d[8] | d[9] << 8;
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				for (int index = 2; index + 9 < d.Length && d[index] == 0xFF; index += 2 + BigEndian(d, index + 2, 2))
				{
					int marker = d[index + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						height = BigEndian(d, index + 5, 2);
						width = BigEndian(d, index + 7, 2);
						return true;
					}
				}
			}
			return false;
		}

		static int BigEndian(byte[] data, int offset, int count)
		{
			int value = 0;
			for (int index = 0; index < count; index++)
				value = value << 8 | data[offset + index];
			return value;
		}
	}

	/// <summary>
	/// Draws into a bitmap: the target takes the drawn bitmap's picture; shapes leave no trace (no pixels are kept).
	/// </summary>
	public class Canvas : Java.Lang.Object
	{
		readonly Bitmap m_bitmap;
		public Canvas(Bitmap bitmap) => m_bitmap = bitmap;

		public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint)
		{
			m_bitmap.Source = bitmap.Source;
			m_bitmap.m_data = bitmap.m_data;
		}

		public void DrawRect(RectF rect, Paint paint)
		{
		}
	}

	public class Paint : Java.Lang.Object
	{
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }
		public bool UnderlineText { get; set; }

		public void SetStyle(Style style)
		{
		}

		public enum Style
		{
			Stroke,
		}
	}

	public struct Color
	{
		public Color(int argb)
		{
		}
	}

	public class Point : Java.Lang.Object
	{
		public int X;
		public int Y;

		public Point()
		{
		}

		public Point(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public class PointF : Java.Lang.Object
	{
		public float X;
		public float Y;

		public PointF(float x, float y)
		{
			X = x;
			Y = y;
		}
	}

	public class Rect : Java.Lang.Object
	{
		public Rect()
		{
		}

		public Rect(int left, int top, int right, int bottom)
		{
		}
	}

	public class RectF : Java.Lang.Object
	{
		public float Left;
		public float Top;
		public float Right;
		public float Bottom;

		public RectF(float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public RectF(RectF r)
			: this(r.Left, r.Top, r.Right, r.Bottom)
		{
		}

		public void Inset(float dx, float dy)
		{
			Left += dx;
			Top += dy;
			Right -= dx;
			Bottom -= dy;
		}
	}
}

namespace Android.Graphics.Drawables
{
	/// <summary>
	/// Something drawable; without a bitmap it only knows its resource name.
	/// </summary>
	public class Drawable : Java.Lang.Object
	{
		readonly string m_name;

		protected Drawable()
		{
		}

		internal Drawable(string name) => m_name = name;
		public override string ToString() => m_name ?? base.ToString();
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Resources res, Bitmap bitmap) => Bitmap = bitmap;

		public Bitmap Bitmap { get; }

		public override string ToString() => Bitmap.ToString();
	}

	public class NinePatchDrawable : Drawable
	{
		public NinePatchDrawable(Bitmap bitmap, byte[] chunk, Rect padding, string srcName) => Bitmap = bitmap;

		public Bitmap Bitmap { get; }

		public override string ToString() => Bitmap.ToString();
	}
}
