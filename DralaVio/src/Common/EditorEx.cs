/*
 * Extends the multi-line editor with placeholder text and a border color, each stored as a string
 * bindable property.
 */
using Xamarin.Forms;

namespace DralaVio.Common
{

    public class EditorEx : Editor
    {
        public EditorEx()
        {
        }

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create("Placeholder", typeof(string), typeof(EditorEx), string.Empty);
        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(string), typeof(EditorEx), "#9c27b0");
        /// <summary>
        /// The color stays a hex string rather than a Color, so anything reading it has to parse
        /// "#9c27b0" itself.
        /// </summary>
        public string BorderColor
        {
            get { return (string)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

    }
}
