/*
 * Extends the Xamarin.Forms label with five extra bindable values: three free strings and a row
 * and a column index. Each is registered one way with an empty or "0" string default. The wrapper
 * properties read and write them only through GetValue and SetValue, so bindings and direct
 * assignment share one store.
 */
using System;
using Xamarin.Forms;

namespace DralaVio.Common
{
    public class LabelEx : Label
    {
        /// <summary>
        /// Name, Value and Description only hold text; nothing in this class displays them, and an
        /// unset one reads as an empty string.
        /// </summary>
        public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string), typeof(LabelEx), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(LabelEx), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(LabelEx), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty RowProperty = BindableProperty.Create(nameof(Row), typeof(string), typeof(ImageEx), "0", BindingMode.OneWay);
        public static readonly BindableProperty ColProperty = BindableProperty.Create(nameof(Col), typeof(string), typeof(ImageEx), "0", BindingMode.OneWay);

        public LabelEx()
        {
        }
        public string Name
        {
            get
            {
                return (string)this.GetValue(NameProperty);
            }
            set
            {
                this.SetValue(NameProperty, value);
            }
        }
        public string Value
        {
            get
            {
                return (string)this.GetValue(ValueProperty);
            }
            set
            {
                this.SetValue(ValueProperty, value);
            }
        }
        public string Description
        {
            get
            {
                return (string)this.GetValue(DescriptionProperty);
            }
            set
            {
                this.SetValue(DescriptionProperty, value);
            }
        }
        public int Row
        {
            get
            {
                // The stored string is parsed as a double in the current culture and then cast to
                // int, which truncates: the default "0" gives 0 and "2.9" would give 2. Text that
                // is not a number makes Convert throw FormatException.
                return (int)Convert.ToDouble(this.GetValue(RowProperty));
            }
            set
            {
                this.SetValue(RowProperty, value);
            }
        }
        public int Col
        {
            get
            {
                // Reads the same way as Row, so the default "0" gives column 0.
                return (int)Convert.ToDouble(this.GetValue(ColProperty));
            }
            set
            {
                this.SetValue(ColProperty, value);
            }
        }
    }
}
