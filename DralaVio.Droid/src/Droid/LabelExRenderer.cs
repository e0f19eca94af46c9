/*
 * Colors LabelEx text on Android: the element's TextColor while the native control is enabled, and
 * a fixed color while it is disabled. ChangeElement applies this when an element is attached and
 * again whenever IsEnabled changes.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using DralaVio.Common;

[assembly: ExportRenderer(typeof(DralaVio.Common.LabelEx), typeof(DralaVio.Droid.LabelExRenderer))]

namespace DralaVio.Droid
{
    public class LabelExRenderer : LabelRenderer
    {
        /// <summary>
        /// Cached element, refreshed from Element before each IsEnabled-driven update.
        /// </summary>
        DralaVio.Common.LabelEx objElement;
        /// <summary>
        /// Text color used while disabled.
        /// </summary>
        Xamarin.Forms.Color objColorDisabled = Xamarin.Forms.Color.FromHex("#ABA6A4");
        public LabelExRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                objElement = e.NewElement as DralaVio.Common.LabelEx;

                ChangeElement();
            }


        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only IsEnabled triggers a recolor here. The text color is not reapplied from this
            // handler when TextColor itself changes.
            if (e.PropertyName == DralaVio.Common.LabelEx.IsEnabledProperty.PropertyName)
            {
                objElement = Element as DralaVio.Common.LabelEx;

                ChangeElement();
            }
        }

        protected  void ChangeElement()
        {
            Android.Graphics.Color objcolor;

            objcolor = new Android.Graphics.Color();

            // Reads the native control's enabled state, not the element's property.
            if (Control.Enabled == true)
            {
                objcolor = objElement.TextColor.ToAndroid();
            }
            else
            {
                objcolor = objColorDisabled.ToAndroid();
            }

            Control.SetTextColor(objcolor);
        }
    }
}
