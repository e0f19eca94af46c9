/*
 * Draws a circular progress chart with SkiaSharp: a thin, faint full circle, a thicker arc
 * sweeping clockwise from the top in proportion to StatsPercent, and a number centred inside.
 * SKCanvasView_PaintSurface redraws the chart each time the canvas paints. OnPropertyChanged
 * invalidates the canvas when StatsLabel, StatsPercent or StatsValue changes, so a new value
 * causes a repaint. StatsLabel is also copied into the CtrlStatsLabel text.
 */
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DralaVio.Controls
{
    public partial class StatisticsView : ContentView
    {
        /// <summary>
        /// Passing a negative value to Inflate shrinks the rect by 8 on each side. The 14-wide
        /// indicator stroke extends 7 outside its path, so it stays inside the canvas with 1 unit
        /// to spare.
        /// </summary>
        private const int RECT_DEFLATE_BORDER = -8;

        public static BindableProperty StatsLabelProperty = BindableProperty.Create(nameof(StatsLabel), typeof(string), typeof(StatisticsView));
        /// <summary>
        /// When StatsValue has a value, that number is shown in the centre instead of the
        /// percentage.
        /// </summary>
        public static BindableProperty StatsValueProperty = BindableProperty.Create(nameof(StatsValue), typeof(int?), typeof(StatisticsView));
        public static BindableProperty StatsPercentProperty = BindableProperty.Create(nameof(StatsPercent), typeof(int), typeof(StatisticsView), 0);

        public StatisticsView()
        {
            InitializeComponent();
        }
        public string StatsLabel
        {
            get { return (string)GetValue(StatsLabelProperty); }
            set { SetValue(StatsLabelProperty, value); }
        }

        public int? StatsValue
        {
            get { return (int?)GetValue(StatsValueProperty); }
            set { SetValue(StatsValueProperty, value); }
        }
        public int StatsPercent
        {
            get { return (int)GetValue(StatsPercentProperty); }
            set { SetValue(StatsPercentProperty, value); }
        }

        private void SKCanvasView_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
        {
            DrawChart(e.Surface);
        }

        /// <summary>
        /// Only these three property names trigger a repaint; any other property change leaves the
        /// canvas as it is.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            bool refreshCanvas = false;
            if (propertyName == nameof(StatsLabel))
            {
                CtrlStatsLabel.Text = StatsLabel;
                refreshCanvas = true;
            }
            else if (propertyName == nameof(StatsPercent) || propertyName == nameof(StatsValue))
            {
                refreshCanvas = true;
            }

            if (refreshCanvas)
                CtrlCanvas.InvalidateSurface();
        }

        /// <summary>
        /// Example: a 400 by 300 clip gives size 300, xInset 50 and yInset 0. The square spans x 50
        /// to 350 and y 0 to 300, and after inflating by -8 it spans x 58 to 342 and y 8 to 292.
        /// </summary>
        private void DrawChart(SKSurface surface)
        {
            SKRect bounds = surface.Canvas.LocalClipBounds;

            // Get the smallest dimension
            float size = Math.Min(bounds.Width, bounds.Height);
            float xInset = bounds.MidX - size / 2;
            float yInset = bounds.MidY - size / 2;
            // calc a centered, square rect
            bounds = new SKRect( 
                xInset,
                yInset,
                xInset + size,
                yInset + size);
            bounds.Inflate(RECT_DEFLATE_BORDER, RECT_DEFLATE_BORDER);

            surface.Canvas.Clear();

            // Converts the percentage to a sweep angle, for example 25 gives 90 degrees.
            float angle = (StatsPercent / 100f) * 360f;

            // Background circle
            using (var muted = new SKPaint())
            {
                muted.Color = new SKColor(81, 41, 156, 80);
                muted.Style = SKPaintStyle.Stroke;
                muted.StrokeWidth = 4;

                var backgroundPath = new SKPath();
                backgroundPath.AddArc(bounds, 0, 360f);

                surface.Canvas.DrawPath(backgroundPath, muted);
            }

            // Circular indicator
            using (var fill = new SKPaint())
            {
                fill.Color = new SKColor(156, 39, 176);
                fill.Style = SKPaintStyle.Stroke;
                fill.StrokeWidth = 14;

                var indicatorPath = new SKPath();
                // In Skia, 0 degrees points to the right and positive angles run clockwise.
                // Starting at -90 therefore begins the arc at the top.
                indicatorPath.AddArc(bounds, -90, angle);

                surface.Canvas.DrawPath(indicatorPath, fill);
            }

            // Text 
            using (var fill = new SKPaint())
            {
                // Shows StatsValue as a bare number if it is set, otherwise the percentage with a
                // % sign, for example "42%".
                string measurementText = StatsValue.HasValue ? $"{StatsValue}" : $"{StatsPercent}%";

                fill.TextSize = 30;
                fill.StrokeWidth = 2;
                fill.Color = new SKColor(156, 39, 176);
                fill.TextAlign = SKTextAlign.Center;

                // TextAlign.Center centres the text horizontally on x. Moving the baseline down by
                // half the cap height centres the digits vertically on the circle's centre.
                surface.Canvas.DrawText(
                    text:       measurementText, 
                    x:          xInset + size/2, 
                    y:          yInset + size/2 + fill.FontMetrics.CapHeight/2, 
                    paint:      fill);
            }
        }
    }
}
