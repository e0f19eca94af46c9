/*
 * Tints ProgressBarEx bars on Android with the element's hex ProgressColor and stretches them
 * vertically. ChangeElement runs when an element is attached and again whenever ProgressColor
 * changes.
 */
using System.ComponentModel;

using Android.Content;
using Android.Graphics;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Internals;

[assembly: ExportRenderer(typeof(DralaVio.Common.ProgressBarEx), typeof(DralaVio.Droid.ProgressBarExRenderer))]

namespace DralaVio.Droid
{
    public class ProgressBarExRenderer : ProgressBarRenderer
    {
        /// <summary>
        /// Cached element, refreshed from Element before each ProgressColor update.
        /// </summary>
        DralaVio.Common.ProgressBarEx objElement;
        public ProgressBarExRenderer()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                objElement = e.NewElement as DralaVio.Common.ProgressBarEx;

                ChangeElement();
            }


        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only ProgressColor changes re-tint the bar.
            if (e.PropertyName == DralaVio.Common.ProgressBarEx.ProgressColorProperty.PropertyName)
            {
                objElement = Element as DralaVio.Common.ProgressBarEx;

                ChangeElement();
            }
        }

        protected  void ChangeElement()
        {
            // SrcIn keeps the drawable's shape and alpha but replaces its color with
            // ProgressColor.
            Control.ProgressDrawable.SetColorFilter(Xamarin.Forms.Color.FromHex(objElement.ProgressColor).ToAndroid(), PorterDuff.Mode.SrcIn);
            // Scales the native bar ten times taller around its center, without changing its
            // layout height.
            Control.ScaleY = 10f;
        }
    }
}
