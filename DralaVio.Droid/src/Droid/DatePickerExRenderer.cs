/*
 * Draws a rectangular outline around DatePickerEx controls on Android and sets the native text
 * size from the element's FontSize. The outline is colored from the element's hex BorderColor, or
 * a fixed color while disabled. The initial element and later changes to FontSize, BorderColor or
 * IsEnabled all go through ChangeElement, which builds a new border drawable on every call.
 */
using System.ComponentModel;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(DralaVio.Common.DatePickerEx), typeof(DralaVio.Droid.DatePickerExRenderer))]

namespace DralaVio.Droid
{
    public class DatePickerExRenderer : DatePickerRenderer
    {
        /// <summary>
        /// Cached element, re-read from Element before each property-driven ChangeElement call.
        /// </summary>
        DralaVio.Common.DatePickerEx objElement;
        public DatePickerExRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                objElement = e.NewElement as DralaVio.Common.DatePickerEx;
                ChangeElement();
            }

        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Changes to any other property leave the current border and text size as they are.
            if (e.PropertyName == DralaVio.Common.DatePickerEx.FontSizeProperty.PropertyName || e.PropertyName == DralaVio.Common.DatePickerEx.BorderColorProperty.PropertyName || e.PropertyName == DralaVio.Common.DatePickerEx.IsEnabledProperty.PropertyName)
            {
                objElement = Element as DralaVio.Common.DatePickerEx;

                ChangeElement();
            }
        }

        protected void ChangeElement()
        {
            ShapeDrawable border = new ShapeDrawable(new RectShape());

            // Uses the native control's enabled state, not the element's property.
            if (Control.Enabled)
            {
                // BorderColor is a hex string parsed by Color.FromHex, for example "#FF0000".
                border.Paint.Color = Xamarin.Forms.Color.FromHex(objElement.BorderColor).ToAndroid();
            }
            else
            {
                border.Paint.Color = Xamarin.Forms.Color.FromHex("#ABA6A4").ToAndroid();
            }

            // The stroke style paints only the rectangle's outline and leaves its inside
            // transparent.
            border.Paint.SetStyle(Paint.Style.Stroke);

            // TextSize on the native view is taken in scaled pixels, so a FontSize of 14 becomes
            // 14sp.
            Control.TextSize = objElement.FontSize;

            Control.SetBackground(border);

        }

    }
}
