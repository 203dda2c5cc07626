// Stand-in for Android.Graphics of Mono.Android: bitmaps are real pixel buffers (decoded and encoded with the
// StbImageSharp ports of stb_image, scaled and transformed by affine matrices); canvases, paints, typefaces and
// drawables only record what is set on them, as nothing is drawn on screen. PdfRenderer reads the page count and
// page size from the PDF and renders blank pages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Content.Res;

namespace Android.Graphics
{
    /// <summary>
    /// An ARGB color.
    /// </summary>
    public struct Color
    {
        private readonly int _argb;

        /// <summary>From a packed ARGB int.</summary>
        public Color(int argb)
        {
            _argb = argb;
        }

        /// <summary>From its components.</summary>
        public Color(byte r, byte g, byte b, byte a)
        {
            _argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        /// <summary>Alpha.</summary>
        public byte A => (byte)(_argb >> 24);

        /// <summary>Red.</summary>
        public byte R => (byte)(_argb >> 16);

        /// <summary>Green.</summary>
        public byte G => (byte)(_argb >> 8);

        /// <summary>Blue.</summary>
        public byte B => (byte)_argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color Gray => new Color(unchecked((int)0xFF888888));

        public static Color Red => new Color(unchecked((int)0xFFFF0000));

        public static Color Transparent => new Color(0);

        /// <summary>The packed ARGB int.</summary>
        public static implicit operator int(Color color) => color._argb;

        public override string ToString() => "#" + _argb.ToString("X8", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// An integer rectangle.
    /// </summary>
    public sealed class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        /// <summary>An empty rectangle.</summary>
        public Rect()
        {
        }

        /// <summary>From its edges.</summary>
        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>The width.</summary>
        public int Width() => Right - Left;

        /// <summary>The height.</summary>
        public int Height() => Bottom - Top;

        /// <summary>The horizontal center.</summary>
        public int CenterX() => (Left + Right) >> 1;

        /// <summary>The vertical center.</summary>
        public int CenterY() => (Top + Bottom) >> 1;

        public override bool Equals(object obj) => obj is Rect other && other.Left == Left && other.Top == Top && other.Right == Right && other.Bottom == Bottom;

        public override int GetHashCode() => ((Left * 31 + Top) * 31 + Right) * 31 + Bottom;
    }

    /// <summary>
    /// A float rectangle.
    /// </summary>
    public sealed class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        /// <summary>From its edges.</summary>
        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>The horizontal center.</summary>
        public float CenterX() => (Left + Right) / 2;

        /// <summary>The vertical center.</summary>
        public float CenterY() => (Top + Bottom) / 2;

        /// <summary>Moves the rectangle.</summary>
        public void Offset(float dx, float dy)
        {
            Left += dx;
            Right += dx;
            Top += dy;
            Bottom += dy;
        }
    }

    /// <summary>
    /// An integer point.
    /// </summary>
    public sealed class Point : Java.Lang.Object
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// A 2D affine transform: x' = ScaleX*x + SkewX*y + TransX, y' = SkewY*x + ScaleY*y + TransY.
    /// </summary>
    public sealed class Matrix : Java.Lang.Object
    {
        private double _a = 1, _b, _c, _d = 1, _tx, _ty;

        /// <summary>
        /// How SetRectToRect fits one rectangle into another.
        /// </summary>
        public enum ScaleToFit
        {
            Fill = 0,
        }

        /// <summary>Makes this a scale.</summary>
        public void SetScale(float sx, float sy) => Set(sx, 0, 0, sy, 0, 0);

        /// <summary>Rotates before this transform (degrees, about the origin).</summary>
        public bool PreRotate(float degrees)
        {
            var (cos, sin) = CosSin(degrees);
            Concat(this, (cos, sin, -sin, cos, 0, 0));
            return true;
        }

        /// <summary>Rotates after this transform, about a point.</summary>
        public bool PostRotate(float degrees, float px, float py)
        {
            var (cos, sin) = CosSin(degrees);
            Post((cos, sin, -sin, cos, px - cos * px + sin * py, py - sin * px - cos * py));
            return true;
        }

        /// <summary>Scales after this transform, about a point.</summary>
        public bool PostScale(float sx, float sy, float px, float py)
        {
            Post((sx, 0, 0, sy, px - sx * px, py - sy * py));
            return true;
        }

        /// <summary>Makes this the transform that maps src onto dst.</summary>
        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit stf)
        {
            var sx = (dst.Right - dst.Left) / (double)(src.Right - src.Left);
            var sy = (dst.Bottom - dst.Top) / (double)(src.Bottom - src.Top);
            Set(sx, 0, 0, sy, dst.Left - src.Left * sx, dst.Top - src.Top * sy);
            return true;
        }

