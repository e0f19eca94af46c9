/*
 * Draws a rectangular outline around EntryEx controls on Android and thickens it while the field
 * has focus. The outline color is the element's hex BorderColor when enabled and a fixed color
 * when disabled. ChangeElement builds a fresh border on first attach and again whenever
 * BorderColor, IsEnabled or IsFocused changes, so focus moving in or out redraws the stroke.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

using DralaVio.Common;
using Xamarin.Forms.Internals;

[assembly: ExportRenderer(typeof(DralaVio.Common.EntryEx), typeof(DralaVio.Droid.EntryExRenderer))]

namespace DralaVio.Droid
{
    public class EntryExRenderer : EntryRenderer
    {
        /// <summary>
        /// Cached element, refreshed from Element before each property-driven update.
        /// </summary>
        DralaVio.Common.EntryEx objElement;
        /// <summary>
        /// Outline color used while the native control is disabled.
        /// </summary>
        Xamarin.Forms.Color objColorDisabled = Xamarin.Forms.Color.FromHex("#ABA6A4");

        public EntryExRenderer()
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                objElement = e.NewElement as DralaVio.Common.EntryEx;

                ChangeElement();
            }
        }


        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // IsFocused is included so the stroke width follows focus changes.
            if (e.PropertyName == DralaVio.Common.EntryEx.BorderColorProperty.PropertyName || e.PropertyName == DralaVio.Common.EntryEx.IsEnabledProperty.PropertyName || e.PropertyName == DralaVio.Common.EntryEx.IsFocusedProperty.PropertyName)
            {
                objElement = Element as DralaVio.Common.EntryEx;

                ChangeElement();
            }
        }

        protected  void ChangeElement()
        {
            ShapeDrawable border = new ShapeDrawable(new RectShape());

            if (Control.Enabled == true)
            {
                // BorderColor is a hex string parsed by Color.FromHex.
                border.Paint.Color = Xamarin.Forms.Color.FromHex(objElement.BorderColor).ToAndroid();
            }
            else
            {
                border.Paint.Color = objColorDisabled.ToAndroid();
            }

            // Focus is read from the native view. A focused field gets a 5-pixel stroke, and an
            // unfocused one gets 1 pixel.
            if (Control.IsFocused == true)
            {
                border.Paint.StrokeWidth = 5;
            }
            else
            {
                border.Paint.StrokeWidth = 1;
            }

            // The stroke style draws only the outline, so the field's inside stays transparent.
            border.Paint.SetStyle(Paint.Style.Stroke);

            Control.SetBackground(border);

        }
    }
}
