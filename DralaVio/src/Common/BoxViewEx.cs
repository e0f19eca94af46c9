/*
 * Extends the Xamarin.Forms BoxView with three string bindable properties, Name, Filter and
 * Description. Each defaults to an empty string and has no change callback, so each one only
 * stores a value that XAML or code can set, bind and read back. None of them changes how the box
 * is drawn.
 */
using Xamarin.Forms;

namespace DralaVio.Common
{
    public class BoxViewEx : BoxView
    {
        public BoxViewEx()
            : base()
        {

        }

        /// <summary>
        /// Each property has the same two parts: a static BindableProperty field holds the
        /// registration, and the CLR property only wraps GetValue and SetValue.
        /// </summary>
        public static readonly BindableProperty NameProperty
            = BindableProperty.Create(nameof(Name), typeof(string), typeof(BoxViewEx), propertyChanged: null, defaultValue: "");

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public static readonly BindableProperty FilterProperty
            = BindableProperty.Create(nameof(Filter), typeof(string), typeof(BoxViewEx), propertyChanged: null, defaultValue: "");

        public string Filter
        {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        public static readonly BindableProperty DescriptionProperty
            = BindableProperty.Create(nameof(Description), typeof(string), typeof(BoxViewEx), propertyChanged: null, defaultValue: "");

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }
    }
}
