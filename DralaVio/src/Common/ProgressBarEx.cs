/*
 * Extends the progress bar with a progress color and a track color, held as one-way bindable hex
 * strings; this class only stores them and does not draw with them.
 */
using Xamarin.Forms;

namespace DralaVio.Common
{
    public class ProgressBarEx : ProgressBar
    {
        /// <summary>
        /// The values are plain strings, so no color parsing or validation happens when they are
        /// set. A bar that never sets them returns the two defaults given here.
        /// </summary>
        public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(nameof(ProgressColor), typeof(string), typeof(ProgressBarEx), "#9c27b0", BindingMode.OneWay);
        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(nameof(TrackColor), typeof(string), typeof(ProgressBarEx), "#E0B0FF", BindingMode.OneWay);

        public ProgressBarEx()
        {
        }

        public string ProgressColor
        {
            get
            {
                return (string)this.GetValue(ProgressColorProperty);
            }
            set
            {
                this.SetValue(ProgressColorProperty, value);
            }
        }

        public string TrackColor
        {
            get
            {
                return (string)this.GetValue(TrackColorProperty);
            }
            set
            {
                this.SetValue(TrackColorProperty, value);
            }
        }
    }
}