        /// <summary>Maps a point.</summary>
        internal (double X, double Y) Map(double x, double y) => (_a * x + _c * y + _tx, _b * x + _d * y + _ty);

        /// <summary>The inverse transform.</summary>
        internal Matrix Invert()
        {
            var det = _a * _d - _b * _c;
            var inverse = new Matrix();
            inverse.Set(_d / det, -_b / det, -_c / det, _a / det, (_c * _ty - _d * _tx) / det, (_b * _tx - _a * _ty) / det);
            return inverse;
        }

        private static (double Cos, double Sin) CosSin(float degrees)
        {
            var radians = degrees * Math.PI / 180;
            return (Math.Round(Math.Cos(radians), 12), Math.Round(Math.Sin(radians), 12));
        }

        private void Post((double A, double B, double C, double D, double Tx, double Ty) m)
        {
            var before = new Matrix();
            before.Set(m.A, m.B, m.C, m.D, m.Tx, m.Ty);
            Concat(before, (_a, _b, _c, _d, _tx, _ty));
        }

        /// <summary>Sets this to outer applied after inner.</summary>
        private void Concat(Matrix outer, (double A, double B, double C, double D, double Tx, double Ty) inner)
        {
            Set(outer._a * inner.A + outer._c * inner.B, outer._b * inner.A + outer._d * inner.B,
                outer._a * inner.C + outer._c * inner.D, outer._b * inner.C + outer._d * inner.D,
                outer._a * inner.Tx + outer._c * inner.Ty + outer._tx, outer._b * inner.Tx + outer._d * inner.Ty + outer._ty);
        }

        private void Set(double a, double b, double c, double d, double tx, double ty)
        {
            _a = a;
            _b = b;
            _c = c;
            _d = d;
            _tx = tx;
            _ty = ty;
        }
    }

    /// <summary>
    /// A bitmap: ARGB pixels.
    /// </summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        private readonly int[] _pixels;

        internal Bitmap(int width, int height, int[] pixels)
        {
            Width = width;
            Height = height;
            _pixels = pixels;
        }

        /// <summary>
        /// The pixel formats.
        /// </summary>
        public enum Config
        {
            Argb8888 = 1,
        }

