/*
 * Draws a rectangular outline around PickerEx controls on Android and sets the native text size
 * from the element's FontSize. The outline is colored from the element's hex BorderColor, or a
 * fixed color while disabled. ChangeElement builds a new border for the initial element and again
 * after changes to FontSize, BorderColor or IsEnabled.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

[assembly: ExportRenderer(typeof(DralaVio.Common.PickerEx), typeof(DralaVio.Droid.PickerExRenderer))]

namespace DralaVio.Droid
{
    public class PickerExRenderer : PickerRenderer
    {
        /// <summary>
        /// Cached element, re-read from Element before each property-driven update.
        /// </summary>
        DralaVio.Common.PickerEx objElement;

        public PickerExRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                objElement = e.NewElement as DralaVio.Common.PickerEx;

                ChangeElement();
            }


        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only these three properties restyle the picker. Other changes keep the current
            // border and size.
            if (e.PropertyName == DralaVio.Common.PickerEx.FontSizeProperty.PropertyName || e.PropertyName == DralaVio.Common.PickerEx.BorderColorProperty.PropertyName || e.PropertyName == DralaVio.Common.PickerEx.IsEnabledProperty.PropertyName)
            {
                objElement = Element as DralaVio.Common.PickerEx;

                ChangeElement();
            }
        }


        protected void ChangeElement()
        {
            ShapeDrawable border = new ShapeDrawable(new RectShape());

            // Uses the native control's enabled state, not the element's property.
            if (Control.Enabled)
            {
                // BorderColor is a hex string parsed by Color.FromHex, for example "#00FF00".
                border.Paint.Color = Xamarin.Forms.Color.FromHex(objElement.BorderColor).ToAndroid();
            }
            else
            {
                border.Paint.Color = Xamarin.Forms.Color.FromHex("#ABA6A4").ToAndroid();
            }

            border.Paint.SetStyle(Paint.Style.Stroke);

            // TextSize is in scaled pixels, so a FontSize of 16 becomes 16sp.
            Control.TextSize = objElement.FontSize;

            Control.SetBackground(border);

        }

    }
}
