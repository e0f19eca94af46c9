/*
 * Builds a page in code for entering one photo attachment: a filename, a description, a "main
 * photograph" switch and an image. The constructor lays out three stacked grids: fields with
 * camera and gallery buttons, a photo frame, and a footer holding Save. It then loads the module's
 * entity into those controls. Camera, gallery, preset and voice buttons fill the controls. Save
 * copies the controls into the entity, validates it, saves through the module, reloads, flags the
 * address and photo lists for refresh and pops the page. Common.UserInterface.ModulePage points at
 * this page while it is shown.
 */
using System;
using Xamarin.Forms;


using DralaVio.Core.Modules;
using DralaVio.Common;

namespace DralaVio.Pages
{
    public partial class ModuleAttachmentPage : ContentPage
    {
        /// <summary>
        /// Passed to Alert_ErrorMessage so error reports name this page.
        /// </summary>
        public const string strClassName = "ModuleAttachmentPage.xaml.cs";

        /// <summary>
        /// Absolute width of column 0 (the label column) in objGridContent.
        /// </summary>
        private const double dblWidthLabel = 250;
        private const double dblWidthPicker = 500;
        private const double dblWidthEntry = 500;

        /// <summary>
        /// objModule does the loading, getting and saving. objData is the entity being edited;
        /// SetData creates it if the module supplied none.
        /// </summary>
        private DralaVio.Core.Modules.Attachment objModule;
        private DralaVio.Access.Entities.EntityAttachment objData;

        private bool bInitialized;
        /// <summary>
        /// Row cursor used while adding children to whichever grid is being built; it is reset for
        /// each grid and for the side buttons.
        /// </summary>
        private int intRow;

        private StackLayout objStackLayoutContent;

        private ToolbarItem objShowHelp;

        private Grid objGridContent;
        private Grid objGridPhoto;
        private Grid objGridFooter;

        private Label lblHeader;
        private Label lblFileName;
        private EntryEx entFileName;
        private Label lblDescription;
        private EntryEx entDescription;
        private ButtonEx btnDescriptionPreset;
        private ButtonEx btnDescriptionVR;
        private Label lblShow;
        private Switch swShow;
        private Label lblReferenceId;
        private PickerEx pReferenceId;

        private ButtonEx btnCamera;
        private ButtonEx btnSelectPhoto;

        private FrameEx fraPhoto;
        private ImageEx imgPhoto;

        private ButtonEx btnSave;
        private ButtonEx btnCancel;

        private Label lblStatus;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Shared UI code reaches the open module page through this reference; OnDisappearing
            // clears it again.
            Common.UserInterface.ModulePage = this;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Common.UserInterface.ModulePage = null;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // While no photo file is shown, the width follows the current height at a 1.22 ratio.
            // For example, a height of 400 gives a requested width of 488, which keeps the empty
            // frame landscape.
            if (imgPhoto.FileName == "") {
                double dblWidth = imgPhoto.Height * 1.22;
                imgPhoto.WidthRequest = dblWidth;
            }
        }

        public ModuleAttachmentPage(DralaVio.Core.Modules.Attachment module)
        {
            // Any exception while building or loading is reported through Alert_ErrorMessage and
            // leaves the page as far as it was built.
            try
            {
                InitializeComponent();

                this.IsBusy = true;

                this.BindingContext = module;
                objModule = module;

                // Set here as well as in OnAppearing, so the reference exists from construction
                // onward.
                Common.UserInterface.ModulePage = this;

                this.Title = "Photographic Record";

                //----------------------------------------------------
                // Add Help Icon
                //----------------------------------------------------
                // Seperator
                ToolbarItem itemSeperator = new ToolbarItem()
                {
                    Text = Device.OnPlatform<string>("|", null, "|"),
                    Icon = (FileImageSource)Device.OnPlatform<string>(null, "VerticalSeparator.png", null)
                };
                // Device.OnPlatform takes iOS, Android and WinPhone values in that order: iOS and
                // WinPhone show a "|" text separator, and Android shows the separator image.
                this.ToolbarItems.Add(itemSeperator);

                // Help
                objShowHelp = new ToolbarItem
                {
                    Text = "Help",
                    Command = new Command(ShowHelp_Clicked)
                };
                this.ToolbarItems.Add(objShowHelp);

                // Build Content
                #region -- ADD Grids ---

                // GRID CONTENT
                objGridContent = new Grid
                {
                    VerticalOptions = LayoutOptions.Start,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    },
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                    },
                };

