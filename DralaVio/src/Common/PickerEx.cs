/*
 * Adds a font size and a border color to the Xamarin.Forms picker as bindable string values, read
 * back through typed wrapper properties.
 */
using System;
using Xamarin.Forms;

namespace DralaVio.Common
{
    public class PickerEx : Picker
    {
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(string), typeof(PickerEx), Device.GetNamedSize(NamedSize.Small, typeof(Editor)).ToString(), BindingMode.OneWay);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(string), typeof(PickerEx), "#9c27b0", BindingMode.OneWay);

        public PickerEx()
        {
        }
        public float FontSize
        {
            get
            {
                return (float)Convert.ToDouble(this.GetValue(FontSizeProperty));
            }
            set
            {
                this.SetValue(FontSizeProperty, value);
            }
        }
        public string BorderColor
        {
            get
            {
                return (string)this.GetValue(BorderColorProperty);
            }
            set
            {
                this.SetValue(BorderColorProperty, value);
            }
        }
    }
}