        /// <summary>
        /// The encodings Compress writes.
        /// </summary>
        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1,
        }

        /// <summary>The width in pixels.</summary>
        public int Width { get; }

        /// <summary>The height in pixels.</summary>
        public int Height { get; }

        /// <summary>Whether Recycle was called.</summary>
        public bool IsRecycled { get; private set; }

        /// <summary>A transparent bitmap.</summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, new int[width * height]);

        /// <summary>A scaled copy (bilinear when filtering).</summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var matrix = new Matrix();
            matrix.SetScale(dstWidth / (float)src.Width, dstHeight / (float)src.Height);
            return Transform(src, 0, 0, src.Width, src.Height, matrix, filter, dstWidth, dstHeight, 0, 0);
        }

        /// <summary>A part of the source through a transform; the result holds the transformed part's bounds.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var corners = new[] { m.Map(0, 0), m.Map(width, 0), m.Map(0, height), m.Map(width, height) };
            var minX = corners.Min(corner => corner.X);
            var minY = corners.Min(corner => corner.Y);
            var dstWidth = (int)Math.Round(corners.Max(corner => corner.X) - minX);
            var dstHeight = (int)Math.Round(corners.Max(corner => corner.Y) - minY);
            return Transform(source, x, y, width, height, m, filter, dstWidth, dstHeight, minX, minY);
        }

        /// <summary>Encodes the bitmap (JPEG at the quality, or PNG) into the stream.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            CheckRecycled();
            var writer = new StbImageWriteSharp.ImageWriter();
            if (format == CompressFormat.Png)
            {
                writer.WritePng(Bytes(4), Width, Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            }
            else
            {
                writer.WriteJpg(Bytes(3), Width, Height, StbImageWriteSharp.ColorComponents.RedGreenBlue, stream, Math.Max(1, Math.Min(100, quality)));
            }

            return true;
        }

        /// <summary>Compress on a worker thread.</summary>
        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.Run(() => Compress(format, quality, stream));

        /// <summary>Sets every pixel to the color.</summary>
        internal void Fill(int argb)
        {
            CheckRecycled();
            for (var i = 0; i < _pixels.Length; i++)
            {
                _pixels[i] = argb;
            }
        }

        /// <summary>Frees the pixels; the bitmap may not be used afterwards.</summary>
        public void Recycle() => IsRecycled = true;

        /// <summary>Decodes an image (JPEG, PNG, BMP, GIF, ...); null when it is not one.</summary>
        internal static Bitmap Decode(byte[] data, int offset, int length)
        {
            try
            {
                var image = StbImageSharp.ImageResult.FromMemory(data.Skip(offset).Take(length).ToArray(), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                var pixels = new int[image.Width * image.Height];
                for (var i = 0; i < pixels.Length; i++)
                {
                    pixels[i] = (image.Data[i * 4 + 3] << 24) | (image.Data[i * 4] << 16) | (image.Data[i * 4 + 1] << 8) | image.Data[i * 4 + 2];
                }

                return new Bitmap(image.Width, image.Height, pixels);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private static Bitmap Transform(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter, int dstWidth, int dstHeight, double originX, double originY)
        {
            source.CheckRecycled();
            var inverse = m.Invert();
            var pixels = new int[Math.Max(0, dstWidth * dstHeight)];
            for (var row = 0; row < dstHeight; row++)
            {
                for (var column = 0; column < dstWidth; column++)
                {
                    var (sx, sy) = inverse.Map(column + 0.5 + originX, row + 0.5 + originY);
                    pixels[row * dstWidth + column] = filter ? source.Bilinear(x, y, width, height, sx - 0.5, sy - 0.5) : source.Nearest(x, y, width, height, sx, sy);
                }
            }

            return new Bitmap(dstWidth, dstHeight, pixels);
        }

        private int Nearest(int x, int y, int width, int height, double sx, double sy)
        {
            var px = (int)Math.Floor(sx);
            var py = (int)Math.Floor(sy);
            return px < 0 || py < 0 || px >= width || py >= height ? 0 : _pixels[(y + py) * Width + x + px];
        }

        private int Bilinear(int x, int y, int width, int height, double sx, double sy)
        {
            var x0 = (int)Math.Floor(sx);
            var y0 = (int)Math.Floor(sy);
            double fx = sx - x0, fy = sy - y0;
            int Pixel(int px, int py) => _pixels[(y + Math.Max(0, Math.Min(height - 1, py))) * Width + x + Math.Max(0, Math.Min(width - 1, px))];
            if (sx < -0.5 || sy < -0.5 || sx > width - 0.5 || sy > height - 0.5)
            {
                return 0;
            }

            var result = 0;
            for (var shift = 0; shift < 32; shift += 8)
            {
                double Channel(int pixel) => (pixel >> shift) & 0xFF;
                var top = Channel(Pixel(x0, y0)) * (1 - fx) + Channel(Pixel(x0 + 1, y0)) * fx;
                var bottom = Channel(Pixel(x0, y0 + 1)) * (1 - fx) + Channel(Pixel(x0 + 1, y0 + 1)) * fx;
                result |= (int)Math.Round(top * (1 - fy) + bottom * fy) << shift;
            }

            return result;
        }

        private byte[] Bytes(int components)
        {
            var bytes = new byte[_pixels.Length * components];
            for (var i = 0; i < _pixels.Length; i++)
            {
                bytes[i * components] = (byte)(_pixels[i] >> 16);
                bytes[i * components + 1] = (byte)(_pixels[i] >> 8);
                bytes[i * components + 2] = (byte)_pixels[i];
                if (components == 4)
                {
                    bytes[i * 4 + 3] = (byte)(_pixels[i] >> 24);
                }
            }

            return bytes;
        }

        private void CheckRecycled()
        {
            if (IsRecycled)
            {
                throw new Java.Lang.IllegalStateException("Can't call on a recycled bitmap");
            }
        }
    }

    /// <summary>
    /// Decodes images into bitmaps.
    /// </summary>
    public static class BitmapFactory
    {
        /// <summary>Decodes an image; null when the bytes are not one.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) => Bitmap.Decode(data, offset, length);

        /// <summary>Decodes an image on a worker thread.</summary>
        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length) => Task.Run(() => Bitmap.Decode(data, offset, length));

        /// <summary>Decodes an image file; null when it is missing or not an image.</summary>
        public static Bitmap DecodeFile(string pathName)
        {
            if (!File.Exists(pathName))
            {
                return null;
            }

            var data = File.ReadAllBytes(pathName);
            return Bitmap.Decode(data, 0, data.Length);
        }

        /// <summary>Decodes an image from a stream on a worker thread; null when it is not one.</summary>
        public static Task<Bitmap> DecodeStreamAsync(Stream stream) => Task.Run(() =>
        {
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                var data = buffer.ToArray();
                return Bitmap.Decode(data, 0, data.Length);
            }
        });

        /// <summary>
        /// Decoding options.
        /// </summary>
        public sealed class Options : Java.Lang.Object
        {
            /// <summary>Whether the pixels may be purged under memory pressure.</summary>
            public bool InPurgeable { get; set; }
        }
    }

    /// <summary>
    /// Draws into a bitmap; here it only keeps its transform stack.
    /// </summary>
    public sealed class Canvas : Java.Lang.Object
    {
        private readonly Stack<(float Dx, float Dy, float Sx, float Sy)> _saved = new Stack<(float, float, float, float)>();
        private (float Dx, float Dy, float Sx, float Sy) _state = (0, 0, 1, 1);

        /// <summary>Saves the transform; returns the depth before.</summary>
        public int Save()
        {
            _saved.Push(_state);
            return _saved.Count - 1;
        }

        /// <summary>Restores the saved transform.</summary>
        public void Restore() => _state = _saved.Pop();

        /// <summary>Translates.</summary>
        public void Translate(float dx, float dy) => _state = (_state.Dx + dx * _state.Sx, _state.Dy + dy * _state.Sy, _state.Sx, _state.Sy);

        /// <summary>Scales.</summary>
        public void Scale(float sx, float sy) => _state = (_state.Dx, _state.Dy, _state.Sx * sx, _state.Sy * sy);

        /// <summary>Draws a rectangle (there are no pixels to draw on).</summary>
        public void DrawRect(RectF rect, Paint paint)
        {
        }

        /// <summary>Draws a circle (there are no pixels to draw on).</summary>
        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
        }

        /// <summary>The bitmaps drawn on it, in order (there are no pixels to draw on).</summary>
        public List<Bitmap> Bitmaps { get; } = new List<Bitmap>();
    }

    /// <summary>
    /// How shapes are drawn.
    /// </summary>
    public sealed class Paint : Java.Lang.Object
    {
        /// <summary>
        /// Fill or outline.
        /// </summary>
        public enum Style
        {
            Fill = 0,
            Stroke = 1,
        }

        /// <summary>The color.</summary>
        public Color Color { get; set; }

        /// <summary>The outline's width.</summary>
        public float StrokeWidth { get; set; }

        /// <summary>Sets fill or outline.</summary>
        public void SetStyle(Style style)
        {
        }
    }

    /// <summary>
    /// Blend modes.
    /// </summary>
    public static class PorterDuff
    {
        /// <summary>
        /// How a color blends with what is below.
        /// </summary>
        public enum Mode
        {
            SrcAtop = 9,
            Multiply = 13,
        }
    }

    /// <summary>
    /// A font.
    /// </summary>
    public sealed class Typeface : Java.Lang.Object
    {
        private Typeface()
        {
        }

        /// <summary>The font in an asset file.</summary>
        public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface();
    }

    /// <summary>
    /// A texture a camera draws into.
    /// </summary>
    public sealed class SurfaceTexture : Java.Lang.Object
    {
        private SurfaceTexture()
        {
        }

        /// <summary>Sets the size of the image buffers.</summary>
        public void SetDefaultBufferSize(int width, int height)
        {
        }
    }

    /// <summary>
    /// Image formats.
    /// </summary>
    public enum ImageFormatType
    {
        Jpeg = 256,
    }
}

