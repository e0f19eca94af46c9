// Stand-in for SignaturePad.Forms: a Forms View that keeps the strokes the host draws (DrawStroke)
// and renders them to an image with SkiaSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SkiaSharp;
using Xamarin.Forms;

namespace SignaturePad.Forms
{
    public enum SignatureImageFormat { Png, Jpeg }

    public class SignaturePadView : View
    {
        readonly List<Point[]> strokes = new List<Point[]>();

        /// <summary>
        /// These settings are plain properties in this stub, while SignaturePad.Forms defines them
        /// as bindable properties, so they cannot be the target of a data binding here.
        /// </summary>
        public string CaptionText { get; set; }
        public string PromptText { get; set; }
        public string ClearText { get; set; }
        public Color CaptionTextColor { get; set; } = Color.Default;
        public Color PromptTextColor { get; set; } = Color.Default;
        public Color ClearTextColor { get; set; } = Color.Default;
        public Color SignatureLineColor { get; set; } = Color.Default;
        public Color StrokeColor { get; set; } = Color.Black;
        public float StrokeWidth { get; set; } = 2f;

        public bool IsBlank => strokes.Count == 0;
        public IEnumerable<IEnumerable<Point>> Strokes => strokes;

        // Host hook: the user draws one stroke through these points (view coordinates).
        public void DrawStroke(IEnumerable<Point> points)
        {
            var p = points.ToArray();
            if (p.Length > 0) strokes.Add(p);
        }

        public void Clear() => strokes.Clear();

        // The strokes at the view's size (or the requested one, else 300x200); shouldCrop trims to the strokes.
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, bool shouldCrop = true, bool keepAspectRatio = true)
        {
            if (IsBlank) return Task.FromResult<Stream>(null);
            float w = (float)(Width > 0 ? Width : WidthRequest > 0 ? WidthRequest : 300);
            float h = (float)(Height > 0 ? Height : HeightRequest > 0 ? HeightRequest : 200);
            var area = new SKRect(0, 0, w, h);
            if (shouldCrop)
            {
                var all = strokes.SelectMany(s => s).ToArray();
                var box = new SKRect((float)all.Min(p => p.X), (float)all.Min(p => p.Y), (float)all.Max(p => p.X), (float)all.Max(p => p.Y));
                box.Inflate(StrokeWidth, StrokeWidth);
                area = box;
            }
            var info = new SKImageInfo(Math.Max(1, (int)Math.Ceiling(area.Width)), Math.Max(1, (int)Math.Ceiling(area.Height)));
            using (var surface = SKSurface.Create(info))
            using (var paint = new SKPaint { Color = ToSK(StrokeColor, SKColors.Black), Style = SKPaintStyle.Stroke, StrokeWidth = StrokeWidth, StrokeCap = SKStrokeCap.Round, StrokeJoin = SKStrokeJoin.Round, IsAntialias = true })
            {
                var canvas = surface.Canvas;
                canvas.Clear(ToSK(BackgroundColor, format == SignatureImageFormat.Jpeg ? SKColors.White : SKColors.Transparent));
                canvas.Translate(-area.Left, -area.Top);
                foreach (var s in strokes)
                {
                    using (var path = new SKPath())
                    {
                        path.MoveTo((float)s[0].X, (float)s[0].Y);
                        foreach (var p in s.Skip(1)) path.LineTo((float)p.X, (float)p.Y);
                        if (s.Length == 1) path.LineTo((float)s[0].X, (float)s[0].Y);
                        canvas.DrawPath(path, paint);
                    }
                }
                using (var image = surface.Snapshot())
                using (var data = image.Encode(format == SignatureImageFormat.Jpeg ? SKEncodedImageFormat.Jpeg : SKEncodedImageFormat.Png, 100))
                    return Task.FromResult<Stream>(new MemoryStream(data.ToArray()));
            }
        }

        static SKColor ToSK(Color c, SKColor fallback) =>
            c.A < 0 ? fallback : new SKColor((byte)(c.R * 255), (byte)(c.G * 255), (byte)(c.B * 255), (byte)(c.A * 255));
    }
}
