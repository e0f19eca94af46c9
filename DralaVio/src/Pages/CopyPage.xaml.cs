/*
 * Builds a two-pane page that copies data from one property (the Address passed in) onto other
 * properties the user picks. The left pane shows the source UPRN and address with module switches,
 * the right pane lists each other address from the master page's address list with per-row
 * selection, and a footer holds Save and two running counts. Save runs SaveData, which validates,
 * asks for confirmation, then for each selected target moves its survey type to the "Cloned"
 * location, records the source UPRN in a "Cloned From" attribute and, when the attributes switch
 * is on, copies cloneable non-mandatory property attributes with their work rows. Switch and list
 * events feed ChangeStatus, which rewrites the footer counts, and the page registers itself as
 * UserInterface.ModulePage while shown.
 */
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core;
using DralaVio.Core.Modules;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaVio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CopyPage : ContentPage
    {
        public const string strClassName = "CopyPage.xaml.cs";

        //-----------------------------------------------------
        // Variables
        //-----------------------------------------------------

        private const double dblWidthLabel = 100;
        /// <summary>
        /// Fixed widths for the source UPRN and address entries; dblWidthAddress also sets the
        /// target grid's address column until Page_SizeChanged replaces it with 400 or 275.
        /// </summary>
        private const double dblWidthUPRN = 200;
        private const double dblWidthAddress = 350;

        /// <summary>
        /// The source property; its Id, UPRN and FormattedAddress feed ShowData, SaveData and the
        /// exclusion of its own row in lvAddresses_Fill.
        /// </summary>
        private Address objModule;
        private bool bInitialized = false;
        /// <summary>
        /// Row cursor for building the grids: each grid section resets it to 0 and advances it as
        /// rows are filled, so adding a row means adding a RowDefinition and keeping the increments
        /// in step.
        /// </summary>
        private int intRow;

        private StackLayout objStackLayoutLeft;
        private ScrollView objScrollViewLeft;
        private StackLayout objStackLayoutRight;
        private StackLayout objStackLayoutContent;
        private StackLayout objStackLayoutMain;

        private ToolbarItem objShowHelp;

        private Grid objGridSource, objGridTarget, objGridFooter;

        private Label lblHeaderSource;
        private Label lblUPRN_Source;
        private EntryEx entUPRN_Source;
        private Label lblAddress_Source;
        private EntryEx entAddress_Source;

        private Label lblHeaderOptions;
        private Switch swSelectAll;
        private LabelEx lblSelectAll;

        /// <summary>
        /// Module switches; the constructor disables SHQS, Energy, Fire and Photos, and swSelectAll
        /// drives only the four that stay enabled.
        /// </summary>
        private LabelEx lblCopyPA;
        private Switch swCopyPA;
        private ButtonEx btnSelectPA;
        private LabelEx lblCopyDH;
        private Switch swCopyDH;
        private LabelEx lblCopyWHQS;
        private Switch swCopyWHQS;
        private LabelEx lblCopySHQS;
        private Switch swCopySHQS;
        private LabelEx lblCopyEnergy;
        private Switch swCopyEnergy;
        private LabelEx lblCopyFRA;
        private Switch swCopyFRA;
        private LabelEx lblCopyARA;
        private Switch swCopyARA;
        private LabelEx lblCopyPhotos;
        private Switch swCopyPhotos;

        private Label lblHeaderTarget;
        private Switch swCopyAll;
        private LabelEx lblCopyAll;

        private ListView lvAddresses;
        /// <summary>
        /// Backing collection for lvAddresses; each item's Selected flag, not the ListView
        /// selection, marks a property as a copy target.
        /// </summary>
        private ObservableCollection<ViewModels.AddressCellData> lstAddresses;

        private ButtonEx btnSave;
        private BoxView objSeparatorPA;
        private Label lblCountPA;
        private BoxView objSeparatorAddresses;
        private Label lblCountAddresses;

        /// <summary>
        /// Re-registers the page as UserInterface.ModulePage each time it is shown, since
        /// OnDisappearing clears it, and refreshes only the attribute count.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            UserInterface.ModulePage = this;
            ChangeStatus(true, false);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            UserInterface.ModulePage = null;
        }

        /// <summary>
        /// Builds the three grids in code, nests them into the page, then loads the source details
        /// and the target list; IsBusy stays true until every step has run.
        /// </summary>
        public CopyPage(Address module)
        {
            InitializeComponent ();

            IsBusy = true;

            BindingContext = module;
            objModule = module;

            UserInterface.ModulePage = this;
            Title = "Copy the Selected Property";

            // Device.OnPlatform takes iOS, Android and Windows Phone values in that order, so iOS
            // and Windows Phone show a text bar and Android shows the separator image.
            ToolbarItems.Add(new ToolbarItem { Text = Device.OnPlatform("|", null, "|"), Icon = (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null) });

            ToolbarItems.Add(objShowHelp = new ToolbarItem { Text = "Help", Command = new Command(ShowHelp_Clicked) });

            //--------------------
            // Source
            //--------------------

            objGridSource = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(5, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },

                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(44, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },

                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },

                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = UserInterface.objColorGrid
            };

            //--------------------
            // Address Details
            //--------------------
            intRow = 0;

            // Rows used below: 0 header, 1 UPRN, 2 address, 3 the 5-unit gap, 4 separator, 5
            // Modules header, 6 separator, then rows 7 to 14 for the eight module switches; the
            // 44-unit row 15 and the star row 16 stay empty.
            lblHeaderSource = UserInterface.CreateLabelHeader("Copy From");
            // A right bound of 2 (exclusive) makes the header span both the label and entry
            // columns.
            objGridSource.Children.Add(lblHeaderSource, 0, 2, intRow, intRow + 1); // Column/Span, Row
            intRow++;

            lblUPRN_Source = UserInterface.CreateLabel("UPRN :");
            objGridSource.Children.Add(lblUPRN_Source, 0, intRow);
            entUPRN_Source = UserInterface.CreateEntryText(dblWidthUPRN);
            // The source fields are display only; the entries are disabled so the UPRN and address
            // can't be edited here.
            entUPRN_Source.IsEnabled = false;
            objGridSource.Children.Add(entUPRN_Source, 1, intRow);
            intRow++;

            // Shading is added before the row's label and entry so it renders behind them; shaded
            // rows 2, 8, 10, 12 and 14 alternate with plain ones.
            objGridSource.Children.Add(UserInterface.CreateShading(), 0, 2, intRow, intRow + 1);

            lblAddress_Source = UserInterface.CreateLabel("Address :");
            objGridSource.Children.Add(lblAddress_Source, 0, intRow);
            entAddress_Source = UserInterface.CreateEntryText(dblWidthAddress);
            entAddress_Source.IsEnabled = false;
            objGridSource.Children.Add(entAddress_Source, 1, intRow);
            // Skips row 3, the 5-unit spacer, and lands on the separator in row 4.
            intRow += 2;

            objGridSource.Children.Add(UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparator, 1), 0, 2, intRow, intRow + 1);
            intRow++;

            //--------------------
            // Modules
            //--------------------

            lblHeaderOptions = UserInterface.CreateLabelHeader("Modules");
            // The Modules header and the select-all switch share row 5; the switch and its label
            // both sit in column 1, with the label shifted 60 units right so it reads beside the
            // switch.
            objGridSource.Children.Add(lblHeaderOptions, 0, 2, intRow, intRow + 1);

            swSelectAll = UserInterface.CreateSwitch();
            swSelectAll.VerticalOptions = LayoutOptions.CenterAndExpand;
            swSelectAll.Toggled += swSelectAll_Toggled;
            objGridSource.Children.Add(swSelectAll, 1, intRow);
            lblSelectAll = UserInterface.CreateLabelEx("(Select All)");
            lblSelectAll.TextColor = UserInterface.objColorDralaVio;
            lblSelectAll.TranslationX = 60;
            objGridSource.Children.Add(lblSelectAll, 1, intRow);
            intRow++;

            objGridSource.Children.Add(UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 1), 0, 2, intRow, intRow + 1);
            intRow++;

            lblCopyPA = UserInterface.CreateLabelEx("Attributes :");
            objGridSource.Children.Add(lblCopyPA, 0, intRow);
            swCopyPA = UserInterface.CreateSwitch();
            swCopyPA.VerticalOptions = LayoutOptions.CenterAndExpand;
            // Toggling this switch shows or hides btnSelectPA and refreshes the attribute count
            // through swCopyPA_Toggled.
            swCopyPA.Toggled += swCopyPA_Toggled;
            objGridSource.Children.Add(swCopyPA, 1, intRow);

            btnSelectPA = UserInterface.CreateButtonActionList("Select Attributes");
            btnSelectPA.HorizontalOptions = LayoutOptions.Start;
            btnSelectPA.TranslationX = 60;
            btnSelectPA.TextAlign = "center";
            // Hidden until swCopyPA is on; it shares row 7 with the switch, shifted 60 units right
            // to clear it.
            btnSelectPA.IsVisible = false;
            btnSelectPA.Clicked += btnSelectPA_OnButtonClicked;
            objGridSource.Children.Add(btnSelectPA, 1, intRow);
            intRow++;

            objGridSource.Children.Add(UserInterface.CreateShading(), 0, 2, intRow, intRow + 1);

            lblCopyDH = UserInterface.CreateLabelEx("DH :");
            objGridSource.Children.Add(lblCopyDH, 0, intRow);
            swCopyDH = UserInterface.CreateSwitch();
            swCopyDH.VerticalOptions = LayoutOptions.CenterAndExpand;
            objGridSource.Children.Add(swCopyDH, 1, intRow);
            intRow++;

            lblCopyWHQS = UserInterface.CreateLabelEx("WHQS :");
            objGridSource.Children.Add(lblCopyWHQS, 0, intRow);
            swCopyWHQS = UserInterface.CreateSwitch();
            swCopyWHQS.VerticalOptions = LayoutOptions.CenterAndExpand;
            objGridSource.Children.Add(swCopyWHQS, 1, intRow);
            intRow++;

            objGridSource.Children.Add(UserInterface.CreateShading(), 0, 2, intRow, intRow + 1);

            lblCopySHQS = UserInterface.CreateLabelEx("SHQS :");
            // SHQS, Energy, Fire and Photos rows are built with both label and switch disabled,
            // and swSelectAll does not set them.
            lblCopySHQS.IsEnabled = false;
            objGridSource.Children.Add(lblCopySHQS, 0, intRow);
            swCopySHQS = UserInterface.CreateSwitch();
            swCopySHQS.VerticalOptions = LayoutOptions.CenterAndExpand;
            swCopySHQS.IsEnabled = false;
            objGridSource.Children.Add(swCopySHQS, 1, intRow);
            intRow++;

            lblCopyEnergy = UserInterface.CreateLabelEx("Energy :");
            lblCopyEnergy.IsEnabled = false;
            objGridSource.Children.Add(lblCopyEnergy, 0, intRow);
            swCopyEnergy = UserInterface.CreateSwitch();
            swCopyEnergy.VerticalOptions = LayoutOptions.CenterAndExpand;
            swCopyEnergy.IsEnabled = false;
            objGridSource.Children.Add(swCopyEnergy, 1, intRow);
            intRow++;

            objGridSource.Children.Add(UserInterface.CreateShading(), 0, 2, intRow, intRow + 1);

            lblCopyFRA = UserInterface.CreateLabelEx("Fire :");
            lblCopyFRA.IsEnabled = false;
            objGridSource.Children.Add(lblCopyFRA, 0, intRow);
            swCopyFRA = UserInterface.CreateSwitch();
            swCopyFRA.VerticalOptions = LayoutOptions.CenterAndExpand;
            swCopyFRA.IsEnabled = false;
            objGridSource.Children.Add(swCopyFRA, 1, intRow);
            intRow++;

            lblCopyARA = UserInterface.CreateLabelEx("Asbestos :");
            objGridSource.Children.Add(lblCopyARA, 0, intRow);
            swCopyARA = UserInterface.CreateSwitch();
            swCopyARA.VerticalOptions = LayoutOptions.CenterAndExpand;
            objGridSource.Children.Add(swCopyARA, 1, intRow);
            intRow++;

            objGridSource.Children.Add(UserInterface.CreateShading(), 0, 2, intRow, intRow + 1);

            lblCopyPhotos = UserInterface.CreateLabelEx("Photos :");
            lblCopyPhotos.IsEnabled = false;
            objGridSource.Children.Add(lblCopyPhotos, 0, intRow);
            swCopyPhotos = UserInterface.CreateSwitch();
            swCopyPhotos.VerticalOptions = LayoutOptions.CenterAndExpand;
            swCopyPhotos.IsEnabled = false;
            objGridSource.Children.Add(swCopyPhotos, 1, intRow);

            //--------------------
            // Target
            //--------------------

            objGridTarget = new Grid
            {
                VerticalOptions = LayoutOptions.Fill,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(dblWidthAddress, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                },
                Padding = new Thickness(10, 10, 10, 10),
                BackgroundColor = UserInterface.objColorGrid
            };

            // Target grid rows: 0 is the header with its select-all switch, 1 the separator, 2 the
            // address list.
            intRow = 0;

            lblHeaderTarget = UserInterface.CreateLabelHeader("Copy To");
            objGridTarget.Children.Add(lblHeaderTarget, 0, intRow);
            swCopyAll = UserInterface.CreateSwitch();
            swCopyAll.HorizontalOptions = LayoutOptions.EndAndExpand;
            swCopyAll.VerticalOptions = LayoutOptions.CenterAndExpand;
            swCopyAll.TranslationX = -5;
            swCopyAll.Toggled += swCopyAll_Toggled;
            objGridTarget.Children.Add(swCopyAll, 1, intRow);
            lblCopyAll = UserInterface.CreateLabelEx("(Select All)");
            lblCopyAll.TextColor = UserInterface.objColorDralaVio;
            lblCopyAll.HorizontalOptions = LayoutOptions.EndAndExpand;
            // The switch and this label both align to the end of column 1; the -70 shift puts the
            // label to the left of the switch, which itself moves 5 units in.
            lblCopyAll.TranslationX = -70;
            objGridTarget.Children.Add(lblCopyAll, 1, intRow);
            intRow++;

            objGridTarget.Children.Add(UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 1), 0, 2, intRow, intRow + 1);

            // Each row is rendered by ViewModels.AddressCell from an AddressCellData item; because
            // lstAddresses is observable, lvAddresses_Fill can clear and refill it after
            // ItemsSource is set.
            var template = new DataTemplate(typeof(ViewModels.AddressCell));
            lstAddresses = new ObservableCollection<ViewModels.AddressCellData>();
            intRow++;

            lvAddresses = UserInterface.CreateListView(0);

            lvAddresses.ItemTemplate = template;
            lvAddresses.ItemsSource = lstAddresses;
            lvAddresses.HorizontalOptions = LayoutOptions.FillAndExpand;
            lvAddresses.VerticalOptions = LayoutOptions.FillAndExpand;

            lvAddresses.ItemTapped += lvAddresses_ItemTapped;

            // Spans columns 0 and 1 only, leaving the star column empty.
            objGridTarget.Children.Add(lvAddresses, 0, 2, intRow, intRow + 1);

            //--------------------
            // Footer
            //--------------------

            objGridFooter = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(Device.OnPlatform(44, 54, 54), GridUnitType.Absolute) }  // Navigation Buttons
                },

                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Absolute) },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                BackgroundColor = UserInterface.objColorBgHeader,
                RowSpacing = Device.OnPlatform(2, 2, 2),
                ColumnSpacing = Device.OnPlatform(2, 3, 3),
                Padding = new Thickness(Device.OnPlatform(2, 3, 3), 0, 10, 0)
            };

            //--------------------
            // Navigation buttons
            //--------------------

            intRow = 0;

            // Row 0 is a one-unit separator across all six columns; row 1 holds Save in column 0,
            // a star filler in column 1, then separator, attribute count, separator and address
            // count in columns 2 to 5.
            objGridFooter.Children.Add(UserInterface.CreateSeparatorHorizontalNavigationButtons(), 0, 6, intRow, intRow + 1);
            intRow++;

            btnSave = UserInterface.CreateButtonNav("Save", false);
            btnSave.Clicked += btnSave_OnButtonClicked;
            objGridFooter.Children.Add(btnSave, 0, intRow);

            objSeparatorPA = UserInterface.CreateSeparatorVerticalNavigationButtons();
            objGridFooter.Children.Add(objSeparatorPA, 2, intRow);

            lblCountPA = UserInterface.CreateLabel("Selected Attributes = 0");
            lblCountPA.TextColor = UserInterface.objColorQuestionPrimary;
            objGridFooter.Children.Add(lblCountPA, 3, intRow);

            objSeparatorAddresses = UserInterface.CreateSeparatorVerticalNavigationButtons();
            objGridFooter.Children.Add(objSeparatorAddresses, 4, intRow);

            lblCountAddresses = UserInterface.CreateLabel("Selected Addresses = 0");
            lblCountAddresses.TextColor = UserInterface.objColorQuestionPrimary;
            objGridFooter.Children.Add(lblCountAddresses, 5, intRow);

            //-----------------
            // Layout Design
            //-----------------

            objStackLayoutLeft = new StackLayout { Children = { objGridSource }, Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };

            // Only the source pane is wrapped in a ScrollView; the target pane relies on the
            // ListView's own scrolling.
            objScrollViewLeft = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill, Content = objStackLayoutLeft };

            objStackLayoutRight = new StackLayout { Children = { objGridTarget }, Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };

            // The horizontal stack puts source and target side by side; objStackLayoutMain then
            // places the footer below them.
            objStackLayoutContent = new StackLayout { Children = { objScrollViewLeft, objStackLayoutRight }, Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            objStackLayoutMain = new StackLayout { Children = { objStackLayoutContent, objGridFooter }, Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };

            Content = objStackLayoutMain;

            //-----------------

            ShowData();

            bInitialized = false;
            lvAddresses_Fill();
            bInitialized = true;

            // The list is published through UserInterface.AddressList, and both footer counts are
            // written once the list holds its items.
            UserInterface.AddressList = lvAddresses;
            ChangeStatus();

            // Hooked after the first fill and count, so it only reacts to later changes on the
            // list.
            lvAddresses.PropertyChanged += lvAddresses_PropertyChanged;

            SizeChanged += Page_SizeChanged;

            //-----------------

            IsBusy = false;
        }

        //--------------------------------------------------------------------

        private void Page_SizeChanged(object sender, EventArgs e)
        {
            double dblSecondColumnWidth;

            // Width greater than Height counts as landscape; equal sides fall to portrait, e.g.
            // 1024 by 768 gives 400 and 768 by 1024 gives 275.
            if (Width > Height)
            {
                // Landscape
                dblSecondColumnWidth = 400;
            }
            else
            {
                // Portrait
                dblSecondColumnWidth = 275;
            }

            // Only the target grid's address column changes; the label column keeps dblWidthLabel.
            objGridTarget.ColumnDefinitions[1].Width = dblSecondColumnWidth;
        }

        private void ShowData()
        {
            entUPRN_Source.Text = objModule.UPRN;
            entAddress_Source.Text = objModule.FormattedAddress;
        }

        /// <summary>
        /// Returns false when validation fails or the user cancels, and true after the copy loop
        /// and success alert; btnSave_OnButtonClicked leaves the page only on true.
        /// </summary>
        private async Task<bool> SaveData()
        {
            int intPropertyId_Target;
            int intPropertyId_Source = objModule.Id;
            string strUPRN_Source = objModule.UPRN;
            // Shared across all targets in the loop; FindSurveyType resets it to 0 before each
            // search.
            int intPropertyLocationId = 0; // Survey Type

            int intCount = 0;
            int intLookupAttributeId;
            int intPropertyAttributeId_Source;

            // ValidateData shows its own alert on failure, so the confirmation is asked only for a
            // valid selection.
            bool bReturn = ValidateData();
            if (bReturn)
            {
                intCount = CountSelectedAddresses();
                // The same count appears in both the confirmation and the success message, e.g.
                // three selected targets give "(3)".
                bReturn = await UserInterface.Alert_Confirm("You have Chosen to Copy Modules from the Selected Property into (" + intCount + ") Other Properties.", "Do you wish to Continue?");
            }

            if (bReturn)
            {
                // Of the module switches, only swCopyPA changes what is written below; the others
                // count only toward ValidateData's check.
                foreach (var objItem in lstAddresses)
                {
                    if (objItem.Selected)
                    {
                        intPropertyId_Target = objItem.PropertyId;

                        // Because FindSurveyType resets the id to 0, a target with no survey-type
                        // row gets 0 here and SaveSurveyTypeAsCloned inserts a new row instead of
                        // reusing the previous target's id.
                        _ = FindSurveyType(intPropertyId_Target, ref intPropertyLocationId);
                        // Moves the target's found survey-type row to the "Cloned" location, or
                        // inserts one when none was found.
                        _ = SaveSurveyTypeAsCloned(intPropertyId_Target, intPropertyLocationId);

                        //----------

                        var objLookupAttributeAccess = Access.LifespanTableAccess<EntityLookupAttribute>.Create();
                        var objPropertyAttributeAccess = Access.LifespanTableAccess<EntityPropertyAttribute>.Create();

                        // sqlText formats the name for the where clause; if no "Cloned From"
                        // lookup attribute exists, this marker step is skipped but the attribute
                        // copy below still runs.
                        string strWhere = "Name = " + Core.Modules.General.sqlText("Cloned From");
                        var objLocations = objLookupAttributeAccess.Select("LookupAttribute", strWhere);
                        if (objLocations.Count > 0)
                        {
                            var objItemLa = objLocations.First<EntityLookupAttribute>();
                            intLookupAttributeId = objItemLa.Id;

                            // Upsert keyed on target property and attribute: an existing marker
                            // gets its Value replaced by the source UPRN, otherwise a row with
                            // empty location fields and ValueId 0 is inserted.
                            var objRecords = objPropertyAttributeAccess.Find(f => (f.PropertyId == intPropertyId_Target && f.AttributeId == intLookupAttributeId));
                            if (objRecords.Count > 0)
                            {
                                var objItemPa = objRecords.First<EntityPropertyAttribute>();
                                objItemPa.Value = strUPRN_Source;
                                objPropertyAttributeAccess.Update(objItemPa);
                            }
                            else
                            {
                                var objItemPa = new EntityPropertyAttribute();
                                objItemPa.Id = 0;
                                objItemPa.PropertyId = intPropertyId_Target;
                                objItemPa.AttributeId = intLookupAttributeId;
                                objItemPa.Location = "";
                                objItemPa.SubLocation = "";
                                objItemPa.ValueId = 0;
                                objItemPa.Value = strUPRN_Source;
                                objPropertyAttributeAccess.Insert(objItemPa);
                            }
                        }

                        if (swCopyPA.IsToggled)
                        {
                            // Reads every attribute row of the source property; each is copied
                            // only if its lookup attribute exists, is not mandatory by name and
                            // has IsCloneable set.
                            var objSourceRecords = objPropertyAttributeAccess.Find(f => (f.PropertyId == intPropertyId_Source));

                            var objJobAccess = Access.LifespanTableAccess<EntityWork>.Create();
                            foreach (EntityPropertyAttribute objSourcePA in objSourceRecords)
                            {
                                bool bCopyTo = false;

                                intLookupAttributeId = objSourcePA.AttributeId;
                                var objLr = objLookupAttributeAccess.Find(f => (f.Id == intLookupAttributeId));
                                if (objLr.Count > 0)
                                {
                                    var objItemLa = objLr.First<EntityLookupAttribute>();

                                    if (!Core.Modules.PropertyAttribute.IsAttributeMandatory(objItemLa.Name))
                                    {
                                        bCopyTo = objItemLa.IsCloneable;
                                    }
                                }

                                if (bCopyTo)
                                {
                                    // The target row is rebuilt from the source's location,
                                    // sublocation, value id and value; an existing row with the
                                    // same attribute keeps its Id and is updated in place,
                                    // otherwise a new row goes in with Id 0.
                                    var objTargetRecords = objPropertyAttributeAccess.Find(f => (f.PropertyId == intPropertyId_Target && f.AttributeId == intLookupAttributeId));
                                    bool bExists = (objTargetRecords.Count > 0);

                                    var objDstPA = new EntityPropertyAttribute();
                                    objDstPA.PropertyId = intPropertyId_Target;
                                    objDstPA.AttributeId = intLookupAttributeId;
                                    objDstPA.Location = objSourcePA.Location;
                                    objDstPA.SubLocation = objSourcePA.SubLocation;
                                    objDstPA.ValueId = objSourcePA.ValueId;
                                    objDstPA.Value = objSourcePA.Value;

                                    if (!bExists)
                                    {
                                        objDstPA.Id = 0;
                                        objPropertyAttributeAccess.Insert(objDstPA);
                                    }
                                    else
                                    {
                                        objDstPA.Id = objTargetRecords.First<EntityPropertyAttribute>().Id;
                                        objPropertyAttributeAccess.Update(objDstPA);
                                    }

                                    intPropertyAttributeId_Source = objSourcePA.Id;
                                    // Work rows hang off the source attribute row's Id and are
                                    // written against the target attribute row's Id.
                                    var objJobsSource = objJobAccess.Find(f => f.PropertyAttributeId == intPropertyAttributeId_Source);
                                    foreach (var objJobSource in objJobsSource)
                                    {
                                        intPropertyAttributeId_Source = objDstPA.Id;
                                        string strWherePA = "PropertyAttributeId = " + intPropertyAttributeId_Source;
                                        // Checks whether the target attribute already has any work
                                        // row; both branches copy the same fields and differ only
                                        // in how the Id is chosen.
                                        bool bJobExists = objJobAccess.HasRecords("Work", strWherePA);

                                        EntityWork objDstJob = new EntityWork();
                                        objDstJob.RateId = objJobSource.RateId;
                                        objDstJob.PropertyAttributeId = intPropertyAttributeId_Source;
                                        objDstJob.Condition = objJobSource.Condition;
                                        objDstJob.Priority = objJobSource.Priority;
                                        objDstJob.Quantity = objJobSource.Quantity;
                                        objDstJob.Cost = objJobSource.Cost;
                                        objDstJob.ActionDate = objJobSource.ActionDate;
                                        objDstJob.Completed = objJobSource.Completed;

                                        if (!bJobExists)
                                        {
                                            objDstJob.Id = 0;
                                            objJobAccess.Insert(objDstJob);
                                        }
                                        else
                                        {
                                            // The target's own work row is overwritten; the source's stays where it is.
                                            objDstJob.Id = objJobAccess.Find(f => f.PropertyAttributeId == intPropertyAttributeId_Source).First().Id;
                                            objJobAccess.Update(objDstJob);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

                UserInterface.Alert("Modules from the Selected Property have been Successfully Copied into (" + intCount + ") Other Properties.");
            }

            return bReturn;
        }

        /// <summary>
        /// Walks the survey-type locations in FindLocations order and stops at the first one the
        /// property has a PropertyLocation row for, returning true and that row's
        /// PropertyLocation_Id; with no match the id stays 0 and the result is false.
        /// </summary>
        private bool FindSurveyType(int intPropertyId, ref int intPropertyLocationId)
        {
            var db = Access.LifespanTableAccess<EntityPropertyLocation>.Create();

            bool bReturn = false;
            // Reset first because SaveData passes the same variable for every target.
            intPropertyLocationId = 0;
            foreach (var objItemLocation in FindLocations())
            {
                var objRecords = db.Find(f => (f.Property_Id == intPropertyId && f.Location_Id == objItemLocation.Id));
                if (objRecords.Count > 0)
                {
                    bReturn = true;
                    var objItemPl = objRecords.First<EntityPropertyLocation>();
                    intPropertyLocationId = objItemPl.PropertyLocation_Id;
                    break;
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Needs a location named "Cloned" in the survey-type group; without it nothing is written
        /// and false comes back.
        /// </summary>
        private bool SaveSurveyTypeAsCloned(int intPropertyId, int intPropertyLocationId)
        {
            int intLocationId = 0;
            bool bExists = false;
            bool bReturn = false;

            var objDbAccess = Access.LifespanTableAccess<EntityPropertyLocation>.Create();

            IList<EntityPropertyLocation> objRecords = null;
            EntityPropertyLocation objItem = null;

            foreach (var objItemLocation in FindLocations())
            {
                if (objItemLocation.Name == "Cloned")
                {
                    intLocationId = objItemLocation.Id;
                    break;
                }
            }

            if (intLocationId > 0)
            {
                // An id of 0 means FindSurveyType found nothing, so no lookup is tried and a new
                // row is inserted.
                if (intPropertyLocationId > 0)
                {
                    objRecords = objDbAccess.Find(f => (f.Property_Id == intPropertyId && f.PropertyLocation_Id == intPropertyLocationId));
                    bExists = (objRecords.Count > 0);
                }
                else
                {
                    bExists = false;
                }

                if (bExists)
                {
                    objItem = objRecords.First<EntityPropertyLocation>();
                    // The existing row keeps its identity and is moved to the Cloned location,
                    // replacing the property's previous survey type.
                    objItem.Location_Id = intLocationId;
                    objDbAccess.Update(objItem);
                }
                else
                {
                    objItem = new EntityPropertyLocation();
                    objItem.Property_Id = intPropertyId;
                    objItem.Location_Id = intLocationId;
                    objDbAccess.Insert(objItem);
                }

                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// Returns the locations of the "Survey Type" group, or an empty list when that group is
        /// missing, so the callers' loops then do nothing.
        /// </summary>
        private IList<EntityLocation> FindLocations()
        {
            EntityLocationGroup objItemLocationGroup;

            var objGroupAccess = Access.LifespanTableAccess<EntityLocationGroup>.Create();
            var objLocationAccess = Access.LifespanTableAccess<EntityLocation>.Create();

            // Every match has the same Name, so the stable sort keeps the store's order and the
            // first match is the one used.
            var objRecords = objGroupAccess.Find(f => (f.Name == "Survey Type")).OrderBy(o => o.Name).ToList();
            IList<EntityLocation> objLocationRecords = new List<EntityLocation>();

            if (objRecords.Count > 0)
            {
                objItemLocationGroup = objRecords.First<EntityLocationGroup>();
                objLocationRecords = objLocationAccess.Find(f => f.Group_Id == objItemLocationGroup.Id);
            }

            return objLocationRecords;
        }
        
        /// <summary>
        /// Checks run in order and only the first failing one is reported: no module switch on,
        /// then attributes switch on with no cloneable attributes, then no address selected.
        /// </summary>
        private bool ValidateData()
        {
            string strMessage = "";

            // Both counts are taken up front, even when an earlier check already fails.
            bool bSelectedPA = (CountSelectedPA() > 0);
            bool bSelectedAddresses = (CountSelectedAddresses() > 0);
            bool bReturn = true;

            if (!swCopyPA.IsToggled && !swCopyDH.IsToggled && !swCopyWHQS.IsToggled && !swCopySHQS.IsToggled && !swCopyEnergy.IsToggled && !swCopyFRA.IsToggled && !swCopyARA.IsToggled && !swCopyPhotos.IsToggled)
            {
                bReturn = false;
                strMessage = "You MUST Select at Least One Module Before Proceeding.";
            }
            else if (swCopyPA.IsToggled && !bSelectedPA)
            {
                bReturn = false;
                strMessage = "You MUST Select at Least One Property Attribute Before Proceeding.";
            }
            else if (!bSelectedAddresses)
            {
                bReturn = false;
                strMessage = "You MUST Select at Least One Property Address Before Proceeding.";
            }

            if (!bReturn)
            {
                UserInterface.Alert(strMessage);
            }

            return bReturn;
        }

        //-------------------------------------------------------------

        protected void ShowHelp_Clicked()
        {
            UserInterface.OpenHelp();
        }

        /// <summary>
        /// Counts lookup attributes with IsCloneable = 1 rather than a per-user choice, and returns
        /// 0 whenever swCopyPA is off; ValidateData and the footer label both depend on this
        /// number.
        /// </summary>
        protected int CountSelectedPA()
        {
            int intRecordCount = 0;

            if (swCopyPA.IsToggled)
            {
                var db = Access.LifespanTableAccess<EntityLookupAttribute>.Create();
                intRecordCount = db.Count("LookupAttribute", "IsCloneable = 1");
            }

            return intRecordCount;
        }

        /// <summary>
        /// Counts items whose Selected flag is set; the ListView's own selection plays no part
        /// because ItemTapped clears it.
        /// </summary>
        protected int CountSelectedAddresses()
        {
            int intCount = 0;

            foreach (var objItem in lstAddresses)
            {
                if (objItem.Selected)
                {
                    intCount++;
                }
            }

            return intCount;
        }

        /// <summary>
        /// Each flag picks one footer part to refresh, so callers skip the database count or the
        /// list scan they don't need; OnAppearing and the switch handlers pass (true, false), the
        /// list handler (false, true).
        /// </summary>
        protected void ChangeStatus(bool bCountPA = true, bool bCountAddresses = true)
        {
            if (bCountPA)
            {
                // With the attributes switch off, the count and its separator are hidden instead
                // of showing 0.
                if (swCopyPA.IsToggled)
                {
                    objSeparatorPA.IsVisible = true;
                    lblCountPA.Text = "Selected Attributes = " + CountSelectedPA();
                    UserInterface.PadLabel(ref lblCountPA);
                }

                else
                {
                    objSeparatorPA.IsVisible = false;
                    lblCountPA.Text = "";
                }
            }

            if (bCountAddresses)
            {
                lblCountAddresses.Text = "Selected Addresses = " + CountSelectedAddresses();
                UserInterface.PadLabel(ref lblCountAddresses);
            }
        }

        /// <summary>
        /// Clears the ListView highlight on every tap; which targets are chosen lives in each
        /// item's Selected flag.
        /// </summary>
        protected void lvAddresses_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            lvAddresses.SelectedItem = null;
        }

        protected void lvAddresses_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PropertyChanged fires for any ListView property, so the address count is recomputed
            // only while UserInterface.AddressList_ItemToggled is set.
            if (UserInterface.AddressList_ItemToggled)
            {
                ChangeStatus(false, true);
            }
        }

        /// <summary>
        /// Sets only the four enabled module switches and leaves the disabled ones as they are;
        /// setting swCopyPA can also raise swCopyPA_Toggled, and both paths leave btnSelectPA
        /// visibility matching the new value.
        /// </summary>
        protected void swSelectAll_Toggled(object sender, ToggledEventArgs e)
        {
            bool bValue = swSelectAll.IsToggled;

            swCopyPA.IsToggled = bValue;

            swCopyDH.IsToggled = bValue;
            swCopyWHQS.IsToggled = bValue;
            swCopyARA.IsToggled = bValue;

            btnSelectPA.IsVisible = bValue;

            ChangeStatus(true, false);
        }

        protected void swCopyPA_Toggled(object sender, ToggledEventArgs e)
        {
            btnSelectPA.IsVisible = swCopyPA.IsToggled;

            ChangeStatus(true, false);
        }

        protected async void btnSelectPA_OnButtonClicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets Selected on every target item from the switch state; this handler does not rewrite
        /// the footer count itself.
        /// </summary>
        protected void swCopyAll_Toggled(object sender, ToggledEventArgs e)
        {
            bool bValue = swCopyAll.IsToggled;
            foreach (var objItem in lstAddresses)
            {
                objItem.Selected = bValue;
            }
        }

        /// <summary>
        /// On success sets General.AddressListRefresh and pops the page; after failed validation or
        /// a cancel the page stays open with its selections intact.
        /// </summary>
        protected async void btnSave_OnButtonClicked(object sender, EventArgs e)
        {
            bool bResponse = await SaveData();
            if (bResponse)
            {
                Core.Modules.General.AddressListRefresh = true;
                Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Rebuilds lstAddresses from the master page's address list, leaving out entries whose
        /// FormattedAddress equals the source's, so another property with identical address text is
        /// left out too.
        /// </summary>
        protected void lvAddresses_Fill()
        {
            IList<Address> lstTemplate = UserInterface.MasterPage.lvAddressList_GetAddresses();
            // Count - 1 is the number of other addresses; with one or zero entries (intCount 0 or
            // -1) the list stays empty.
            int intCount = lstTemplate.Count - 1;
            string strCurrAddress = objModule.FormattedAddress;

            ViewModels.AddressCellData objItem;
            // Local counter that shadows the field, starting at 1 to number the added rows for
            // colouring.
            int intRow = 1;

            lstAddresses.Clear();

            if (intCount > 0)
            {
                foreach (var objTemplate in lstTemplate)
                {
                    if (objTemplate.FormattedAddress != strCurrAddress)
                    {
                        objItem = new ViewModels.AddressCellData();
                        objItem.PropertyId = objTemplate.Id;
                        objItem.UPRN = objTemplate.UPRN;
                        objItem.Address = objTemplate.FormattedAddress;
                        objItem.Statistics = objTemplate.Statistics;
                        objItem.Selected = false;

                        // Post-increment alternates colours: the first added row tests 1 and gets
                        // objColorBgGeneral, the second tests 2 and gets objColorBgRowAlt.
                        if (intRow++ % 2 == 0)
                        {
                            objItem.BackgroundColor = UserInterface.objColorBgRowAlt;
                        }

                        else
                        {
                            objItem.BackgroundColor = UserInterface.objColorBgGeneral;
                        }

                        lstAddresses.Add(objItem);
                    }
                }
            }
        }
    }
}
