using System;
using System.IO;
using System.Linq;
using Modules = DralaVio.Core.Modules;
using Xamarin.Forms;
using Switch = Xamarin.Forms.Switch;
using System.Diagnostics;
using DralaVio.Common;
using DralaVio.Core;
using DralaVio.Access;
using DralaVio.Access.Entities;

namespace DralaVio.Pages
{
    /// <summary>
    /// Description for WorksProgrammePage.
    /// </summary>
    public partial class WorksProgrammePage : ContentPage
    {
        /// <summary>
        /// The string cl ass name
        /// </summary>
        public const string strClassName = "AppointmentsPage.xaml.cs";

        /// <summary>
        /// The CRGB label width
        /// </summary>
        private const double dblWidthLabel = 225d;
        /// <summary>
        /// The CRGB entry width
        /// </summary>
        private const double dblWidthEntry = 500d;
        /// <summary>
        /// The CRGB entry width UPRN
        /// </summary>
        private const double dblWidthEntry_UPRN = 250d;

        #region DATA

        /// <summary>
        /// The object module
        /// </summary>
        Address objModule = null;
        /// <summary>
        /// The object data
        /// </summary>
        EntityAppointment objDataAppt = null;
        /// <summary>
        /// The b initialized
        /// </summary>
        bool bInitialized = false;
        /// <summary>
        /// The b found
        /// </summary>
        bool bAppointmentFound = false;

        #endregion
        #region DISPLAY

        /// <summary>
        /// The int row
        /// </summary>
        int intRow = 0;
        /// <summary>
        /// The object scroll view content
        /// </summary>
        ScrollView objScrollViewContent = null;
        /// <summary>
        /// The object stack layout content
        /// </summary>
        StackLayout objStackLayoutContent = null;
        /// <summary>
        /// The object stack layout main
        /// </summary>
        StackLayout objStackLayoutMain = null;

        /// <summary>
        /// The object show help
        /// </summary>
        ToolbarItem objShowHelp = null;

        /// <summary>
        /// The object grid address
        /// </summary>
        Grid objGridAddress = null;
        /// <summary>
        /// The object grid appt
        /// </summary>
        Grid objGridAppt = null;
        /// <summary>
        /// The object grid footer
        /// </summary>
        Grid objGridFooter = null;

        // Header Labels
        /// <summary>
        /// The label header address
        /// </summary>
        Label lblHeaderAddress = null;
        /// <summary>
        /// The label up RN
        /// </summary>
        LabelEx lblUPRN = null;
        /// <summary>
        /// The entity up RN
        /// </summary>
        EntryEx entUPRN = null;
        /// <summary>
        /// The label address
        /// </summary>
        LabelEx lblAddress = null;
        /// <summary>
        /// The entity address
        /// </summary>
        EntryEx entAddress = null;

        /// <summary>
        /// The label header general
        /// </summary>
        Label lblHeaderGeneral = null;
        /// <summary>
        /// The label appointment date
        /// </summary>
        Label lblAppointmentDate = null;
        /// <summary>
        /// The date picker appointment date
        /// </summary>
        DatePickerEx dpAppointmentDate = null;
        /// <summary>
        /// The label am pm
        /// </summary>
        Label lblAmPm = null;
        /// <summary>
        /// The button am pm
        /// </summary>
        ButtonEx btnAmPm = null;
        /// <summary>
        /// The label am pm number
        /// </summary>
        Label lblAmPmNumber = null;
        /// <summary>
        /// The entity am pm number
        /// </summary>
        EntryEx entAmPmNumber = null;
        /// <summary>
        /// The label visited
        /// </summary>
        Label lblVisited = null;
        /// <summary>
        /// The switch visited
        /// </summary>
        Switch swVisited = null;

        /// <summary>
        /// The button save
        /// </summary>
        ButtonEx btnSave = null;
        /// <summary>
        /// The button cancel
        /// </summary>
        ButtonEx btnCancel = null;

        /// <summary>
        /// The label status
        /// </summary>
        Label lblStatus = null;

