using Android.Content;
using Android.Graphics;
using DralaVio.Common;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

[assembly: Xamarin.Forms.ExportRenderer(typeof(DralaVio.Common.RoundedBoxView), typeof(DralaVio.Droid.RoundedBoxViewRenderer))]

namespace DralaVio.Droid
{
    /// <summary>
    /// Renders a RoundedBoxView as a rounded rectangle filled with FillColor and then outlined with
    /// StrokeColor.
    /// </summary>
    public class RoundedBoxViewRenderer : BoxRenderer
    {
        /// <summary>
        /// Android skips Draw on views flagged will-not-draw, so the flag is cleared for the
        /// override to run.
        /// </summary>
        public RoundedBoxViewRenderer() : base()
            => SetWillNotDraw(false);

        public override void Draw(Canvas canvas)
        {
            var boxView = (RoundedBoxView)Element;

            var rect = new Rect();
            GetDrawingRect(rect);
            // Insetting by the stroke thickness keeps the outline, which is centred on the
            // rectangle's edge, inside the view: a 100x40 view with thickness 2 draws in 96x36
            // starting at (2,2).
            rect.Inset((int)boxView.StrokeThickness, (int)boxView.StrokeThickness);
            var paint = new Paint
            {
                Color = boxView.FillColor.ToAndroid(),
                AntiAlias = true
            };
            canvas.DrawRoundRect(new RectF(rect), (float)boxView.CornerRadius, (float)boxView.CornerRadius, paint);

            // The same paint is reused for a second pass over the fill, switched to stroke-only.
            paint.Color = boxView.StrokeColor.ToAndroid();
            paint.StrokeWidth = (float)boxView.StrokeThickness;
            paint.SetStyle(Paint.Style.Stroke);
            canvas.DrawRoundRect(new RectF(rect), (float)boxView.CornerRadius, (float)boxView.CornerRadius, paint);
        }
    }
}
