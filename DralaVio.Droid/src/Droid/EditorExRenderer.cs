/*
 * Draws a rectangular outline around EditorEx controls on Android and copies the element's
 * Placeholder into the native hint. The outline uses the element's hex BorderColor while enabled
 * and a fixed color while disabled. ChangeElement rebuilds the border and hint for the initial
 * element and again whenever Placeholder, BorderColor or IsEnabled changes.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

using DralaVio.Common;

[assembly:ExportRenderer(typeof(DralaVio.Common.EditorEx), typeof(DralaVio.Droid.EditorExRenderer))]

namespace DralaVio.Droid
{
    public class EditorExRenderer : EditorRenderer
    {
        /// <summary>
        /// Outline color used while the native control is disabled.
        /// </summary>
        Xamarin.Forms.Color objColorDisabled = Xamarin.Forms.Color.FromHex("#ABA6A4");

        /// <summary>
        /// Cached element, refreshed from Element before each property-driven update.
        /// </summary>
        DralaVio.Common.EditorEx objElement;

        public EditorExRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                objElement = e.NewElement as DralaVio.Common.EditorEx;

                ChangeElement();
            }


        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only these three properties trigger a restyle. Other changes keep the existing
            // border.
            if (e.PropertyName == DralaVio.Common.EditorEx.PlaceholderProperty.PropertyName || e.PropertyName == DralaVio.Common.EditorEx.BorderColorProperty.PropertyName || e.PropertyName == DralaVio.Common.EditorEx.IsEnabledProperty.PropertyName)
            {
                objElement = Element as DralaVio.Common.EditorEx;

                ChangeElement();
            }
        }

        protected void ChangeElement()
        {
            ShapeDrawable border = new ShapeDrawable(new RectShape());

            // Checks the native control's enabled state, not the element's property.
            if (Control.Enabled)
            {
                // BorderColor is a hex string parsed by Color.FromHex.
                border.Paint.Color = Xamarin.Forms.Color.FromHex(objElement.BorderColor).ToAndroid();
            }
            else
            {
                border.Paint.Color = objColorDisabled.ToAndroid();
            }

            border.Paint.SetStyle(Paint.Style.Stroke);

            // Hint is the native placeholder text, shown while the editor is empty.
            Control.Hint = objElement.Placeholder;

            Control.SetBackground(border);
        }
    }
}
