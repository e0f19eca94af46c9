// Stand-in for SkiaSharp.Views.Forms (SKCanvasView, SKPaintSurfaceEventArgs): InvalidateSurface paints
// on an SKSurface of the view's size (or its requested size, at least 1x1).
using System;
using SkiaSharp;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info) { Surface = surface; Info = info; }
        public SKSurface Surface { get; }
        public SKImageInfo Info { get; }
    }

    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>
        /// Paints at once on a new surface, unlike SkiaSharp, where InvalidateSurface only asks the
        /// platform view to redraw later.
        /// </summary>
        public void InvalidateSurface()
        {
            int w = (int)Math.Max(1, Math.Ceiling(Width > 0 ? Width : WidthRequest));
            int h = (int)Math.Max(1, Math.Ceiling(Height > 0 ? Height : HeightRequest));
            var info = new SKImageInfo(w, h);
            using (var surface = SKSurface.Create(info))
                OnPaintSurface(new SKPaintSurfaceEventArgs(surface, info));
        }

        protected virtual void OnPaintSurface(SKPaintSurfaceEventArgs e) => PaintSurface?.Invoke(this, e);
    }
}
