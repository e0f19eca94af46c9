/*
 * Extends the date picker with a font size and a border color, both held as strings behind
 * bindable properties.
 */
using Xamarin.Forms;

namespace DralaVio.Common
{

    public class DatePickerEx : DatePicker
    {
        public DatePickerEx()
        {
        }
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(string), typeof(DatePickerEx), Device.GetNamedSize(NamedSize.Small, typeof(Editor)).ToString());
        public float FontSize
        {
            get { return (float)System.Convert.ToDouble(GetValue(FontSizeProperty)); }
            set { SetValue(FontSizeProperty, value); }
        }

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(string), typeof(DatePickerEx), "#9c27b0");
        public string BorderColor
        {
            get { return (string)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

    }
}
