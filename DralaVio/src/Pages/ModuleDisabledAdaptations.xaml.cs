/*
 * A Xamarin.Forms page that builds, in code, a referral form for one property: tenant contact
 * details, two free-text descriptions, the liaison officer's name, and a tenant signature and an
 * officer signature. The constructor lays out a content grid and a footer bar, then LoadData asks
 * the DisabledAdaptations module for the stored entity and ShowData copies it into the controls.
 * For each signature, ShowData either shows a saved PNG with a clear button or shows an empty
 * signature pad. Saving runs SetData, then ValidateData, and only then writes the new signature
 * images and calls the module's SaveData. The bChange flags decide whether a signature file is
 * rewritten.
 */
#pragma warning disable 164, 219, 612, 618
#pragma warning disable 414
#pragma warning restore 108, 162, 219, 414, 612, 618
using System;
using System.Threading.Tasks;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.Access;
using DralaVio.Access.Entities;
using Xamarin.Forms;

namespace DralaVio.Pages
{
    public partial class ModuleDisabledAdaptations : ContentPage
    {
        public const string strClassName = "ModuleDisabledAdaptations.xaml.cs";

        /// <summary>
        /// Layout sizes in device-independent units. dblWidthEntryShort also sets where the date
        /// label starts, so the telephone entry, the date label and the date picker fit in one
        /// 500-wide cell.
        /// </summary>
        private const double dblWidthLabel = 225;
        private const double dblWidthPicker = 500;
        private const double dblWidthDatePicker = 175;
        private const double dblWidthEntry = 500;
        private const double dblWidthEntryShort = 225;
        private const double dblHeightEditor = 90;
        private const double dblHeightSignature = 105;

        /// <summary>
        /// objModule loads, holds and saves the record; objData is the entity that the controls are
        /// copied to and from, and it is passed back to the module after every change.
        /// </summary>
        private DisabledAdaptations objModule;
        private EntityDisabledAdaptations objData;

        /// <summary>
        /// Result of objModule.LoadData. Only when it is true does ShowData try to show stored
        /// signature files instead of the pads.
        /// </summary>
        private bool bEditMode;
        /// <summary>
        /// True while the signature pad is shown, meaning SaveData must write a new PNG. False
        /// while a stored signature image is shown, so the existing file is kept. The RLO flag
        /// below follows the same rule.
        /// </summary>
        private bool bChangeTenantSignature;
        private bool bChangeRLOSignature;

        /// <summary>
        /// Running row cursor used while adding children. It is reset to 0 for the footer grid, so
        /// it has no meaning after construction.
        /// </summary>
        private int intRow;
        private StackLayout objStackLayoutContent;
        private StackLayout objStackLayoutMain;
        private ToolbarItem objShowHelp;
        private Grid objGridContent;
        private Grid objGridFooter;
        private Label lblHeader;
        private Label lblTenantName;
        private EntryEx entTenantName;
        private Label lblTenantTelephone;
        private EntryEx entTenantTelephone;
        private Label lblTenantEmail;
        private EntryEx entTenantEmail;
        private Label lblWorksRequired;
        private EditorEx edWorksRequired;
        private ButtonEx btnWorksRequired;
        private Label lblIllnessDisability;
        private EditorEx edIllnessDisability;
        private ButtonEx btnIllnessDisability;
        private Label lblTenantSignature;
        private SignaturePad.Forms.SignaturePadView objTenantSignature;
        private ImageEx imgTenantSignature;
        private ButtonEx btnClearTenantSignature;
        private Label lblTenantSignatureDate;
        private DatePickerEx dpTenantSignatureDate;
        private Label lblRLOName;
        private EntryEx entRLOName;
        private Label lblRLOSignature;
        private SignaturePad.Forms.SignaturePadView objRLOSignature;
        private ImageEx imgRLOSignature;
        private ButtonEx btnClearRLOSignature;
        private ButtonEx btnSave;
        private ButtonEx btnEmail;
        private Label lblStatus;

        /// <summary>
        /// Registers this page as the current module page while it is on screen. OnDisappearing
        /// clears the registration again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            UserInterface.ModulePage = this;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            UserInterface.ModulePage = null;
        }

