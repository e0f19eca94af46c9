/*
 * Defines a list-view row and the object it binds to. PropertySummaryCell builds a two-row grid
 * whose labels, photo frame and background bind by string path to properties of
 * PropertySummaryCellData, so renaming a data property quietly breaks the matching binding. The
 * data class raises change notices for the values it edits and for the underscore-prefixed display
 * properties it derives: comment visibility from Comments, thumbnail and photo visibility from
 * PhotoFileName, weight, shading and photo visibility from BoldText, and font size from LargeText.
 * BoldText and PhotoFileName both write _PhotoVisible, so whichever is set last decides whether
 * the photo shows.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SignaturePad.Forms;
using SkiaSharp.Views.Forms;
using System;
using Xamarin.Forms;

using DralaVio.Common;
using DralaVio.Core;
using System.Runtime.CompilerServices;
using Decimal = System.Decimal;

namespace DralaVio.ViewModels
{
    public class PropertySummaryCell : ViewCell
    {
        public PropertySummaryCell()
        {
            // The thumbnail size sets both the width of the last grid column and the photo's
            // requested width, so the image always fits its column.
            int intImageSize = Core.Modules.General.GetThumbnailSize;

            double dblFontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            // Eight columns: the star column (index 2, Description) takes whatever width the seven
            // fixed columns leave. Both rows size to their content.
            Grid objGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowSpacing = 0,
                ColumnSpacing = 2,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(30, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(100, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(60, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(100, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(50, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(110, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(intImageSize, GridUnitType.Absolute) }
                }
            };

            // Row 0 holds the main values and the photo. The row counter is raised once, so the
            // comment line goes in row 1.
            int intRow = 0;

            {
                Label objLabel = new Label();
                objLabel.TextColor = UserInterface.objColorFail;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.WidthRequest = 30;
                objLabel.SetBinding(Label.TextProperty, "ItemNumber");
                // Font weight and size bind per row, so BoldText and LargeText can restyle a row
                // after it is shown.
                objLabel.SetBinding(Label.FontAttributesProperty, "_FontAttributes");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                objGrid.Children.Add(objLabel, 0, intRow);
            }

            {
                Label objLabel = new Label();
                // This column is always bold and binds only the size, so BoldText does not change
                // it.
                objLabel.FontAttributes = FontAttributes.Bold;
                objLabel.TextColor = UserInterface.objColorLabelEnabled;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.WidthRequest = 100;
                objLabel.SetBinding(Label.TextProperty, "AssignTo");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                objGrid.Children.Add(objLabel, 1, intRow);
            }

            {
                Label objLabel = new Label();
                objLabel.TextColor = UserInterface.objColorLabelEnabled;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.WidthRequest = 460;
                objLabel.SetBinding(Label.TextProperty, "Description");
                objLabel.SetBinding(Label.FontAttributesProperty, "_FontAttributes");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                objGrid.Children.Add(objLabel, 2, intRow);
            }

            {
                var objLabel = new Label();
                objLabel.TextColor = UserInterface.objColorLabelEnabled;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.WidthRequest = 60;
                objLabel.SetBinding(Label.TextProperty, "UOM");
                objLabel.SetBinding(Label.FontAttributesProperty, "_FontAttributes");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                objGrid.Children.Add(objLabel, 3, intRow);
            }

            {
                var objLabel = new Label();
                objLabel.TextColor = UserInterface.objColorLabelEnabled;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.WidthRequest = 100;
                objLabel.SetBinding(Label.TextProperty, "UnitCost");
                objLabel.SetBinding(Label.FontAttributesProperty, "_FontAttributes");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                objGrid.Children.Add(objLabel, 4, intRow);
            }

            {
                Label objLabel = new Label();
                objLabel.TextColor = UserInterface.objColorLabelEnabled;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.WidthRequest = 50;
                objLabel.SetBinding(Label.TextProperty, "Quantity");
                objLabel.SetBinding(Label.FontAttributesProperty, "_FontAttributes");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                objGrid.Children.Add(objLabel, 5, intRow);
            }

            {
                var objLabel = new Label();
                objLabel.TextColor = UserInterface.objColorLabelEnabled;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.WidthRequest = 110;
                objLabel.SetBinding(Label.TextProperty, "TotalCost");
                objLabel.SetBinding(Label.FontAttributesProperty, "_FontAttributes");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                objGrid.Children.Add(objLabel, 6, intRow);
            }

            {
                var objImageEx = new ImageEx();
                objImageEx.Aspect = Aspect.AspectFit;
                objImageEx.BackgroundColor = UserInterface.objColorImageBackground;
                objImageEx.VerticalOptions = LayoutOptions.StartAndExpand;
                objImageEx.HorizontalOptions = LayoutOptions.StartAndExpand;
                // The image is 10 units narrower than its column to leave room for the frame. Its
                // height follows the aspect ratio; for example, a thumbnail size of 110 and a
                // ratio of 0.75 give a width of 100 and a height of 75.
                objImageEx.WidthRequest = intImageSize - 10;
                objImageEx.HeightRequest = (objImageEx.WidthRequest * UserInterface.GetImageAspectRatioV());
                objImageEx.SetBinding(ImageEx.FileNameProperty, "_PhotoFileName");
                objImageEx.SetBinding(Image.SourceProperty, "_PhotoSource");
                // The frame wrapping the image is what goes into the grid, and it carries the
                // visibility binding, so hiding it removes the border as well.
                var objFrameEx = UserInterface.CreatePictureFrame(ref objImageEx, 5);
                objFrameEx.VerticalOptions = LayoutOptions.Start;
                objFrameEx.HorizontalOptions = LayoutOptions.Start;
                objFrameEx.SetBinding(Frame.IsVisibleProperty, "_PhotoVisible");
                // The column range 7 to 8 is end-exclusive, so the frame fills only the last
                // column. Rows 0 to 2 let it span both rows beside the comment line.
                objGrid.Children.Add(objFrameEx, 7, 8, intRow, intRow + 2);
            }

            intRow++;

            {
                Label objLabel = new Label();
                objLabel.TextColor = UserInterface.objColorFail;
                objLabel.HorizontalOptions = LayoutOptions.Start;
                objLabel.HorizontalTextAlignment = TextAlignment.Start;
                objLabel.SetBinding(Label.TextProperty, "Comments");
                objLabel.SetBinding(Label.FontAttributesProperty, "_FontAttributes");
                objLabel.SetBinding(Label.IsVisibleProperty, "_CommentsVisible");
                objLabel.SetBinding(Label.FontSizeProperty, "_FontSize");
                // The comment spans columns 2 through 6 (end 7 is exclusive) under the
                // description. It stays hidden when _CommentsVisible is false.
                objGrid.Children.Add(objLabel, 2, 7, intRow, intRow + 1);
            }

            var objStackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(2, 2, 2, 2),
                Spacing = 0,
                Children = { objGrid }
            };
            // The background is bound on the outer stack, so header rows set by BoldText are
            // shaded across the full row width.
            objStackLayout.SetBinding(VisualElement.BackgroundColorProperty, "_BackgroundColor");

            View = objStackLayout;
        }
    }

    public class PropertySummaryCellData : ObservableObject
    {
        /// <summary>
        /// Quality value passed to ResizeImageSource with the thumbnail size when a photo file name
        /// is set.
        /// </summary>
        private const int intQualityThumbnail = 100;
        /// <summary>
        /// The backing fields start as empty strings rather than null, so bound labels show nothing
        /// and the null-or-empty checks treat an unset value as absent.
        /// </summary>
        private string strAssignTo = "";
        private string strQuantity = "";
        private string strTotalCost = "";
        private string strPhotoFileName = "";
        private string strComments = "";

        /// <summary>
        /// False at construction, and the display properties it drives keep their defaults until
        /// BoldText is first set.
        /// </summary>
        private bool bBoldText = false;
        /// <summary>
        /// Starts true; the constructor sets _FontSize to match, and the LargeText setter updates
        /// it afterwards.
        /// </summary>
        private bool bLargeText = true;

        /// <summary>
        /// ItemNumber, Description, UOM and UnitCost are plain auto-properties that raise no change
        /// notice, so set them before the item is bound. Later changes will not reach the row.
        /// </summary>
        public string ItemNumber { get; set; }
        public int WorkId { get; set; }
        public string ComponentId { get; set; }

        public string AssignTo
        {
            get { return (strAssignTo); }
            set
            {
                strAssignTo = value;
                OnPropertyChanged("AssignTo");
            }
        }

        public string Classification1 { get; set; }
        public string Classification2 { get; set; }
        public string Classification3 { get; set; }
        public string Description { get; set; }
        public string UOM { get; set; }
        public string UnitCost { get; set; }

        public string Quantity
        {
            get { return (strQuantity); }
            set
            {
                strQuantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        public string TotalCost
        {
            get { return (strTotalCost); }
            set
            {
                strTotalCost = value;
                OnPropertyChanged("TotalCost");
            }
        }

        public string Comments
        {
            get { return strComments; }
            set
            {
                strComments = value;
                // A null or empty comment hides the second-row label, which keeps rows without a
                // comment free of a blank line.
                if(string.IsNullOrEmpty(strComments))
                {
                    _CommentsVisible = false;
                }
                else
                {
                    _CommentsVisible = true;
                }

                OnPropertyChanged("Comments");
                // Both notices are needed: the first updates the text, the second updates the
                // label's IsVisible binding.
                OnPropertyChanged("_CommentsVisible");
            }
        }

        public string PhotoFileName
        {
            get { return (strPhotoFileName); }
            set
            {
                // The thumbnail size is read at each assignment, so a photo set later uses the
                // current size.
                var intImageSize = Core.Modules.General.GetThumbnailSize;

                strPhotoFileName = value;

                // Null or empty clears the image and hides the frame, so a reused row does not
                // keep a previous photo.
                if(string.IsNullOrEmpty(strPhotoFileName) == true)
                {
                    _PhotoSource = null;
                    _PhotoVisible = false;
                }
                else
                {
                    // The image is resized to the column's thumbnail size instead of loading the
                    // full file into the row.
                    _PhotoSource = UserInterface.ResizeImageSource(strPhotoFileName, intQualityThumbnail, intImageSize);
                    _PhotoVisible = true;
                }

                // Only the derived properties are announced, because the cell binds to them and
                // not to PhotoFileName.
                OnPropertyChanged("_PhotoSource");
                OnPropertyChanged("_PhotoVisible");
            }
        }

        public bool BoldText
        {
            get { return bBoldText; }
            set
            {
                bBoldText = value;
                // A bold row is drawn as a header: it uses the header shading and hides the photo
                // even when a file name is set.
                if(bBoldText == true)
                {
                    _FontAttributes = FontAttributes.Bold;
                    _BackgroundColor = UserInterface.objColorBgHeader;
                    _PhotoVisible = false;
                }
                else
                {
                    _FontAttributes = FontAttributes.None;
                    _BackgroundColor = Color.Transparent;
                    // Turning bold off brings the photo back only if a file name is present, which
                    // matches the rule the PhotoFileName setter uses.
                    if(string.IsNullOrEmpty(strPhotoFileName) == true)
                    {
                        _PhotoVisible = false;
                    }
                    else
                    {
                        _PhotoVisible = true;
                    }
                    
                }

                // All three are announced on every set, whichever branch ran, so the row always
                // refreshes its weight, shading and photo together.
                OnPropertyChanged("_FontAttributes");
                OnPropertyChanged("_BackgroundColor");
                OnPropertyChanged("_PhotoVisible");
            }
        }

        public bool LargeText
        {
            get { return bLargeText; }
            set
            {
                bLargeText = value;
                // True uses the medium named size, the same one the constructor and the header
                // cell use, and false uses the small size.
                if(bLargeText == true)
                {
                    _FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                }
                else
                {
                    _FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Small, typeof(Label));
                }

                OnPropertyChanged("_FontSize");
            }
        }

        /// <summary>
        /// Private setters mean these display values change only through the public setters above,
        /// which also raise the notices the cell listens for.
        /// </summary>
        public bool _CommentsVisible { get; private set; }
        public bool _PhotoVisible { get; private set; }
        public ImageSource _PhotoSource { get; private set; }
        public FontAttributes _FontAttributes { get; private set; }
        public double _FontSize { get; private set; }

        public Color _BackgroundColor { get; private set; }


        /// <summary>
        /// Sets the starting font size to medium so it matches bLargeText's starting value of true
        /// without raising a notice during construction.
        /// </summary>
        public PropertySummaryCellData()
        {
            _FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        }
    }
}
