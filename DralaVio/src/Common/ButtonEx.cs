/*
 * Extends the Xamarin.Forms button with string-backed bindable properties and lets it act as a
 * simple picker. Items holds a '|'-separated list, ItemCount switches the picker on, and setting
 * SelectedIndex copies the chosen entry into Text. FindSelectedIndex goes the other way and maps
 * the current Text back to a position. Numeric properties are registered with string defaults and
 * converted to int when read.
 */
using Xamarin.Forms;

namespace DralaVio.Common
{

    public class ButtonEx : Button
    {
        public ButtonEx()
        {

        }

        public static readonly BindableProperty NameProperty =
            BindableProperty.Create("Name", typeof(string), typeof(ButtonEx), "");
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public static readonly BindableProperty UnderlineProperty =
            BindableProperty.Create("Underline", typeof(string), typeof(ButtonEx), "false");
        public string Underline
        {
            get { return (string)GetValue(UnderlineProperty); }
            set { SetValue(UnderlineProperty, value); }
        }

        public static readonly BindableProperty CapitalsProperty =
            BindableProperty.Create("Capitals", typeof(string), typeof(ButtonEx), "true");
        public string Capitals
        {
            get { return (string)GetValue(CapitalsProperty); }
            set { SetValue(CapitalsProperty, value); }
        }

        public static readonly BindableProperty TextAlignProperty =
            BindableProperty.Create("TextAlign", typeof(string), typeof(ButtonEx), "center");
        public string TextAlign
        {
            get { return (string)GetValue(TextAlignProperty); }
            set { SetValue(TextAlignProperty, value); }
        }

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(string), typeof(ButtonEx), "-1");
        /// <summary>
        /// The default "-1" is stored as a string, and Convert.ToInt32 parses it, so an unset
        /// Padding reads as -1.
        /// </summary>
        public int Padding
        {
            get { return System.Convert.ToInt32(GetValue(PaddingProperty)); }
            set { SetValue(PaddingProperty, value); }
        }

        public static readonly BindableProperty ItemCountProperty =
            BindableProperty.Create("ItemCount", typeof(string), typeof(ButtonEx), "0");
        /// <summary>
        /// Only checked for being above zero. It turns on the picker behaviour in SelectedIndex and
        /// FindSelectedIndex and is never compared with how many entries Items actually holds.
        /// </summary>
        public int ItemCount
        {
            get { return System.Convert.ToInt32(GetValue(ItemCountProperty)); }
            set { SetValue(ItemCountProperty, value); }
        }

        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create("Items", typeof(string), typeof(ButtonEx), string.Empty);
        /// <summary>
        /// Entries are split on '|', so an entry cannot contain that character. The empty default
        /// splits into a single empty entry.
        /// </summary>
        public string Items
        {
            get { return (string)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create("SelectedIndex", typeof(string), typeof(ButtonEx), "0");
        public int SelectedIndex
        {
            get { return System.Convert.ToInt32(GetValue(SelectedIndexProperty)); }
            // When ItemCount is above zero the index must fall inside Items' split list. For
            // example, with Items "Red|Green|Blue", a value of 1 sets Text to "Green", while 3
            // throws IndexOutOfRangeException before the index is stored. When ItemCount is zero
            // only the index is stored and Text is untouched.
            set
            {
                int iSelectedIndex = value;
                if (System.Convert.ToInt32(GetValue(ItemCountProperty)) > 0)
                {
                    string strItems = (string)GetValue(ItemsProperty);
                    string[] arrItems = strItems.Split('|');
                    string strItem = arrItems[iSelectedIndex];
                    this.Text = strItem;
                }
                SetValue(SelectedIndexProperty, iSelectedIndex);
            }
        }

        public int FindSelectedIndex
        {
            get
            {
                int iFindSelectedIndex = 0;
                if (ItemCount > 0)
                {
                    int iCounter = 0;

                    string strItem = this.Text;
                    string[] arrItems = Items.Split('|');
                    // The loop does not stop at a match, so with duplicates the last one wins:
                    // Text "A" against "A|B|A" gives 2. No match, or ItemCount at zero, also
                    // yields 0, the same as a match on the first entry.
                    foreach (string z in arrItems)
                    {
                        if (strItem == z)
                        {
                            iFindSelectedIndex = iCounter;
                        }
                        iCounter++;
                    }
                }
                return iFindSelectedIndex;
            }
        }

        public static readonly BindableProperty FindSelectedIndexProperty =
                  BindableProperty.Create("FindSelectedIndex", typeof(string), typeof(ButtonEx), "0");

    }
}
