using Android.Content;
using Android.Graphics;
using DralaVio.Common;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

[assembly: Xamarin.Forms.ExportRenderer(typeof(DralaVio.Common.ShapedBoxView), typeof(DralaVio.Droid.ShapedBoxViewRenderer))]

namespace DralaVio.Droid
{
    public class ShapedBoxViewRenderer : BoxRenderer
    {
        public ShapedBoxViewRenderer() : base()
            => SetWillNotDraw(false);

        /// <summary>
        /// Floods the whole canvas with FillColor, then draws the closed polygon through Coords in
        /// StrokeColor.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            var framework = (ShapedBoxView)Element;

            var p = new Path();
            var paint = new Paint();
            var first = true;

            paint.SetStyle(Paint.Style.Fill);
            paint.Color = framework.FillColor.ToAndroid();
            paint.AntiAlias = true;

            // DrawPaint covers the entire canvas, not just the polygon.
            canvas.DrawPaint(paint);

            // The first point starts the path and each later point adds a straight segment. Empty
            // Coords leaves an empty path, so only the background fill shows.
            foreach (var frameworkPoint in framework.Coords)
            {
                if (first)
                {
                    first = false;
                    p.MoveTo((float)frameworkPoint.X, (float)frameworkPoint.Y);
                }
                else
                {
                    p.LineTo((float)frameworkPoint.X, (float)frameworkPoint.Y);
                }
            }

            // Close joins the last point back to the first.
            p.Close();

            paint.StrokeWidth = (float)framework.StrokeThickness;
            paint.SetPathEffect(null);
            paint.Color = framework.StrokeColor.ToAndroid();
            // FillAndStroke paints the polygon's interior in StrokeColor as well as its outline.
            paint.SetStyle(Paint.Style.FillAndStroke);
            paint.AntiAlias = true;

            canvas.DrawPath(p, paint);
        }
    }
}