        /// <summary>
        /// Builds the whole UI in code, then loads and shows the data. LoadData must run after
        /// every control exists, because ShowData writes to all of them.
        /// </summary>
        public ModuleDisabledAdaptations(DisabledAdaptations module)
        {
            InitializeComponent();

            bChangeTenantSignature = true;
            bChangeRLOSignature = true;

            // The page is marked busy while controls are built and data loaded, and is set back to
            // not busy at the end of the constructor.
            this.IsBusy = true;
            this.BindingContext = module;
            this.objModule = module;

            UserInterface.ModulePage = this;

            // For example "DISABLED ADAPTATIONS REFERRAL (" followed by the property's formatted
            // address and ")".
            this.Title = "Disabled Adaptations Referral".ToUpper() + " (" + this.objModule.Property.FormattedAddress + ")";

            //SPACER
            ToolbarItem toolbarSpacerScreenType = new ToolbarItem();
            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order. iOS
            // and Windows Phone show a "|" text separator, and Android shows the separator image
            // set on the next line.
            toolbarSpacerScreenType.Text = Device.OnPlatform<String>("|", null, "|");
            toolbarSpacerScreenType.Icon = (FileImageSource)Device.OnPlatform<String>(null, "VerticalSeparator.png", null);
            ToolbarItem objSpacer1 = toolbarSpacerScreenType;
            this.ToolbarItems.Add(objSpacer1);

            //HELP
            ToolbarItem toolbarShowHelp = new ToolbarItem();
            toolbarShowHelp.Text = "Help";
            // Command wraps ShowHelp_Clicked, which opens the shared help view.
            toolbarShowHelp.Command = new Command(this.ShowHelp_Clicked);
            this.objShowHelp = toolbarShowHelp;
            this.ToolbarItems.Add(this.objShowHelp);

            // Eleven rows: the header (40), a 2-unit separator, six auto rows (rows 2 to 7 for
            // name, telephone/date, email, works, illness and officer name), two 105-high
            // signature rows (8 and 9), and a star row that absorbs the leftover height.
            Grid grid = new Grid();
            grid.VerticalOptions = LayoutOptions.Start;
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(dblHeightSignature, GridUnitType.Absolute) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(dblHeightSignature, GridUnitType.Absolute) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            // Three columns: labels (225), inputs (500), and a star column that takes the rest of
            // the width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblWidthEntry, GridUnitType.Absolute) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            this.objGridContent = grid;
            this.objGridContent.Padding = new Thickness(10, 10, 10, 10);
            this.objGridContent.ColumnSpacing = 5;
            this.objGridContent.RowSpacing = 5;
            this.objGridContent.BackgroundColor = UserInterface.objColorGrid;

            this.intRow = 0;
            this.lblHeader = UserInterface.CreateLabelHeader("Disabled Adaptations Referral", true);
            // Children.Add(view, left, right, top, bottom) uses exclusive right and bottom bounds.
            // So 0, 2 spans the label and input columns, and the separator's 0, 3 spans all three.
            this.objGridContent.Children.Add(this.lblHeader, 0, 2, this.intRow, this.intRow + 1); ;
            this.intRow += 1;
            BoxView separator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            this.objGridContent.Children.Add(separator, 0, 3, this.intRow, this.intRow + 1);
            this.intRow += 1;

            this.lblTenantName = UserInterface.CreateLabelEx("*Tenant's Name:", true);
            this.lblTenantName.TextColor = UserInterface.objColorQuestionPrimary;
            this.objGridContent.Children.Add(this.lblTenantName, 0, this.intRow);
            this.entTenantName = UserInterface.CreateEntryText(dblWidthEntry, false);
            this.objGridContent.Children.Add(this.entTenantName, 1, this.intRow);
            this.intRow += 1;
            // The shading box is added before the row's label and input, so it is drawn behind
            // them. It marks every other row: rows 3, 5 and 7.
            BoxView objShading = UserInterface.CreateShading();
            this.objGridContent.Children.Add(objShading, 0, 2, this.intRow, this.intRow + 1);
            this.lblTenantTelephone = UserInterface.CreateLabelEx("*Tenant's Telephone Number:", true);
            this.lblTenantTelephone.TextColor = UserInterface.objColorQuestionPrimary;
            this.objGridContent.Children.Add(this.lblTenantTelephone, 0, this.intRow);
            this.entTenantTelephone = UserInterface.CreateEntryTelephone(dblWidthEntryShort, false);
            this.objGridContent.Children.Add(this.entTenantTelephone, 1, this.intRow);
            this.lblTenantSignatureDate = UserInterface.CreateLabel("*Date:", true);
            this.lblTenantSignatureDate.TextColor = UserInterface.objColorQuestionPrimary;
            // Shifts the date label past the 225-wide telephone entry plus a 10-unit gap. The date
            // picker is then right-aligned in the same 500-wide cell.
            this.lblTenantSignatureDate.TranslationX = dblWidthEntryShort + 10;
            this.objGridContent.Children.Add(this.lblTenantSignatureDate, 1, this.intRow);
            this.dpTenantSignatureDate = UserInterface.CreateDatePicker(dblWidthDatePicker);
            this.dpTenantSignatureDate.HorizontalOptions = LayoutOptions.End;
            this.objGridContent.Children.Add(this.dpTenantSignatureDate, 1, this.intRow);
            this.intRow += 1;
            this.lblTenantEmail = UserInterface.CreateLabelEx("Tenant's Email Address:", true);
            this.objGridContent.Children.Add(this.lblTenantEmail, 0, this.intRow);
            this.entTenantEmail = UserInterface.CreateEntryEmail(dblWidthEntry, false);
            this.objGridContent.Children.Add(this.entTenantEmail, 1, this.intRow);
            this.intRow += 1;
            objShading = UserInterface.CreateShading();
            this.objGridContent.Children.Add(objShading, 0, 2, this.intRow, this.intRow + 1);
            this.lblWorksRequired = UserInterface.CreateLabel("*Brief Description of Works Required:", true);
            this.lblWorksRequired.TextColor = UserInterface.objColorQuestionPrimary;
            this.lblWorksRequired.VerticalOptions = LayoutOptions.Start;
            this.objGridContent.Children.Add(this.lblWorksRequired, 0, this.intRow);
            // The name string passed here is read back as ButtonEx.Name in
            // btnVoiceRecorder_OnButtonClicked to find which editor gets the dictated text. The
            // two must stay identical.
            this.btnWorksRequired = UserInterface.CreateButtonVoiceRecorder("btnWorksRequired", true);
            this.btnWorksRequired.Text = "VR";
            this.btnWorksRequired.WidthRequest = 50;
            this.btnWorksRequired.HorizontalOptions = LayoutOptions.End;
            this.btnWorksRequired.Clicked += this.btnVoiceRecorder_OnButtonClicked;
            // The 50-wide button sits right-aligned in the label's own cell, next to the
            // top-aligned label.
            this.objGridContent.Children.Add(this.btnWorksRequired, 0, this.intRow);
            this.edWorksRequired = UserInterface.CreateEditor(dblHeightEditor, dblWidthEntry);
            this.objGridContent.Children.Add(this.edWorksRequired, 1, this.intRow);
            this.intRow += 1;
            this.lblIllnessDisability = UserInterface.CreateLabel("*Brief Description of Disability and/or Illness:", true);
            this.lblIllnessDisability.TextColor = UserInterface.objColorQuestionPrimary;
            this.lblIllnessDisability.VerticalOptions = LayoutOptions.Start;
            this.objGridContent.Children.Add(this.lblIllnessDisability, 0, this.intRow);
            this.btnIllnessDisability = UserInterface.CreateButtonVoiceRecorder("btnIllnessDisability", true);
            this.btnIllnessDisability.Text = "VR";
            this.btnIllnessDisability.WidthRequest = 50;
            this.btnIllnessDisability.HorizontalOptions = LayoutOptions.End;
            this.btnIllnessDisability.Clicked += this.btnVoiceRecorder_OnButtonClicked;
            this.objGridContent.Children.Add(this.btnIllnessDisability, 0, this.intRow);
            this.edIllnessDisability = UserInterface.CreateEditor(dblHeightEditor, dblWidthEntry);
            this.objGridContent.Children.Add(this.edIllnessDisability, 1, this.intRow);
            this.intRow += 1;
            objShading = UserInterface.CreateShading();
            this.objGridContent.Children.Add(objShading, 0, 2, this.intRow, this.intRow + 1);

            this.lblRLOName = UserInterface.CreateLabelEx("*Resident Liaison Officer's Name:", true);
            this.lblRLOName.TextColor = UserInterface.objColorQuestionPrimary;
            this.objGridContent.Children.Add(this.lblRLOName, 0, this.intRow);
            this.entRLOName = UserInterface.CreateEntryText(dblWidthEntry, false);
            this.objGridContent.Children.Add(this.entRLOName, 1, this.intRow);

            // Provisional value only. ShowData sets the final value for both signature flags once
            // the stored data is known.
            this.bChangeTenantSignature = true;
            this.intRow += 1;
            this.lblTenantSignature = UserInterface.CreateLabel("*Tenant's Signature:", true);
            this.lblTenantSignature.TextColor = UserInterface.objColorQuestionPrimary;
            this.lblTenantSignature.VerticalOptions = LayoutOptions.StartAndExpand;
            this.objGridContent.Children.Add(this.lblTenantSignature, 0, this.intRow);
            // The signature background covers only the input column, so the label column keeps the
            // grid colour.
            objShading = UserInterface.CreateShading(UserInterface.objColorSignatureBackground);
            this.objGridContent.Children.Add(objShading, 1, 2, this.intRow, this.intRow + 1);
            // The pad, the stored-signature image and the clear button all occupy the same cell.
            // Visibility decides which ones show: either the pad alone, or the image with its
            // clear button.
            this.objTenantSignature = UserInterface.CreateSignaturePadView("", dblHeightSignature);
            this.objGridContent.Children.Add(this.objTenantSignature, 1, this.intRow);
            this.imgTenantSignature = new ImageEx();
            this.imgTenantSignature.IsVisible = false;
            this.imgTenantSignature.Aspect = Aspect.Fill;
            this.imgTenantSignature.BackgroundColor = UserInterface.objColorSignatureBackground;
            this.imgTenantSignature.VerticalOptions = LayoutOptions.Center;
            this.imgTenantSignature.HorizontalOptions = LayoutOptions.Start;
            this.imgTenantSignature.WidthRequest = 690;
            this.objGridContent.Children.Add(this.imgTenantSignature, 1, this.intRow);
            this.btnClearTenantSignature = UserInterface.CreateButtonClearSignature("CLEAR SIGNATURE");
            this.btnClearTenantSignature.IsVisible = false;
            this.btnClearTenantSignature.Clicked += this.btnClearTenantSignature_OnButtonClicked;
            this.objGridContent.Children.Add(this.btnClearTenantSignature, 1, this.intRow);

            this.bChangeRLOSignature = true;
            this.intRow += 1;
            this.lblRLOSignature = UserInterface.CreateLabel("*Resident Liaison Officer's Signature:", true);
            this.lblRLOSignature.TextColor = UserInterface.objColorQuestionPrimary;
            this.lblRLOSignature.VerticalOptions = LayoutOptions.StartAndExpand;
            this.objGridContent.Children.Add(this.lblRLOSignature, 0, this.intRow);
            objShading = UserInterface.CreateShading(UserInterface.objColorSignatureBackground);
            this.objGridContent.Children.Add(objShading, 1, 2, this.intRow, this.intRow + 1);
            this.objRLOSignature = UserInterface.CreateSignaturePadView("", dblHeightSignature);
            this.objGridContent.Children.Add(this.objRLOSignature, 1, this.intRow);
            this.imgRLOSignature = new ImageEx();
            this.imgRLOSignature.IsVisible = false;
            this.imgRLOSignature.Aspect = Aspect.Fill;
            this.imgRLOSignature.BackgroundColor = UserInterface.objColorSignatureBackground;
            this.imgRLOSignature.VerticalOptions = LayoutOptions.Center;
            this.imgRLOSignature.HorizontalOptions = LayoutOptions.Start;
            this.imgRLOSignature.WidthRequest = 690;
            this.objGridContent.Children.Add(this.imgRLOSignature, 1, this.intRow);
            this.btnClearRLOSignature = UserInterface.CreateButtonClearSignature("CLEAR SIGNATURE");
            this.btnClearRLOSignature.IsVisible = false;
            this.btnClearRLOSignature.Clicked += this.btnClearRLOSignature_OnButtonClicked;
            this.objGridContent.Children.Add(this.btnClearRLOSignature, 1, this.intRow);


            /*
             * FOOTER
             * */
            Grid gridFooter = new Grid();
            gridFooter.VerticalOptions = LayoutOptions.Start;

            // A 1-unit separator row, then a button row that is 44 high on iOS and 54 high on the
            // other platforms.
            gridFooter.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) });
            gridFooter.RowDefinitions.Add(new RowDefinition { Height = new GridLength(Device.OnPlatform<Int32>(44, 54, 54), GridUnitType.Absolute) });

            // Save and Email each get a fixed 120 column. The star column pushes the status text
            // in the auto-width last column to the right edge.
            gridFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            gridFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) });
            gridFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridFooter.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            this.objGridFooter = gridFooter;
            this.objGridFooter.BackgroundColor = UserInterface.objColorBgHeader;
            this.objGridFooter.RowSpacing = Device.OnPlatform<Int32>(2, 2, 2);
            this.objGridFooter.ColumnSpacing = Device.OnPlatform<Int32>(2, 3, 3);
            this.objGridFooter.Padding = new Thickness(Device.OnPlatform<Int32>(2, 3, 3), 0, 10, 0);

            // Row 0 of the footer holds the separator, which spans all four columns (0 to 4
            // exclusive).
            this.intRow = 0;
            separator = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            this.objGridFooter.Children.Add(separator, 0, 4, this.intRow, this.intRow + 1);

            this.intRow += 1;
            this.btnSave = UserInterface.CreateButtonNav("Save", false, 120);
            this.btnSave.Clicked += this.btnSave_OnButtonClicked;
            this.objGridFooter.Children.Add(this.btnSave, 0, this.intRow);
            this.btnEmail = UserInterface.CreateButtonNav("Email", false, 120);
            this.btnEmail.Clicked += this.btnEmail_OnButtonClicked;
            this.objGridFooter.Children.Add(this.btnEmail, 1, this.intRow);
            this.lblStatus = UserInterface.CreateLabel("(*) ALL Marked Fields Require Data Input", true);
            this.lblStatus.TextColor = UserInterface.objColorQuestionPrimary;
            this.objGridFooter.Children.Add(this.lblStatus, 3, this.intRow);

            // The content stack fills and expands vertically, which keeps the footer grid at the
            // bottom of the main stack.
            this.objStackLayoutContent = new StackLayout
            {
                Children =
                {
                    this.objGridContent
                },
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            this.objStackLayoutMain = new StackLayout
            {
                Children =
                {
                    this.objStackLayoutContent,
                    this.objGridFooter
                },
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };

            this.Content = this.objStackLayoutMain;
            // Data is loaded only after Content is assigned, so ShowData fills controls that are
            // already in the visual tree.
            this.LoadData();
            this.SizeChanged += Page_SizeChanged;
            this.IsBusy = false;
        }

        private void ChangeDimensions()
        {
            double dblPageWidth = this.Width;
            double dblPageHeight = this.Height;
        }

        private void Page_SizeChanged(object sender, EventArgs e)
        {
            this.ChangeDimensions();
        }

        /// <summary>
        /// The module fills objData through the ref parameter and returns whether an existing
        /// record is being edited. ShowData reads objData's fields without a null check.
        /// </summary>
        private void LoadData()
        {
            this.bEditMode = this.objModule.LoadData(ref this.objData);
            this.ShowData();
        }

        /// <summary>
        /// Copies entity fields into the controls, then picks, for each signature, between the
        /// stored image and the live pad. A stored image is used only in edit mode and only when
        /// its file is found on disk; otherwise the pad is shown and the flag is set so that the
        /// next save writes a fresh file.
        /// </summary>
        private void ShowData()
        {
            this.entTenantName.Text = this.objData.TenantName;
            this.entTenantTelephone.Text = this.objData.TenantTelephone;
            this.entTenantEmail.Text = this.objData.TenantEmail;
            this.edWorksRequired.Text = this.objData.WorksRequired;
            this.edIllnessDisability.Text = this.objData.IllnessDisability;
            this.dpTenantSignatureDate.Date = this.objData.TenantSignatureDate;

            // Showing the saved image hides the pad. Because the pad is hidden, ValidateData skips
            // its blank check, so a stored signature counts as signed.
            if (this.bEditMode && UserInterface.FileExists(this.objData.TenantSignatureFilename)) {
                this.bChangeTenantSignature = false;
                this.objTenantSignature.IsVisible = false;
                this.imgTenantSignature.IsVisible = true;
                this.btnClearTenantSignature.IsVisible = true;
                this.imgTenantSignature.Source = ImageSource.FromFile(this.objData.TenantSignatureFilename);
            }
            else {
                // No usable stored file, so the image source is cleared and the pad becomes the
                // only way to supply a signature.
                this.bChangeTenantSignature = true;
                this.objTenantSignature.IsVisible = true;
                this.imgTenantSignature.IsVisible = false;
                this.btnClearTenantSignature.IsVisible = false;
                this.imgTenantSignature.Source = null;
            }

            this.entRLOName.Text = this.objData.RLOName;
            if (this.bEditMode && UserInterface.FileExists(this.objData.RLOSignatureFilename))
            {
                this.bChangeRLOSignature = false;
                this.objRLOSignature.IsVisible = false;
                this.imgRLOSignature.IsVisible = true;
                this.btnClearRLOSignature.IsVisible = true;
                this.imgRLOSignature.Source = ImageSource.FromFile(this.objData.RLOSignatureFilename);
            }
            else
            {
                this.bChangeRLOSignature = true;
                this.objRLOSignature.IsVisible = true;
                this.imgRLOSignature.IsVisible = false;
                this.btnClearRLOSignature.IsVisible = false;
                this.imgRLOSignature.Source = null;
            }
        }

        /// <summary>
        /// Copies the text and date controls back into objData, creating the entity if none was
        /// loaded, and stamps it with the module's property id. Signature filenames are not touched
        /// here; SaveData sets them.
        /// </summary>
        private void SetData()
        {
            if (this.objData == null) {
                this.objData = new EntityDisabledAdaptations();
            }

            this.objData.PropertyId = this.objModule.GetPropertyId();
            this.objData.TenantName = this.entTenantName.Text;
            this.objData.TenantTelephone = this.entTenantTelephone.Text;
            this.objData.TenantEmail = this.entTenantEmail.Text;
            this.objData.WorksRequired = this.edWorksRequired.Text;
            this.objData.IllnessDisability = this.edIllnessDisability.Text;
            this.objData.TenantSignatureDate = this.dpTenantSignatureDate.Date;
            this.objData.RLOName = this.entRLOName.Text;

            // The module is updated even when validation later fails, so it always holds the
            // latest edits. Nothing is persisted until objModule.SaveData runs.
            this.objModule.SetData(this.objData);
        }

        /// <summary>
        /// Returns false, and writes no files, when validation fails. On success it writes any new
        /// signature PNGs, records the officer's name as the surveyor name, and persists the record
        /// through the module.
        /// </summary>
        private async Task<bool> SaveData()
        {
            // Must run before ValidateData, which checks the text fields on objData rather than on
            // the controls.
            this.SetData();
            bool bOK = this.ValidateData();
            if (bOK) {
                String strFilename;
                // The flag is true only while the pad is visible, and validation has already
                // rejected a blank visible pad, so here the pad holds strokes.
                if (this.bChangeTenantSignature)
                {
                    // One file per property and role. For example, a UPRN of 12345 gives
                    // ".../DisabledAdaptations_TenantsSignature_12345.png", so a new signature
                    // replaces the earlier file for that property.
                    strFilename = UserInterface.GetFolderPathAppImages() + "/DisabledAdaptations_TenantsSignature_"
                        + this.objModule.Property.UPRN + ".png";
                    this.objData.TenantSignatureFilename = strFilename;
                    // The filename is stored on the entity and handed to the module before the
                    // image is written, so the module's copy points at the new file.
                    this.objModule.SetData(this.objData);

                    UserInterface.FolderCreateAppImages();
                    // Deletes any earlier file at the same path, and makes sure the images folder
                    // exists, before the new stream is saved.
                    UserInterface.FileDelete(strFilename);

                    // Renders the pad strokes as a PNG stream, which SaveImageStream writes to the
                    // path stored above.
                    System.IO.Stream objStream = await this.objTenantSignature.GetImageStreamAsync(SignaturePad.Forms.SignatureImageFormat.Png, true, true);
                    UserInterface.SaveImageStream(strFilename, objStream);
                }
                //
                if (this.bChangeRLOSignature)
                {
                    strFilename = UserInterface.GetFolderPathAppImages() + "/DisabledAdaptations_RLOsSignature_"
                        + this.objModule.Property.UPRN + ".png";
                    this.objData.RLOSignatureFilename = strFilename;
                    this.objModule.SetData(this.objData);

                    UserInterface.FolderCreateAppImages();
                    UserInterface.FileDelete(strFilename);

                    System.IO.Stream objStream = await this.objRLOSignature.GetImageStreamAsync(SignaturePad.Forms.SignatureImageFormat.Png, true, true);
                    UserInterface.SaveImageStream(strFilename, objStream);
                }
                //
                General.SurveyorName = this.entRLOName.Text;

                // Persists the entity held by the module. It is reached only after both signature
                // files, where needed, have been written.
                this.objModule.SaveData();
            }
            return bOK;
        }

        /// <summary>
        /// Restores every label to its normal colours first, so fields fixed since the last attempt
        /// lose their highlight. It then highlights each empty required field and shows one alert
        /// if any check failed. Email and the date are not checked.
        /// </summary>
        private Boolean ValidateData()
        {
            Color colorQuestionPrimary = UserInterface.objColorQuestionPrimary;
            Color colorLabelEnabled = UserInterface.objColorLabelEnabled;
            Color colorTransparent = Color.Transparent;
            String strMessage = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";
            Boolean bOK = true;

            // Reset step. Without it, a label highlighted on an earlier failed save would stay
            // highlighted after the field was filled.
            this.lblTenantName.TextColor = colorQuestionPrimary;
            this.lblTenantName.BackgroundColor = colorTransparent;
            this.lblTenantTelephone.TextColor = colorQuestionPrimary;
            this.lblTenantTelephone.BackgroundColor = colorTransparent;
            this.lblTenantEmail.TextColor = colorLabelEnabled;
            this.lblTenantEmail.BackgroundColor = colorTransparent;
            this.lblWorksRequired.TextColor = colorQuestionPrimary;
            this.lblWorksRequired.BackgroundColor = colorTransparent;
            this.lblIllnessDisability.TextColor = colorQuestionPrimary;
            this.lblIllnessDisability.BackgroundColor = colorTransparent;
            this.lblTenantSignatureDate.TextColor = colorLabelEnabled;
            this.lblTenantSignatureDate.BackgroundColor = colorTransparent;
            this.lblTenantSignature.TextColor = colorLabelEnabled;
            this.lblTenantSignature.BackgroundColor = colorTransparent;
            this.lblRLOName.TextColor = colorQuestionPrimary;
            this.lblRLOName.BackgroundColor = colorTransparent;
            this.lblRLOSignature.TextColor = colorQuestionPrimary;
            this.lblRLOSignature.BackgroundColor = colorTransparent;

            // String.IsNullOrWhiteSpace treats null, "" and "   " alike, so a value of only spaces
            // fails the check.
            if (String.IsNullOrWhiteSpace(this.objData.TenantName)) {
                bOK = false;
                this.lblTenantName.TextColor = UserInterface.objColorFgStatus;
                this.lblTenantName.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (String.IsNullOrWhiteSpace(this.objData.TenantTelephone)) {
                bOK = false;
                this.lblTenantTelephone.TextColor = UserInterface.objColorFgStatus;
                this.lblTenantTelephone.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (String.IsNullOrWhiteSpace(this.objData.WorksRequired)) {
                bOK = false;
                this.lblWorksRequired.TextColor = UserInterface.objColorFgStatus;
                this.lblWorksRequired.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (String.IsNullOrWhiteSpace(this.objData.IllnessDisability)) {
                bOK = false;
                this.lblIllnessDisability.TextColor = UserInterface.objColorFgStatus;
                this.lblIllnessDisability.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // Only a visible pad is checked. When the stored image is shown instead, the signature
            // already exists and passes.
            if (this.objTenantSignature.IsVisible && this.objTenantSignature.IsBlank) {
                bOK = false;
                this.lblTenantSignature.TextColor = UserInterface.objColorFgStatus;
                this.lblTenantSignature.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (String.IsNullOrWhiteSpace(this.objData.RLOName)) {
                bOK = false;
                this.lblRLOName.TextColor = UserInterface.objColorFgStatus;
                this.lblRLOName.BackgroundColor = UserInterface.objColorBgStatus;
            }

            if (this.objRLOSignature.IsVisible && this.objRLOSignature.IsBlank)
            {
                bOK = false;
                this.lblRLOSignature.TextColor = UserInterface.objColorFgStatus;
                this.lblRLOSignature.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // One alert covers all failures. For example, missing name and telephone both get
            // highlighted, and the message appears once.
            if (!bOK) {
                UserInterface.Alert(strMessage, true);
            }

            return bOK;
        }

        protected void ShowHelp_Clicked()
        {
            UserInterface.OpenHelp();
        }

        /// <summary>
        /// Switches back to the pad and sets the flag, so the next save writes a new file over the
        /// old one. The old file stays on disk until that save. The RLO handler below works the
        /// same way.
        /// </summary>
        protected void btnClearTenantSignature_OnButtonClicked(Object sender, EventArgs e)
        {
            this.bChangeTenantSignature = true;

            this.imgTenantSignature.Source = null;
            this.imgTenantSignature.IsVisible = false;
            this.btnClearTenantSignature.IsVisible = false;
            this.objTenantSignature.IsVisible = true;
        }

        protected void btnClearRLOSignature_OnButtonClicked(Object sender, EventArgs e)
        {
            this.bChangeRLOSignature = true;

            this.imgRLOSignature.Source = null;
            this.imgRLOSignature.IsVisible = false;
            this.btnClearRLOSignature.IsVisible = false;
            this.objRLOSignature.IsVisible = true;
        }

        /// <summary>
        /// Saves and, on success, leaves the page. On a failed validation the page stays open, with
        /// the highlighted fields and the alert shown.
        /// </summary>
        protected async void btnSave_OnButtonClicked(Object sender, EventArgs e)
        {
            if (await this.SaveData()) {
                // The address list is told to refresh its selected entry only when it shows stats
                // or a schedule. The master page is refreshed directly when one exists.
                if (General.AddressListShowStats || General.AddressListShowSchedule) {
                    General.AddressListRefresh_SelectedItem = true;
                    if (UserInterface.MasterPage != null) {
                        UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                    }
                }
                // Pops back to the previous page only after the save and the list refresh.
                await this.Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Email is not yet available from this page; it shows the shared work-in-progress alert.
        /// </summary>
        protected void btnEmail_OnButtonClicked(Object sender, EventArgs e)
        {
            UserInterface.Alert_WorkInProgress();
        }

        /// <summary>
        /// Shared by both VR buttons. It records speech, then appends the result to the editor
        /// matched by the sender's Name.
        /// </summary>
        protected async void btnVoiceRecorder_OnButtonClicked(Object sender, EventArgs e)
        {
            ButtonEx btnName = (ButtonEx)sender;
            EditorEx edName = null;
            // Name holds the string passed to CreateButtonVoiceRecorder, which is how the sender
            // is mapped to its editor.
            String strName = btnName.Name;

            String strRecording;
            strRecording = await UserInterface.VoiceRecorder_Start();

            // An empty or whitespace recording counts as nothing recorded. The recorder is
            // finished in both branches, so it is never left running.
            if (!String.IsNullOrWhiteSpace(strRecording)) {
                if (strName == "btnWorksRequired") {
                    edName = this.edWorksRequired;
                }
                else if (strName == "btnIllnessDisability") {
                    edName = this.edIllnessDisability;
                }

                if (edName != null) {
                    // VoiceRecorder_BuildText combines the editor's current text with the new
                    // recording, so a second dictation keeps the earlier text.
                    edName.Text = UserInterface.VoiceRecorder_BuildText(edName.Text, strRecording);                    
                }
                // After the recorder is finished, the recognised text is passed to
                // UserInterface.Speek.
                UserInterface.VoiceRecorder_Finish();
                UserInterface.Speek(strRecording);
            }
            else {
                // Nothing was recognised: the recorder is finished and the not-recorded alert is
                // shown, and neither editor is changed.
                UserInterface.VoiceRecorder_Finish();
                UserInterface.Alert_VoiceRecorder_NotRecorded();
            }
        }
    }
}