                // Row 0 is a 40-unit header and rows 1 to 3 auto-size for filename, description
                // and switch. Row 4 is a 1-unit separator. The columns are the label width, a star
                // column for entries, then two 120-unit columns for Preset and the camera/gallery
                // buttons.
                objGridContent.Padding = new Thickness(10, 10, 10, 0);
                objGridContent.BackgroundColor = Common.UserInterface.objColorGrid;
                intRow = 0;

                // Header
                lblHeader = Common.UserInterface.CreateLabelHeader("Photographic Record Details", true);
                // Children.Add(view, left, right, top, bottom) uses exclusive right and bottom
                // edges, so the header covers columns 0 to 1 of row 0.
                objGridContent.Children.Add(lblHeader, 0, 2, intRow, intRow + 1);
                intRow = intRow + 1;

                // File Name
                lblFileName = Common.UserInterface.CreateLabel("*Filename :", true);
                lblFileName.TextColor = Common.UserInterface.objColorQuestionPrimary;
                objGridContent.Children.Add(lblFileName, 0, intRow);
                entFileName = Common.UserInterface.CreateEntryText(0);
                // Disabled so the filename comes only from the loaded entity or from a camera or
                // gallery result. The entry spans columns 1 to 2.
                entFileName.IsEnabled = false;
                objGridContent.Children.Add(entFileName, 1, 3, intRow, intRow + 1);
                intRow = intRow + 1;



                BoxView bx1c2 = Common.UserInterface.CreateShading();
                // Added without advancing intRow, so the shading sits behind the description row
                // in columns 0 to 1; it is added first and therefore draws beneath the label.
                objGridContent.Children.Add(bx1c2, 0, 2, intRow, intRow + 1);

                // Description
                lblDescription = Common.UserInterface.CreateLabel("*Description :", true);
                lblDescription.TextColor = Common.UserInterface.objColorQuestionPrimary;
                objGridContent.Children.Add(lblDescription, 0, intRow);
                // The name "btnDescriptionVR" is what btnVoiceRecorder_OnButtonClicked matches to
                // send recognised text into entDescription.
                btnDescriptionVR = Common.UserInterface.CreateButtonVoiceRecorder("btnDescriptionVR", true);
                btnDescriptionVR.Text = "VR";
                btnDescriptionVR.WidthRequest = 50;
                btnDescriptionVR.HorizontalOptions = LayoutOptions.EndAndExpand;
                btnDescriptionVR.Clicked += btnVoiceRecorder_OnButtonClicked;
                // This button shares column 0 with the description label; EndAndExpand pushes it
                // to the right edge of that cell.
                objGridContent.Children.Add(btnDescriptionVR, 0, intRow);
                entDescription = Common.UserInterface.CreateEntryText(0);
                objGridContent.Children.Add(entDescription, 1, intRow);
                btnDescriptionPreset = Common.UserInterface.CreateButtonInline("Preset", false, 120);
                btnDescriptionPreset.Clicked += btnDescriptionPreset_OnButtonClicked;
                objGridContent.Children.Add(btnDescriptionPreset, 2, intRow);
                intRow = intRow + 1;

                // Show
                lblShow = Common.UserInterface.CreateLabel("Show as Main Photograph :", true);
                objGridContent.Children.Add(lblShow, 0, intRow);
                swShow = Common.UserInterface.CreateSwitch(false);
                swShow.VerticalOptions = LayoutOptions.Center;
                objGridContent.Children.Add(swShow, 1, intRow);
                intRow = intRow + 1;

                // Photo Buttons
                BoxView bx1c3 = Common.UserInterface.CreateSeparatorHorizontalNavigationButtons();
                // Spans all four columns of row 4, the 1-unit row at the bottom of the content
                // grid.
                objGridContent.Children.Add(bx1c3, 0, 4, intRow, intRow + 1);

                // intRow is rewound so these buttons sit in column 3 beside the fields: Camera
                // spans rows 1 to 2, and Gallery takes row 3.
                intRow = 1;
                btnCamera = Common.UserInterface.CreateButtonCamera("Camera", 120);
                btnCamera.Clicked += btnTakePhoto_OnButtonClicked;
                objGridContent.Children.Add(btnCamera, 3, 4, intRow, intRow + 2);