        #endregion

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Makes this page the current module page again each time it comes back into view,
            // such as after a page pushed on top of it is popped.
            UserInterface.ModulePage = this;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared on leaving so nothing keeps this page as the current module page while it is
            // off screen.
            UserInterface.ModulePage = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorksProgrammePage"/> class.
        /// </summary>
        /// <param name="module">The module.</param>
        public WorksProgrammePage(Address module)
        {
            //
            // Initial
            //

            InitializeComponent();
            // Busy is held for the whole build and initial data load, and cleared at the end of
            // the constructor.
            IsBusy = true;
            BindingContext = module;
            objModule = module;
            // Set here as well as in OnAppearing so that the current module page already points at
            // this page while the constructor is still running.
            UserInterface.ModulePage = this;
            bAppointmentFound = false;

            /////////////////////////////////////////////////////////////////////
            // PROCESS
            /////////////////////////////////////////////////////////////////////

            Title = "Works Programme";

            // Tool Bar Items
            ToolbarItems.Add(new ToolbarItem() { Text = Device.OnPlatform<string>("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) });
            objShowHelp = new ToolbarItem() {Text = "Help", Command = new Command(ShowHelp_Clicked)};
            ToolbarItems.Add(objShowHelp);

            // GRIDS

            // Apartment Address Grid
            objGridAddress = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = {
                                     new RowDefinition {Height = 40},
                                     new RowDefinition {Height = GridLength.Auto},
                                     new RowDefinition {Height = GridLength.Auto},
                                     new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                                 },
                ColumnDefinitions = {
                                        new ColumnDefinition {Width = new GridLength(dblWidthLabel)}, 
                                        new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star) }
                                    },
                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = UserInterface.objColorGrid
            };

            // Every grid starts counting rows from 0; intRow is only a running cursor while
            // building each grid.
            intRow = 0;

            // Create the Address Label for input 
            lblHeaderAddress = UserInterface.CreateLabelHeader("Property Address Details");
            // Spans columns 0 to 2 (exclusive), so the header covers both the label and the entry
            // column.
            objGridAddress.Children.Add(lblHeaderAddress, 0, 2, intRow, intRow + 1);
            intRow++;

            // Create the UPRN Label
            lblUPRN = UserInterface.CreateLabelEx("Unique Property Reference Number (UPRN) :");
            lblUPRN.IsEnabled = false;
            objGridAddress.Children.Add(lblUPRN, 0, intRow);
            //Create the UPRN Entry for input 
            entUPRN = UserInterface.CreateEntryText(dblWidthEntry_UPRN, false);
            entUPRN.IsEnabled = false;
            objGridAddress.Children.Add(entUPRN, 1, intRow);
            intRow++;

            // Create the Address Shading
            BoxView objShading = UserInterface.CreateShading();
            // The shading is added before the label and entry in the same cell, so it is drawn
            // underneath them.
            objGridAddress.Children.Add(objShading, 0, 2, intRow, intRow + 1);
            // Create the Address Label
            lblAddress = UserInterface.CreateLabelEx("Property Address :");
            lblAddress.IsEnabled = false;
            objGridAddress.Children.Add(lblAddress, 0, intRow);
            //Create the Address Entry for input 
            entAddress = UserInterface.CreateEntryText(dblWidthEntry, false);
            entAddress.IsEnabled = false;
            // intRow is not advanced after the last address row; it is reset to 0 for the next
            // grid.
            objGridAddress.Children.Add(entAddress, 1, intRow);

            // Apartment General Grid
            objGridAppt = new Grid
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                RowDefinitions = {
                                     new RowDefinition {Height = new GridLength(1, GridUnitType.Absolute)},
                                     new RowDefinition {Height = new GridLength(40, GridUnitType.Absolute)},
                                     new RowDefinition {Height = GridLength.Auto},
                                     new RowDefinition {Height = GridLength.Auto},                                     
                                     new RowDefinition {Height = GridLength.Auto},
                                     new RowDefinition {Height = GridLength.Auto},
                                     new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                                 },
                ColumnDefinitions = {
                                         new ColumnDefinition {Width = new GridLength(dblWidthLabel)}, 
                                         new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star) }
                                     },
                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = UserInterface.objColorGrid
            };

            // Row 0 of this grid is the 1-unit absolute row that holds the separator, and row 1 is
            // the 40-unit header row.
            intRow = 0;

            // Add a top separator
            BoxView objHorizontalSeparator_01 = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 1);
            objGridAppt.Children.Add(objHorizontalSeparator_01, 0, 2, intRow, intRow + 1);
            intRow++;

            // Create the General Label
            lblHeaderGeneral = UserInterface.CreateLabelHeader("Apppointment Details");
            objGridAppt.Children.Add(lblHeaderGeneral, 0, 2, intRow, intRow + 1);
            intRow++;

            // Create the Appointment Date Label
            lblAppointmentDate = UserInterface.CreateLabel("*Appointment Date :");
            lblAppointmentDate.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAppt.Children.Add(lblAppointmentDate, 0, intRow);
            // Create the Appointment Date Entry for input 
            dpAppointmentDate = UserInterface.CreateDatePicker(dblWidthEntry_UPRN);
            objGridAppt.Children.Add(dpAppointmentDate, 1, intRow);
            intRow++;

            // Create the AM PM Shading
            objShading = UserInterface.CreateShading();
            objGridAppt.Children.Add(objShading, 0, 2, intRow, intRow + 1);
            // Create the AM PM Label
            lblAmPm = UserInterface.CreateLabel("*Appointment Time :");
            lblAmPm.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAppt.Children.Add(lblAmPm, 0, intRow);
            //Create the AM PM Entry for input 
            btnAmPm = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, dblWidthEntry_UPRN);
            btnAmPm.Clicked += btnAmPm_OnButtonClicked;
            objGridAppt.Children.Add(btnAmPm, 1, intRow);
            intRow++;

            // Create the AM PM Number Label
            lblAmPmNumber = UserInterface.CreateLabel("*Appointment Number :");
            lblAmPmNumber.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAppt.Children.Add(lblAmPmNumber, 0, intRow);
            //Create the AM PM Number Entry for input 
            entAmPmNumber = UserInterface.CreateEntryNumeric(dblWidthEntry_UPRN);
            objGridAppt.Children.Add(entAmPmNumber, 1, intRow);
            intRow++;

            // Create the Appointment Visited Shading
            objShading = UserInterface.CreateShading();
            objGridAppt.Children.Add(objShading, 0, 2, intRow, intRow + 1);
            // Create the Appointment Visited Label
            lblVisited = UserInterface.CreateLabel("Visited :");
            objGridAppt.Children.Add(lblVisited, 0, intRow);
            //Create the Appointment Visited Entry for input 
            swVisited = UserInterface.CreateSwitch(false);
            objGridAppt.Children.Add(swVisited, 1, intRow);

            // Create Save/Cancel Buttons
            objGridFooter = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions = {
                                      new RowDefinition {Height = new GridLength(1, GridUnitType.Absolute)},
                                      new RowDefinition {Height = new GridLength(Device.OnPlatform<int>(44, 54, 54), GridUnitType.Absolute)}
                                 },
                ColumnDefinitions = {
                                         new ColumnDefinition {Width = new GridLength(120, GridUnitType.Absolute)},   
                                         new ColumnDefinition {Width = new GridLength(120, GridUnitType.Absolute)},
                                         new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star) },
                                         new ColumnDefinition {Width = GridLength.Auto}
                                    },
                RowSpacing = Device.OnPlatform<int>(2, 2, 2),
                ColumnSpacing = Device.OnPlatform<int>(2, 3, 3),
                Padding = new Thickness(Device.OnPlatform<int>(2, 3, 3), 0, 10, 0),
                BackgroundColor = UserInterface.objColorBgHeader
            };

            intRow = 0;

            // create the top 
            BoxView objHorizontalSeparator_02 = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // Spans all four footer columns: 0 to 4, exclusive.
            objGridFooter.Children.Add(objHorizontalSeparator_02, 0, 4, intRow, intRow + 1);
            intRow++;

            //Save button in col 0 row 1
            btnSave = UserInterface.CreateButtonNav("Save", false, 120);
            btnSave.Clicked += btnSave_OnButtonClicked;
            objGridFooter.Children.Add(btnSave, 0, intRow);

            //Create the Status Label for input 
            lblStatus = UserInterface.CreateLabel("(*) ALL Marked Fields Require Data Input");
            lblStatus.TextColor = UserInterface.objColorQuestionPrimary;
            // Column 3 is the Auto-width column, so the status text is sized to fit, right of the
            // star column.
            objGridFooter.Children.Add(lblStatus, 3, intRow);

            // Create Main Content Area
            objStackLayoutContent = new StackLayout
            {
                Children = { objGridAddress, objGridAppt },
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };

            objScrollViewContent = new ScrollView
            {
                Orientation = ScrollOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,

                Content = objStackLayoutContent
            };

            // Create Main Content Area
            objStackLayoutMain = new StackLayout
            {
                Children = { objScrollViewContent, objGridFooter },
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };

            // Set Content
            Content = objStackLayoutMain;

            // Show Survey
            GetData();

            // Set object properties
            bInitialized = false;

            //
            // BODY
            //

            //
            // Check to determine whether the page is initialized.
            //
            bInitialized = true;

            // Subscribed only after the content is built and the data is shown.
            SizeChanged += Page_SizeChanged;
            IsBusy = false;
        }

        /// <summary>
        /// Changes the dimensions.
        /// </summary>
        private void ChangeDimensions()
        {
            var dblWidth = Width;
            var dblHeight = Height;
        }

        /// <summary>
        /// Handles the SizeChanged event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void Page_SizeChanged(object sender, EventArgs e)
        {
            //
            // Adjust the Dimensions.
            //
            ChangeDimensions(); 
        }

        // GET/SHOW DATA

        /// <summary>
        /// Gets the data.
        /// </summary>
        private void GetData()
        {
            int intPropertyId = objModule.Id;

            // Appointments are matched by property id; if more than one matches, only the first is
            // edited and updated.
            var arrSurvey = LifespanTableAccess<EntityAppointment>.Create().Find(f => f.PropertyId == intPropertyId);

            if (arrSurvey.Count > 0)
            {
                // This flag decides between Update and Insert when the appointment is saved.
                bAppointmentFound = true;
                objDataAppt = arrSurvey.First();
            }
            else
            {
                bAppointmentFound = false;
                objDataAppt = new EntityAppointment();

                // AppointmentId 0 together with bAppointmentFound = false marks a record that has
                // not yet been inserted.
                objDataAppt.AppointmentId = 0;
                objDataAppt.PropertyId = objModule.Id;
                objDataAppt.AppointmentDate = DateTime.Now;
                // The placeholder is the same text the AM/PM button starts with.
                objDataAppt.AmPm = "(NOT RECORDED)";
                // Zero is the "not set" value; ValidateData rejects it, so the user must enter a
                // slot number before a new record can be saved.
                objDataAppt.AmPmNumber = 0;
                objDataAppt.Visited = false;
            }

            // Show
            ShowData();
        }

        /// <summary>
        /// Shows the data.
        /// </summary>
        private void ShowData()
        {
            // Show Data 
            // Survey
            entUPRN.Text = objModule.UPRN;
            entAddress.Text = objModule.FormattedAddress;

            // A new record defaults to the current date and time, so the picker starts on today.
            dpAppointmentDate.Date = objDataAppt.AppointmentDate;

            btnAmPm.Text = objDataAppt.AmPm;
            entAmPmNumber.Text = objDataAppt.AmPmNumber.ToString();

            swVisited.IsToggled = objDataAppt.Visited;
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        private bool SaveData()
        {
            // The screen values are copied into objDataAppt before validation, so the record
            // already holds the edits even when validation fails and nothing is saved.
            SetData();

            bool bSuccessful = ValidateData();

            if (bSuccessful)
            {
                SaveAppointment();
            }

            return bSuccessful;
        }

        // SET DATA

        /// <summary>
        /// Sets the data.
        /// </summary>
        private void SetData()
        {
            objDataAppt.PropertyId = objModule.Id;
            objDataAppt.AppointmentDate = dpAppointmentDate.Date;
            objDataAppt.AmPm = btnAmPm.Text;
            int intAmPmNumber;
            // Text that will not parse, including empty text, leaves 0, which validation then
            // rejects.
            int.TryParse(entAmPmNumber.Text, out intAmPmNumber);
            objDataAppt.AmPmNumber = intAmPmNumber;
            objDataAppt.Visited = swVisited.IsToggled;
        }

        /// <summary>
        /// Saves the appointment.
        /// </summary>
        private void SaveAppointment()
        {
            // Insert/Update the Appointment DB Table
            var objFormDBAccess = LifespanTableAccess<EntityAppointment>.Create();

            // After a first successful Insert the flag is not changed here, but the page is popped
            // straight after a save.
            if (bAppointmentFound)
            {
                objFormDBAccess.Update(objDataAppt);
            }
            else
            {
                objFormDBAccess.Insert(objDataAppt);
            }
        }

        // VALIDATE DATA

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <returns></returns>
        private bool ValidateData()
        {
            //
            // Set Default Conditions.
            //
            Color objTextDefault = UserInterface.objColorLabelEnabled;
            // Every label is reset before the checks, so highlights from an earlier failed save
            // are cleared when the fields are checked again.
            Color objBackroundDefault = Color.Transparent;

            // Error Message
            string strError = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";

            //
            // Check Conditions.
            //
            bool bValid = true;

            // Reset colors to defaults
            lblAppointmentDate.TextColor = objTextDefault;
            lblAppointmentDate.BackgroundColor = objBackroundDefault;

            lblAmPm.TextColor = objTextDefault;
            lblAmPm.BackgroundColor = objBackroundDefault;

            lblAmPmNumber.TextColor = objTextDefault;
            lblAmPmNumber.BackgroundColor = objBackroundDefault;

            lblVisited.TextColor = objTextDefault;
            lblVisited.BackgroundColor = objBackroundDefault;

            // Check relevant data fields

            var objAppointmentDate = objDataAppt.AppointmentDate;

            // Check AmPm field
            if (UserInterface.IsStringInvalid(objDataAppt.AmPm, true))
            {
                // Only AmPm and AmPmNumber are checked; the date and Visited can never fail, even
                // though the date label is marked as required.
                bValid = false;
                lblAmPm.TextColor = UserInterface.objColorFgStatus;
                lblAmPm.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // Check AmPmNumber field
            if (objDataAppt.AmPmNumber == 0)
            {
                bValid = false;
                lblAmPmNumber.TextColor = UserInterface.objColorFgStatus;
                lblAmPmNumber.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // If only a few fields are invalid then...
            if (!bValid)
            {
                // Alert the User
                UserInterface.Alert(strError, true);
            }

            return bValid;
        }

        /// Show Help
        /// <summary>
        /// Shows the help_ clicked.
        /// /// </summary>
        protected void ShowHelp_Clicked()
        {
            // Open the Help
            UserInterface.OpenHelp();
        }

        /// <summary>
        /// Handles the OnButtonClicked event of the AmPm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected async void btnAmPm_OnButtonClicked(object sender, EventArgs e)
        {
            // The user picks either AM or PM; if the sheet is cancelled, the button keeps its
            // previous text.
            var strResult = await DralaVio.Common.UserInterface.ActionSheet_Select("SELECT AN APPOINTMENT TIME", new string[] { "AM", "PM" });

            // Determine if we did not cancel
            if (UserInterface.IsActionValid(strResult))
            {
                // Show the selection result
                btnAmPm.Text = strResult;
            }
        }

        /// <summary>
        /// Handles the OnButtonClicked event of the Save control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnSave_OnButtonClicked(object sender, EventArgs e)
        {
            // Save the data
            if (SaveData())
            {
                // Refresh the Owner Data
                if (Modules.General.AddressListShowAppointments || Modules.General.AddressListShowSchedule)
                {
                    // The refresh flag is raised only when the address list is showing the
                    // appointments or the schedule.
                    Modules.General.AddressListRefresh_SelectedItem = true;

                    if(UserInterface.MasterPage != null)
                    {
                        UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                    }
                }

                // The page is popped only after a successful save; a failed validation leaves the
                // user on the page to correct the highlighted fields.
                Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Handles the OnButtonClicked event of the Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void btnCancel_OnButtonClicked(object sender, EventArgs e)
        {
            // Leaves without saving, but SetData has already written to objDataAppt if an earlier
            // save attempt failed validation.
            Navigation.PopAsync();
        }
    }
}
