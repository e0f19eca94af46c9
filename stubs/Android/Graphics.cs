// Stand-in for Android.Graphics (+ .Drawables, .Drawables.Shapes) of Mono.Android: bitmaps, decoding, encoding and
// drawing are done by SkiaSharp.
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint _argb;
        public Color(int argb) { _argb = (uint)argb; }
        public static Color Black => new(unchecked((int)0xFF000000));
        public static Color Red => new(unchecked((int)0xFFFF0000));
        public static Color White => new(unchecked((int)0xFFFFFFFF));
        public static Color Gray => new(unchecked((int)0xFF888888));
        public static implicit operator int(Color c) => (int)c._argb;
        internal SKColor ToSK() => new(_argb);
    }

    [System.Flags]
    public enum PaintFlags { UnderlineText = 8 }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { SrcIn = 5 }
    }

    public class PathEffect : Java.Lang.Object { }

    public class Path : Java.Lang.Object
    {
        internal readonly SKPath SK = new();
        public void MoveTo(float x, float y) => SK.MoveTo(x, y);
        public void LineTo(float x, float y) => SK.LineTo(x, y);
        public void Close() => SK.Close();
    }

    public class Rect : Java.Lang.Object
    {
        public int Left, Top, Right, Bottom;
        public void Inset(int dx, int dy) { Left += dx; Top += dy; Right -= dx; Bottom -= dy; }
    }

    public class RectF : Java.Lang.Object
    {
        internal readonly SKRect SK;
        public RectF(Rect r) { SK = new SKRect(r.Left, r.Top, r.Right, r.Bottom); }
    }

    public class Paint : Java.Lang.Object
    {
        internal readonly SKPaint SK = new() { Color = SKColors.Black };

        public enum Style { Fill, Stroke, FillAndStroke }

        public Color Color { get => new((int)(uint)SK.Color); set => SK.Color = value.ToSK(); }
        public bool AntiAlias { get => SK.IsAntialias; set => SK.IsAntialias = value; }
        public float StrokeWidth { get => SK.StrokeWidth; set => SK.StrokeWidth = value; }
        public float TextSize { get => SK.TextSize; set => SK.TextSize = value; }
        public bool FakeBoldText { get => SK.FakeBoldText; set => SK.FakeBoldText = value; }
        public void SetStyle(Style style) => SK.Style = style == Style.Fill ? SKPaintStyle.Fill : style == Style.Stroke ? SKPaintStyle.Stroke : SKPaintStyle.StrokeAndFill;
        public float MeasureText(string text) => SK.MeasureText(text);
        /// <summary>
        /// Ignores the effect and clears any Skia path effect, unlike Android, which applies the
        /// effect to later strokes.
        /// </summary>
        public PathEffect SetPathEffect(PathEffect effect) { SK.PathEffect = null; return effect; }
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        internal readonly SKBitmap SK;
        internal Bitmap(SKBitmap bitmap) { SK = bitmap; }

        public enum CompressFormat { Jpeg }
        public enum Config { Argb8888 }

        public int Width => SK.Width;
        public int Height => SK.Height;

        /// <summary>
        /// The filter flag maps only to low or no filter quality in Skia.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) =>
            new(src.SK.Resize(new SKImageInfo(dstWidth, dstHeight), filter ? SKFilterQuality.Low : SKFilterQuality.None));

        public bool Compress(CompressFormat format, int quality, Stream stream) => SK.Encode(stream, SKEncodedImageFormat.Jpeg, quality);
        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.Run(() => Compress(format, quality, stream));
        /// <summary>
        /// Ignores config and isMutable and always copies to Skia's platform color type.
        /// </summary>
        public Bitmap Copy(Config config, bool isMutable) => new(SK.Copy(SKImageInfo.PlatformColorType));
        public void Recycle() => SK.Dispose();
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int OutWidth { get; internal set; }
            public int OutHeight { get; internal set; }
        }

        static Bitmap Wrap(SKBitmap bitmap) => bitmap == null ? null : new Bitmap(bitmap);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Wrap(SKBitmap.Decode(new MemoryStream(data, offset, length)));
        public static Bitmap DecodeFile(string pathName) => File.Exists(pathName) ? Wrap(SKBitmap.Decode(pathName)) : null;

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!opts.InJustDecodeBounds) return DecodeFile(pathName);
            using var codec = File.Exists(pathName) ? SKCodec.Create(pathName) : null;
            opts.OutWidth = codec?.Info.Width ?? -1;
            opts.OutHeight = codec?.Info.Height ?? -1;
            return null;
        }
    }

    public class Canvas : Java.Lang.Object
    {
        readonly SKCanvas _canvas;
        public Canvas(Bitmap bitmap) { _canvas = new SKCanvas(bitmap.SK); }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint) => _canvas.DrawRect(new SKRect(left, top, right, bottom), paint.SK);
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) => _canvas.DrawLine(startX, startY, stopX, stopY, paint.SK);
        public void DrawText(string text, float x, float y, Paint paint) => _canvas.DrawText(text, x, y, paint.SK);
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) => _canvas.DrawRoundRect(rect.SK, rx, ry, paint.SK);
        public void DrawPaint(Paint paint) => _canvas.DrawPaint(paint.SK);
        public void DrawPath(Path path, Paint paint) => _canvas.DrawPath(path.SK, paint.SK);
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// This and the drawable setters below do nothing and store nothing, unlike Android, which
        /// keeps the color, stroke, radius or state for drawing.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
    }

    public class GradientDrawable : Drawable
    {
        public void SetColor(int argb) { }
        public void SetStroke(int width, int color) { }
        public void SetCornerRadius(float radius) { }
    }

    public class StateListDrawable : Drawable
    {
        public void AddState(int[] stateSet, Drawable drawable) { }
    }

    public class ShapeDrawable : Drawable
    {
        public ShapeDrawable(Shapes.Shape s) { }
        public Paint Paint { get; } = new();
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object { }
    public class RectShape : Shape { }
}