namespace Android.Graphics.Drawables
{
    using Android.Graphics.Drawables.Shapes;

    /// <summary>
    /// Something that can be drawn: bounds, tint and color filter.
    /// </summary>
    public abstract class Drawable : Java.Lang.Object
    {
        /// <summary>Where it is drawn.</summary>
        public Rect Bounds { get; set; } = new Rect();

        /// <summary>Its own width, or -1.</summary>
        public virtual int IntrinsicWidth => -1;

        /// <summary>Its own height, or -1.</summary>
        public virtual int IntrinsicHeight => -1;

        /// <summary>Sets the tint.</summary>
        public virtual void SetTint(int tintColor)
        {
        }

        /// <summary>Sets a color filter.</summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
        }

        /// <summary>Asks for a redraw.</summary>
        public void InvalidateSelf()
        {
        }

        /// <summary>Draws it on a canvas.</summary>
        public virtual void Draw(Canvas canvas)
        {
        }
    }

    /// <summary>
    /// A drawable resource of the application: blank, 24 dp square.
    /// </summary>
    internal sealed class ResourceDrawable : Drawable
    {
        internal ResourceDrawable(int id)
        {
            Id = id;
        }

        internal int Id { get; }

        public override int IntrinsicWidth => 63;

        public override int IntrinsicHeight => 63;
    }

    /// <summary>
    /// A plain color.
    /// </summary>
    public class ColorDrawable : Drawable
    {
        /// <summary>For a color.</summary>
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        /// <summary>The color.</summary>
        public Color Color { get; }
    }

    /// <summary>
    /// A rounded rectangle with a fill and an outline.
    /// </summary>
    public class GradientDrawable : Drawable
    {
        /// <summary>Sets the fill.</summary>
        public void SetColor(int argb)
        {
        }

        /// <summary>Sets the corner radius.</summary>
        public void SetCornerRadius(float radius)
        {
        }

        /// <summary>Sets the outline.</summary>
        public void SetStroke(int width, Color color)
        {
        }
    }

    /// <summary>
    /// A shape drawn with a paint.
    /// </summary>
    public class ShapeDrawable : Drawable
    {
        /// <summary>For a shape.</summary>
        public ShapeDrawable(Shape s)
        {
        }

        /// <summary>The paint.</summary>
        public Paint Paint { get; } = new Paint();
    }

    /// <summary>
    /// A bitmap.
    /// </summary>
    public class BitmapDrawable : Drawable
    {
        /// <summary>For a bitmap.</summary>
        public BitmapDrawable(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        /// <summary>For a bitmap, with the resources' density.</summary>
        public BitmapDrawable(Resources res, Bitmap bitmap) : this(bitmap)
        {
        }

        /// <summary>Draws its bitmap.</summary>
        public override void Draw(Canvas canvas) => canvas.Bitmaps.Add(Bitmap);

        /// <summary>The bitmap.</summary>
        public Bitmap Bitmap { get; }

        public override int IntrinsicWidth => Bitmap?.Width ?? -1;

        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    /// <summary>
    /// A shape.
    /// </summary>
    public abstract class Shape : Java.Lang.Object
    {
    }

    /// <summary>
    /// An oval.
    /// </summary>
    public class OvalShape : Shape
    {
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    public class RectShape : Shape
    {
    }
}

namespace Android.Graphics.Pdf
{
    using Android.OS;

    /// <summary>
    /// Render modes.
    /// </summary>
    public enum PdfRenderMode
    {
        ForDisplay = 1,
    }

    /// <summary>
    /// Renders PDF pages: the page count and each page's MediaBox come from the file; pages render blank white.
    /// </summary>
    public sealed class PdfRenderer : Java.Lang.Object
    {
        private readonly List<(int Width, int Height)> _pages = new List<(int, int)>();

        /// <summary>For an open PDF file.</summary>
        public PdfRenderer(ParcelFileDescriptor input)
        {
            string text;
            using (var reader = new StreamReader(input.Stream, Encoding.GetEncoding("ISO-8859-1")))
            {
                text = reader.ReadToEnd();
            }

            if (!text.StartsWith("%PDF", StringComparison.Ordinal))
            {
                throw new Java.IO.IOException("file not in PDF format or corrupted");
            }

            var defaultBox = MediaBox(text) ?? (612, 792);
            foreach (Match page in Regex.Matches(text, @"/Type\s*/Page(?![a-zA-Z]).*?endobj", RegexOptions.Singleline))
            {
                _pages.Add(MediaBox(page.Value) ?? defaultBox);
            }
        }

        /// <summary>The number of pages.</summary>
        public int PageCount => _pages.Count;

        /// <summary>Opens a page.</summary>
        public Page OpenPage(int index) => new Page(_pages[index]);

        /// <summary>Closes the renderer.</summary>
        public void Close()
        {
        }

        private static (int, int)? MediaBox(string text)
        {
            var match = Regex.Match(text, @"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
            if (!match.Success)
            {
                return null;
            }

            double Value(int group) => double.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);
            return ((int)Math.Round(Value(3) - Value(1)), (int)Math.Round(Value(4) - Value(2)));
        }

        /// <summary>
        /// A page.
        /// </summary>
        public sealed class Page : Java.Lang.Object
        {
            internal Page((int Width, int Height) size)
            {
                Width = size.Width;
                Height = size.Height;
            }

            /// <summary>The width in points.</summary>
            public int Width { get; }

            /// <summary>The height in points.</summary>
            public int Height { get; }

            /// <summary>Renders the page into the bitmap: a white page.</summary>
            public void Render(Bitmap destination, Rect destClip, Matrix transform, PdfRenderMode renderMode)
            {
                destination.Fill(unchecked((int)0xFFFFFFFF));
            }

            /// <summary>Closes the page.</summary>
            public void Close()
            {
            }
        }
    }
}
