using Xamarin.Forms;

namespace DralaVio.Common
{

    public class FrameEx : Frame
    {
        public FrameEx()
        {

        }

        public static readonly BindableProperty AttachmentIdProperty =
           BindableProperty.Create("AttachmentId", typeof(string), typeof(ImageEx), "0");
        /// <summary>
        /// Parsing as a double first means a stored "2.9" reads as 2, because the cast truncates
        /// toward zero. A null value reads as 0, and non-numeric text throws FormatException.
        /// </summary>
        public int AttachmentId
        {
            get { return (int)System.Convert.ToDouble(GetValue(AttachmentIdProperty)); }
            set { SetValue(AttachmentIdProperty, value); }
        }

        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create("Description", typeof(string), typeof(ImageEx), "");
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public static readonly BindableProperty NameProperty =
            BindableProperty.Create("Name", typeof(string), typeof(ImageEx), "");
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public static readonly BindableProperty Description2Property =
            BindableProperty.Create("Description2", typeof(string), typeof(ImageEx), "");
        public string Description2
        {
            get { return (string)GetValue(Description2Property); }
            set { SetValue(Description2Property, value); }
        }

        public static readonly BindableProperty FileNameProperty =
            BindableProperty.Create("FileName", typeof(string), typeof(ImageEx), "");
        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        public static readonly BindableProperty ImageFolderNameProperty =
            BindableProperty.Create("ImageFolderName", typeof(string), typeof(ImageEx), "");
        public string ImageFolderName
        {
            get { return (string)GetValue(ImageFolderNameProperty); }
            set { SetValue(ImageFolderNameProperty, value); }
        }

        public static readonly BindableProperty ItemCountRateProperty =
            BindableProperty.Create("ItemCountRate", typeof(string), typeof(ImageEx), "0");
        /// <summary>
        /// ItemCountRate and ItemCountWork are two independent counters. Both default to "0" and
        /// are read the same way as AttachmentId.
        /// </summary>
        public int ItemCountRate
        {
            get { return (int)System.Convert.ToDouble(GetValue(ItemCountRateProperty)); }
            set { SetValue(ItemCountRateProperty, value); }
        }

        public static readonly BindableProperty ItemCountWorkProperty =
            BindableProperty.Create("ItemCountWork", typeof(string), typeof(ImageEx), "0");
        public int ItemCountWork
        {
            get { return (int)System.Convert.ToDouble(GetValue(ItemCountWorkProperty)); }
            set { SetValue(ItemCountWorkProperty, value); }
        }

        public static readonly BindableProperty RowProperty =
            BindableProperty.Create("Row", typeof(string), typeof(ImageEx), "0");
        /// <summary>
        /// Row and Col hold a grid position as plain values. This class does not tie them to the
        /// Grid.Row or Grid.Column attached properties.
        /// </summary>
        public int Row
        {
            get { return (int)System.Convert.ToDouble(GetValue(RowProperty)); }
            set { SetValue(RowProperty, value); }
        }

        public static readonly BindableProperty ColProperty =
            BindableProperty.Create("Col", typeof(string), typeof(ImageEx), "0");
        public int Col
        {
            get { return (int)System.Convert.ToDouble(GetValue(ColProperty)); }
            set { SetValue(ColProperty, value); }
        }

    }
}
