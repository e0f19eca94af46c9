/*
 * Defines event arguments that carry an image source with its file name, and an Image subclass
 * that stores descriptive metadata about the picture it shows. The arguments object rejects a null
 * source and exposes both values read-only after construction. The image control keeps its name,
 * filter, attachment and reference ids, two descriptions, file name and folder name as string
 * bindable properties, and reads the ids as integers.
 */
using Xamarin.Forms;
using System;
using System.IO;

namespace DralaVio.Common
{
    public class ImageSourceEventArgs : EventArgs
    {
        /// <summary>
        /// Only the source is required; a null filename is accepted and stored as given.
        /// </summary>
        public ImageSourceEventArgs(ImageSource objImageSource, string strFilename)
        {
            if (objImageSource == null)
            {
                throw new ArgumentNullException("imageSource");
            }

            ImageSource = objImageSource;
            Filename = strFilename;
        }

        /// <summary>
        /// The private setters mean the pair cannot change once the arguments object is
        /// constructed.
        /// </summary>
        public ImageSource ImageSource { get; private set; }
        public string Filename { get; private set; }
    }

    public class ImageEx : Image
    {
        public ImageEx()
        {

        }

        public static readonly BindableProperty NameProperty =
            BindableProperty.Create("Name", typeof(string), typeof(ImageEx), "");
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public static readonly BindableProperty FilterProperty =
            BindableProperty.Create("Filter", typeof(string), typeof(ImageEx), "");
        public string Filter
        {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        public static readonly BindableProperty AttachmentIdProperty =
            BindableProperty.Create("AttachmentId", typeof(string), typeof(ImageEx), "0");
        public int AttachmentId
        {
            get { return (int)System.Convert.ToDouble(GetValue(AttachmentIdProperty)); }
            set { SetValue(AttachmentIdProperty, value); }
        }

        public static readonly BindableProperty ReferenceIdProperty =
            BindableProperty.Create("ReferenceId", typeof(string), typeof(ImageEx), "0");
        public int ReferenceId
        {
            get { return (int)System.Convert.ToDouble(GetValue(ReferenceIdProperty)); }
            set { SetValue(ReferenceIdProperty, value); }
        }

        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create("Description", typeof(string), typeof(ImageEx), "");
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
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
        /// <summary>
        /// FileName and ImageFolderName are stored separately, and this class does not combine them
        /// into a path.
        /// </summary>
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

    }
}
