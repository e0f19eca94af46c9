/*
 * Adds a border color to the single-line text entry, kept as a hex string that defaults to
 * "#9c27b0".
 */
using Xamarin.Forms;

namespace DralaVio.Common
{

    public class EntryEx : Entry
    {
        public EntryEx()
        {
        }

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(string), typeof(EditorEx), "#9c27b0");
        public string BorderColor
        {
            get { return (string)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

    }
}