                intRow = 3;
                btnSelectPhoto = Common.UserInterface.CreateButtonCamera("Gallery", 120);
                btnSelectPhoto.TextColor = Common.UserInterface.objColorFgButton;
                btnSelectPhoto.BackgroundColor = Common.UserInterface.objColorBgStatus;
                btnSelectPhoto.Clicked += btnSelectPhoto_OnButtonClicked;
                objGridContent.Children.Add(btnSelectPhoto, 3, intRow);

                // GRID PHOTO
                objGridPhoto = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,

                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    },
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    },
                };

                // The single star row and column let the photo grid take the vertical space left
                // between the content grid and the footer.
                objGridPhoto.Padding = new Thickness(10, 0, 10, 0);
                objGridPhoto.BackgroundColor = Common.UserInterface.objColorImageBackground;

                // Photo
                intRow = 0;

                imgPhoto = new Common.ImageEx();
                imgPhoto.VerticalOptions = LayoutOptions.FillAndExpand;
                imgPhoto.HorizontalOptions = LayoutOptions.CenterAndExpand;
                // The frame wraps imgPhoto. ValidateData recolours fraPhoto to flag a missing
                // photo.
                fraPhoto = Common.UserInterface.CreatePictureFrame(ref imgPhoto, 0);
                fraPhoto.HorizontalOptions = LayoutOptions.Center;
                objGridPhoto.Children.Add(fraPhoto, 0, intRow);

                // GRID FOOTER
                objGridFooter = new Grid
                {
                    VerticalOptions = LayoutOptions.Start,

                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(Device.OnPlatform<int>(44, 54, 54), GridUnitType.Absolute) },
                    },
                    ColumnDefinitions = 
                    {
                        new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = GridLength.Auto },
                    },
                };

                // Row 0 of the footer is a 1-unit separator. Row 1 holds the buttons at 44 units
                // on iOS and 54 elsewhere. The star column before the Auto column pushes the
                // status label to the right.
                objGridFooter.BackgroundColor = Common.UserInterface.objColorBgHeader;
                objGridFooter.RowSpacing = Device.OnPlatform<int>(2, 2, 2);
                objGridFooter.ColumnSpacing = Device.OnPlatform<int>(2, 3, 3);

                objGridFooter.Padding = new Thickness(Device.OnPlatform<int>(2, 3, 3), 0, 10, 0);
                intRow = 0;

                // BUTTONS
                BoxView bxf = Common.UserInterface.CreateSeparatorHorizontalNavigationButtons();
                objGridFooter.Children.Add(bxf, 0, 4, intRow, intRow + 1);
                intRow = intRow + 1;

                btnSave = Common.UserInterface.CreateButtonNav("Save", false, 120);
                btnSave.Clicked += btnSave_OnButtonClicked;
                objGridFooter.Children.Add(btnSave, 0, intRow);

                // Details
                lblStatus = Common.UserInterface.CreateLabel("(*) ALL Marked Fields Require Data Input", true);
                lblStatus.TextColor = Common.UserInterface.objColorQuestionPrimary;
                objGridFooter.Children.Add(lblStatus, 3, intRow);

                // ADD Grids to Stacklayout
                objStackLayoutContent = new StackLayout
                {
                    Children = { objGridContent, objGridPhoto, objGridFooter },
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };

                // Content
                this.Content = this.objStackLayoutContent;

                #endregion

                // Runs only after every control exists, because ShowData writes into them.
                LoadData();

                // Attached after LoadData, so setting the Source during the initial load does not
                // run imgPhoto_PropertyChanged.
                imgPhoto.PropertyChanged += imgPhoto_PropertyChanged;
                this.SizeChanged += Page_SizeChanged;

                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                Common.UserInterface.Alert_ErrorMessage("ModuleAttachmentPage()", strClassName, ex.Message, ex.StackTrace);
            }
        }

        private void ChangeDimensions()
        {
            Double dblWidth = this.Width;
            Double dblHeight = this.Height;
        }

        private void Page_SizeChanged(object sender, System.EventArgs e)
        {
            ChangeDimensions();
        }

        protected void imgPhoto_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Source")
            {
                // A value of -1 clears the size requests, including the placeholder width from
                // OnSizeAllocated, so the new picture lays out at its own size.
                imgPhoto.HeightRequest = -1;
                imgPhoto.WidthRequest = -1;
            }
        }

        private async void btnTakePhoto_OnButtonClicked(object sender, EventArgs e)
        {
            // The helper loads the picture into imgPhoto and returns a filename. That name lands
            // in the disabled entry and becomes objData.FileName on the next SetData.
            String result = await Common.UserInterface.CrossMedia_TakePhoto(imgPhoto);
            entFileName.Text = result;
        }

        private async void btnSelectPhoto_OnButtonClicked(object sender, EventArgs e)
        {
            String result = await Common.UserInterface.CrossMedia_SelectPhoto(imgPhoto);
            entFileName.Text = result;
        }

        /// <summary>
        /// Copies the entity into the controls. A null objData throws here, and that exception goes
        /// to Alert_ErrorMessage.
        /// </summary>
        private void ShowData()
        {
            try
            {
                entFileName.Text = objData.FileName;
                entDescription.Text = objData.Description;
                swShow.IsToggled = objData.Show;

                // A null or empty filename takes the else branch. That branch sets
                // imgPhoto.FileName to "", so OnSizeAllocated keeps sizing the empty placeholder.
                if ((objData.FileName != "") && (objData.FileName != null))
                {
                    GC.Collect();

                    ImageEx imgTmp = new ImageEx
                    {
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        Aspect = Aspect.AspectFit
                    };

                    imgTmp.Source = ImageSource.FromFile(imgPhoto.FileName);

                    // FileName is set before Source because Source is read from imgPhoto.FileName.
                    imgPhoto.FileName = objData.FileName;
                    imgPhoto.Source = ImageSource.FromFile(imgPhoto.FileName);

                    imgPhoto.HeightRequest = imgTmp.Height;
                    imgPhoto.WidthRequest = imgTmp.Width;

                    imgPhoto.Aspect = Aspect.AspectFit;
                    imgPhoto.BackgroundColor = Color.Transparent;
                    GC.Collect();
                }
                else
                {
                    imgPhoto.FileName = "";
                    imgPhoto.BackgroundColor = Common.UserInterface.objColorBackground;
                }
            }
            catch (Exception ex)
            {
                Common.UserInterface.Alert_ErrorMessage("ShowData()", strClassName, ex.Message, ex.StackTrace);
            }
        }

        private void LoadData()
        {
            // The module fills objData through the ref parameter before it is shown.
            objModule.LoadData(ref objData);
            ShowData();
        }

        private void GetData()
        {
            // Runs after a save, so objData and the controls reflect the module's stored copy
            // rather than the edited one.
            objData = (DralaVio.Access.Entities.EntityAttachment)objModule.GetData();
            ShowData();
        }

        private void SetData()
        {
            // With no loaded entity, a new one is created, so a first save builds the record from
            // the controls alone.
            if (objData == null)
            {
                objData = new DralaVio.Access.Entities.EntityAttachment();
            }

            // ReferenceId, FileType, AttachmentType, IsDeleted and DataChanged get fixed values.
            // CreatedOn is overwritten with the current time on every save attempt.
            objData.PropertyId = objModule.GetPropertyId();
            objData.FileName = entFileName.Text;
            objData.Description = entDescription.Text;
            objData.Show = swShow.IsToggled;
            objData.ReferenceId = 0;
            objData.FileType = "Image";
            objData.CreatedOn = DateTime.Now;
            objData.IsDeleted = false;
            objData.AttachmentType = "None";
            objData.DataChanged = false;

            // The module receives the entity before validation, so it holds these values even when
            // ValidateData later fails.
            objModule.SetData(objData);
        }

        private bool SaveData()
        {
            // SetData must come first because ValidateData checks objData rather than the
            // controls. The module saves and reloads only when validation passes.
            SetData();
            bool valid = this.ValidateData();
            if (valid)
            {
                objModule.SaveData();
                GetData();
            }
            return(valid);
        }

        private bool ValidateData()
        {
            Color objColorValid = Common.UserInterface.objColorLabelEnabled;
            Color objColorInvalid = Color.Transparent;
            string strMessage = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";

            // Colours are reset first, so fields flagged on an earlier attempt are cleared once
            // they are filled.
            bool ok = true;
            lblFileName.TextColor = objColorValid;
            lblFileName.BackgroundColor = objColorInvalid;

            lblDescription.TextColor = objColorValid;
            lblDescription.BackgroundColor = objColorInvalid;

            fraPhoto.BackgroundColor = Common.UserInterface.objColorFrame;

            // A photo counts as present only if the filename is non-empty and imgPhoto has a
            // Source. A filename alone does not pass.
            if ((objData.FileName == null) || (objData.FileName == "") || (imgPhoto.Source == null))
            {
                ok = false;
                lblFileName.TextColor = Common.UserInterface.objColorFgStatus;
                lblFileName.BackgroundColor = Common.UserInterface.objColorBgStatus;
                fraPhoto.BackgroundColor = Common.UserInterface.objColorFgStatus;
            }

            // Whitespace-only descriptions pass this check. Both checks always run, so every
            // missing field is highlighted before the single alert.
            if (string.IsNullOrEmpty(objData.Description))
            {
                ok = false;
                lblDescription.TextColor = Common.UserInterface.objColorFgStatus;
                lblDescription.BackgroundColor = Common.UserInterface.objColorBgStatus;
            }

            if (ok == false)
            {
                Common.UserInterface.Alert(strMessage);
            }
            return (ok);
        }

        protected void ShowHelp_Clicked()
        {
            Common.UserInterface.OpenHelp();
        }

        protected async void btnDescriptionPreset_OnButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // The row of box-drawing characters is a visual divider within the list.
                string[] objVM = new string[] { "Main Photograph", "Front Elevation", "Rear Elevation", "Side Elevation", "Front Garden", "Rear Garden", "Footpath", "────────────────────────────",
                    "Roof", "Floor", "Kitchen", "Bathroom", "Bedroom", "Staircase", "Fire Escape", "Fire Alarms", "Smoke Detectors", "Boiler", "External Door", "Windows" };

                string strResult = await Common.UserInterface.ActionSheet_Select("PHOTOGRAPH DESCRIPTION PRESETS", objVM);
                // A result rejected by IsActionValid leaves the description unchanged, and so does
                // any exception, because the catch below discards it.
                if (Common.UserInterface.IsActionValid(strResult))
                {
                    entDescription.Text = strResult;
                }
            }
            catch (Exception)
            {
            }

        }

        protected void btnSave_OnButtonClicked(object sender, EventArgs e)
        {
            // A failed validation returns false, so the page stays open with the missing fields
            // highlighted.
            if (SaveData() == true)
            {
                // Indicate the photo list that it will require a refresh upon loading
                if (DralaVio.Core.Modules.General.AddressListShowStats == true)
                {
                    DralaVio.Core.Modules.General.AddressListRefresh_SelectedItem = true;
                    if (Common.UserInterface.MasterPage != null)
                    {
                        Common.UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                    }
                }
                DralaVio.Core.Modules.General.PhotoListRefresh = true;

                //-- Auto Select and Show the Photo just added.
                try
                {
                    // Unselecting and rerunning the detail page's appearing logic makes it reload
                    // and show the saved photo. Errors here are reported, but the page still pops.
                    Common.UserInterface.DetailPage.UnselectPhoto();
                    Common.UserInterface.DetailPage.OnAppearing_Execute();
                }
                catch (Exception ex)
                {
                    Common.UserInterface.Alert_ErrorMessage("btnSave_OnButtonClicked()", strClassName, ex.Message, ex.StackTrace);
                }
                this.Navigation.PopAsync();
            }
        }

        protected void btnCancel_OnButtonClicked(object sender, EventArgs e)
        {
            this.Navigation.PopAsync();
        }

        // Voice Recorder Buttons
        protected async void btnVoiceRecorder_OnButtonClicked(object sender, EventArgs e)
        {
            // Button Name - so we can determine where to copy the text to. (eg: entDescription)
            ButtonEx objButton = (ButtonEx)sender;
            // The sender's Name chooses the target entry. Only "btnDescriptionVR" maps to one, so
            // other names finish the recorder without changing any text.
            EntryEx objEntry = null;
            string strName = objButton.Name;

            // START RECORDER
            string strResult = await Common.UserInterface.VoiceRecorder_Start();

            // A null or whitespace result counts as nothing recorded: the recorder is finished and
            // a not-recorded alert is shown.
            if (!string.IsNullOrWhiteSpace(strResult))
            {
                switch (strName)
                {
                    case "btnDescriptionVR":
                        objEntry = entDescription;
                        break;
                }

                if (objEntry != null)
                {
                    // VoiceRecorder_BuildText combines the entry's existing text with the
                    // recognised text instead of overwriting it.
                    objEntry.Text = Common.UserInterface.VoiceRecorder_BuildText(objEntry.Text, strResult);
                }
                Common.UserInterface.VoiceRecorder_Finish();
                Common.UserInterface.Speek(strResult);
            }
            else
            {
                Common.UserInterface.VoiceRecorder_Finish();
                Common.UserInterface.Alert_VoiceRecorder_NotRecorded();
            }
        }



    }
}
