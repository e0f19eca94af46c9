/*
 * Builds the whole property attribute screen in code when the page is constructed, using a
 * PropertyAttribute module that becomes the binding context. It creates, in order, the toolbar
 * items, a left panel with a grouped attribute list and count labels, and a right panel. The right
 * panel has a fixed header, a scrolling stack of detail, maintenance, photo and house-diagram
 * grids, and a fixed footer. Two mode flags, read once from UserInterface, decide which controls
 * are enabled or visible. The screen-state helpers run only after Content is assigned, and the
 * size and photo handlers are attached last, just before bInitialized is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

using DralaVio.Core.Modules;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.ViewModels;

namespace DralaVio.Pages
{
	public partial class ModulePropertyAttributePage : ContentPage
	{

        /// <summary>
        /// The module is dereferenced through objModule.Property.FormattedAddress to build the
        /// title, so a null module or a null Property throws inside the try. The page then stays
        /// half built and the failure goes to the error alert instead of reaching the caller.
        /// </summary>
        public ModulePropertyAttributePage (PropertyAttribute module)
		{
            // Every step of construction sits in this one try. If any step throws, the remaining
            // steps never run: IsBusy stays true, bInitialized stays false, and Content may never
            // be assigned.
            try
            {
                // InitializeComponent runs before anything else touches the page. Whatever content
                // it loads is replaced when Content is assigned the code-built layout near the end
                // of this constructor.
                InitializeComponent();
                // IsBusy is raised for the whole build and lowered only as the final step, so it
                // reads true for as long as construction is in progress.
                IsBusy = true;
                // bInitialized stays false while controls are created and wired. It becomes true
                // only after every control, handler and helper call below has run.
                bInitialized = false;
                
                // Each page instance gets its own fresh entity objects, so nothing held in them
                // carries over from a previously constructed page.
                objDataPropertyAttribute = new EntityPropertyAttribute();
                // objDataWork is created alongside objDataPropertyAttribute here, before any
                // control exists, so both are in place by the time the helpers at the end of the
                // constructor run.
                objDataWork = new EntityWork();

                // The same module instance serves as the binding context and is kept in objModule,
                // so bindings and code read and write one shared object.
                BindingContext = module;
                objModule = module;
                // Registering this page in the static UserInterface.ModulePage means the most
                // recently constructed page replaces any page stored there before.
                UserInterface.ModulePage = this;

                // The selected item starts at -1. The photo number starts at 1, which agrees with
                // the "Photographic Record (1)" header text set when the photo grid is built.
                intSelectedItemNumber = -1;
                intSelectedPhotoNumber = 1;
                // The calculator keypad starts targeting the Cost field until something changes
                // intCalculatedField.
                intCalculatedField = PropertyAttribute.CalculatedField.Cost;
                // The two operands, the operator and the last action all start as empty strings,
                // so the calculator begins with no pending entry or operation.
                strCalcValue1 = "";
                strCalcOperator = "";
                strCalcValue2 = "";
                strLastAction = "";
                strRateType = "";

                // Both flags are read only once, here. Almost every control below takes its
                // IsEnabled or IsVisible from them, so a later change of mode is not reflected on
                // this page.
                bModeUpdate = UserInterface.IsPAMode_Update();
                bModeCopy = UserInterface.IsPAMode_Copy();

                // The title text depends on the mode, uppercased, with the property address
                // appended in brackets. For example, update mode gives "ATTRIBUTE SURVEY ("
                // followed by the formatted address and ")".
                if (bModeUpdate)
                {
                    Title = "Attribute Survey".ToUpper() + " (" + objModule.Property.FormattedAddress + ")";
                }
                else
                {
                    Title = "Select Property Attributes".ToUpper() + " (" + objModule.Property.FormattedAddress + ")";
                }

                // Exterior starts as the visible house view, which matches fraHouseInternal being
                // hidden further down. The unit cost starts at 0 and the adjustment type at 1.
                dblUnitCost = 0;
                bShowExternal = true;
                intAdjustmentType = 1;
                bEntModelUpdate = true;
                // Device.OnPlatform takes its values in iOS, Android, Windows Phone order, giving
                // 44 on iOS and 54 on the other two. The same triple is used for the button rows
                // of the list and footer grids.
                double dblPanelHeaderHeight = Device.OnPlatform<int>(44, 54, 54);

                //This is used for the | button separator width on Android
                objGotoPrevSeparator = new ToolbarItem { Text = Device.OnPlatform("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) };
                // Previous/Next navigation and its two separators are added to the toolbar only in
                // update mode. The items are still created, so objGotoPrev and objGotoNext are
                // never null.
                if (bModeUpdate) ToolbarItems.Add(objGotoPrevSeparator);

                // The toolbar shows items in the order they are added, so separator, Prev,
                // separator, Next must keep this order to read correctly.
                objGotoPrev = new ToolbarItem { Text = "< Prev", Command = new Command(GotoPrev_Clicked) };
                if (bModeUpdate) ToolbarItems.Add(objGotoPrev);

                objGotoNextSeparator = new ToolbarItem { Text = Device.OnPlatform("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) };
                if (bModeUpdate) ToolbarItems.Add(objGotoNextSeparator);

                objGotoNext = new ToolbarItem { Text = "Next >", Command = new Command(GotoNext_Clicked) };
                if (bModeUpdate) ToolbarItems.Add(objGotoNext);

                objShowHouseExternalSeparator = new ToolbarItem { Text = Device.OnPlatform("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) };
                // From here on, the exterior and interior, Settings and Help items are added in
                // every mode, each preceded by its own separator.
                ToolbarItems.Add(objShowHouseExternalSeparator);

                // The button text is "House Exterior" on Android and "Exterior" elsewhere, with a
                // blue house icon shown only on Android.
                objShowHouseExternal = new ToolbarItem { Text = Device.OnPlatform("Exterior", "House Exterior", "Exterior"), Icon = Device.OnPlatform<string>(null, "HouseBlue.png", null), Command = new Command(ShowHouseExternal_Clicked) };
                ToolbarItems.Add(objShowHouseExternal);

                objShowHouseInternalSeparator = new ToolbarItem { Text = Device.OnPlatform("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) };
                ToolbarItems.Add(objShowHouseInternalSeparator);

                // This mirrors the exterior item, with "House Interior" text and an orange icon on
                // Android.
                objShowHouseInternal = new ToolbarItem { Text = Device.OnPlatform("Interior", "House Interior", "Interior"), Icon = Device.OnPlatform<string>(null, "HouseOrange.png", null), Command = new Command(ShowHouseInternal_Clicked) };
                ToolbarItems.Add(objShowHouseInternal);

                // objSeparator is a local reused for two separators. Only the fields keep
                // references to items that may later need to be hidden or changed.
                ToolbarItem objSeparator = new ToolbarItem { Text = Device.OnPlatform("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) };
                ToolbarItems.Add(objSeparator);

                // Settings_Clicked is awaitable, so it is wrapped in an async lambda instead of
                // being passed to Command directly.
                objSettings = new ToolbarItem { Text = "Settings", Command = new Command(async () => await Settings_Clicked()) };
                ToolbarItems.Add(objSettings);

                objSeparator = new ToolbarItem { Text = Device.OnPlatform("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) };
                ToolbarItems.Add(objSeparator);

                objShowHelp = new ToolbarItem { Text = "Help", Command = new Command(ShowHelp_Clicked) };
                ToolbarItems.Add(objShowHelp);

                // Halving and subtracting one makes the two count-label rows, plus the 2 row
                // spacing between them, exactly as tall as the top button row. With 54: (54 × 0.5)
                // − 1 = 26, and 26 + 2 + 26 = 54. With 44: 21 + 2 + 21 = 44.
                dblPanelHeaderHeight = (dblPanelHeaderHeight * 0.5) - 1;

                // The list panel has six rows: the filter button, a 1-unit separator, the list
                // taking the remaining height, another separator, and two count labels. Its two
                // columns hold the list width and a 1-unit vertical separator.
                objGridListView = new Grid
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.Start,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(Device.OnPlatform<int>(44, 54, 54), GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(dblPanelHeaderHeight, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(dblPanelHeaderHeight, GridUnitType.Absolute) }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(dblWidthListView, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Absolute) }

                    }
                };

                // The list panel uses the header colour as its background, so the row and column
                // spacing shows through as thin bands between the buttons, list and labels.
                objGridListView.BackgroundColor = UserInterface.objColorBgHeader;
                // Column spacing is 2 on iOS and 3 elsewhere. It sets the gap between the list
                // column and the vertical separator.
                objGridListView.RowSpacing = Device.OnPlatform<int>(2, 2, 2);
                objGridListView.ColumnSpacing = Device.OnPlatform<int>(2, 3, 3);
                objGridListView.Padding = new Thickness(0, 0, 0, 0);

                intRow = 0;

                // Children.Add with four numbers takes left, right, top and bottom, with right and
                // bottom exclusive. The vertical bar therefore covers column 1 only, across rows 0
                // to 5, the full height of the panel.
                View objSeparatorBar = UserInterface.CreateSeparatorVerticalNavigationButtons();
                objGridListView.Children.Add(objSeparatorBar, 1, 2, intRow, intRow + 6);

                // The row counter is reset to 0 because placing the full-height bar did not move
                // it, and the filter button must go in the first row.
                intRow = 0;

                // The filter button starts showing the same all-attributes caption that
                // btnAllAttributes carries in the house grid.
                btnFilter = UserInterface.CreateButtonNav(strShowAllAttributes, true, dblWidthListView);
                btnFilter.BackgroundColor = UserInterface.objColorDralaVioDark;
                // The filter handler is awaitable, so it is wrapped in an async lambda like
                // Settings.
                btnFilter.Command = new Command(async () => await btnFilter_OnButtonClicked());
                objGridListView.Children.Add(btnFilter, 0, intRow);
                intRow++;

                // The helper is called again for each separator, so every separator in the grid is
                // its own view.
                objSeparatorBar = UserInterface.CreateSeparatorHorizontalNavigationButtons();
                objGridListView.Children.Add(objSeparatorBar, 0, 1, intRow, intRow + 1);
                intRow++;

                // Group headers and items use separate cell types. Because the templates are built
                // from types, each visible row gets its own new cell instance.
                var headerTemplate = new DataTemplate(typeof(PropertyAttributeHeaderCell));
                var cellTemplate = new DataTemplate(typeof(PropertyAttributeCell));
                // lstGroupsLV is the collection the list is bound to. Being an
                // ObservableCollection, groups added to or removed from it appear in the list
                // without reassigning ItemsSource.
                lstGroupsLV = new ObservableCollection<PropertyAttributeGroupData>();

                lvAttributes = UserInterface.CreateListView(0);
                lvAttributes.GroupHeaderTemplate = headerTemplate;
                lvAttributes.ItemTemplate = cellTemplate;
                lvAttributes.ItemsSource = lstGroupsLV;
                // With grouping on, each element of lstGroupsLV is treated as a group whose
                // members are the rows. The FirstLetter binding supplies the short names for the
                // group index.
                lvAttributes.IsGroupingEnabled = true;
                lvAttributes.GroupShortNameBinding = new Binding("FirstLetter");

                // Taps are handled through ItemTapped. Tapping the same row again still raises
                // this event, whereas selection alone would not.
                lvAttributes.ItemTapped += lvAttributes_ItemTapped;

                // The list fills row 2, the one sized with a star, so it takes whatever height is
                // left after the fixed rows.
                objGridListView.Children.Add(lvAttributes, 0, intRow);
                intRow++;

                objSeparatorBar = UserInterface.CreateSeparatorHorizontalNavigationButtons();
                objGridListView.Children.Add(objSeparatorBar, 0, 1, intRow, intRow + 1);
                intRow++;

                // Both count labels start at 0. Nothing in this constructor updates them.
                lblCountMatching = UserInterface.CreateLabel("  Matching Attributes = 0", true);
                lblCountMatching.TextColor = UserInterface.objColorQuestionPrimary;
                objGridListView.Children.Add(lblCountMatching, 0, intRow);
                intRow++;

                lblCountRecorded = UserInterface.CreateLabel("  Recorded Attributes = 0", true);
                lblCountRecorded.TextColor = UserInterface.objColorPass;
                objGridListView.Children.Add(lblCountRecorded, 0, intRow);

                // objGridHeader is created without rows or columns and styled before
                // FindButtons_Create is called, so that call sees the colour, spacing and padding
                // set here.
                objGridHeader = new Grid
                {
                    VerticalOptions = LayoutOptions.Start
                };

                objGridHeader.BackgroundColor = UserInterface.objColorBgHeader;
                objGridHeader.RowSpacing = Device.OnPlatform<int>(2, 2, 2);
                objGridHeader.ColumnSpacing = 2;
                objGridHeader.Padding = new Thickness(0, 0, 5, 0);

                FindButtons_Create();

                // A single star cell sized to fill its space. This blank grid is the first child
                // of the scrolling content stack.
                objGridBlank = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };

                // The blank grid uses the same grid background colour as the detail, maintenance
                // and photo grids.
                objGridBlank.BackgroundColor = UserInterface.objColorGrid;
                objGridBlank.RowSpacing = Device.OnPlatform<int>(2, 2, 2);
                objGridBlank.ColumnSpacing = Device.OnPlatform<int>(2, 3, 3);
                objGridBlank.Padding = new Thickness(0, 0, 5, 0);

                // The attribute detail grid has a 40-unit header row and four rows sized to their
                // content. Its columns are a fixed label width and the rest of the width.
                objGridPropertyAttribute = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };

                objGridPropertyAttribute.BackgroundColor = UserInterface.objColorGrid;
                // Row spacing of 4 and column spacing of 5 are used both here and in the
                // maintenance grid below.
                objGridPropertyAttribute.RowSpacing = 4;
                objGridPropertyAttribute.ColumnSpacing = 5;
                objGridPropertyAttribute.Padding = new Thickness(0, 0, 5, 0);

                intRow = 0;

                // The header spans both columns: left 0, right 2, exclusive.
                lblHeaderPropertyAttribute = UserInterface.CreateLabelHeader("Property Attribute Details", true);
                objGridPropertyAttribute.Children.Add(lblHeaderPropertyAttribute, 0, 2, intRow, intRow + 1);
                intRow++;

                lblLocation = UserInterface.CreateLabelEx("Attribute Number :", true);
                // The attribute number row can be used only in update mode.
                lblLocation.IsEnabled = bModeUpdate;
                objGridPropertyAttribute.Children.Add(lblLocation, 0, intRow);

                // Action-list buttons show "(NOT RECORDED)" until a value is shown in them.
                btnLocation = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, dblWidthEntryLongH);
                btnLocation.IsEnabled = bModeUpdate;
                btnLocation.Clicked += btnLocation_OnButtonClicked;
                objGridPropertyAttribute.Children.Add(btnLocation, 1, intRow);
                intRow++;

                // A shading view placed in a row before that row's label and input is drawn
                // underneath them, because later grid children draw on top. Rows are shaded
                // alternately to stripe the form.
                View objShading = UserInterface.CreateShading();
                objGridPropertyAttribute.Children.Add(objShading, 0, 2, intRow, intRow + 1);

                lblAttribute = UserInterface.CreateLabelEx("Attribute Type :", true);
                // The attribute type is display-only in every mode: both the label and the entry
                // are disabled.
                lblAttribute.IsEnabled = false;
                objGridPropertyAttribute.Children.Add(lblAttribute, 0, intRow);

                entAttribute = UserInterface.CreateEntryText(dblWidthEntryLongH, false);
                entAttribute.IsEnabled = false;
                objGridPropertyAttribute.Children.Add(entAttribute, 1, intRow);
                intRow++;

                lblValue = UserInterface.CreateLabelEx("*Description :", true);
                lblValue.TextColor = UserInterface.objColorQuestionPrimary;
                // Label and VR button both align to the top of the cell, so they stay at the top
                // when the description editor makes the row tall.
                lblValue.VerticalOptions = LayoutOptions.StartAndExpand;
                lblValue.IsEnabled = bModeUpdate;
                objGridPropertyAttribute.Children.Add(lblValue, 0, intRow);

                // The VR button shares column 0 with its label and is pushed to the right edge of
                // that column by EndAndExpand.
                btnValueVR = UserInterface.CreateButtonVoiceRecorder("btnValueVR", true);
                btnValueVR.Text = "VR";
                btnValueVR.IsEnabled = bModeUpdate;
                btnValueVR.WidthRequest = 50;
                btnValueVR.HorizontalOptions = LayoutOptions.EndAndExpand;
                btnValueVR.VerticalOptions = LayoutOptions.StartAndExpand;
                // The voice recorder buttons share one handler, so the sender is the only thing
                // that tells it which field was asked for.
                btnValueVR.Clicked += btnVoiceRecorder_OnButtonClicked;
                objGridPropertyAttribute.Children.Add(btnValueVR, 0, intRow);

                // Four alternative description inputs are stacked in column 1 of this row: an
                // entry, an editor, a date picker and an action button. The first three start
                // hidden, leaving btnValue as the one visible at start.
                entValue = UserInterface.CreateEntryText(dblWidthEntryLongH, false);
                entValue.IsVisible = false;
                // The entry, editor and date picker each report changes through their own handler.
                entValue.TextChanged += entValue_TextChanged;
                entValue.IsEnabled = bModeUpdate;
                objGridPropertyAttribute.Children.Add(entValue, 1, intRow);

                edValue = UserInterface.CreateEditor(dblHeightEntry, dblWidthEntryLongH);
                edValue.IsVisible = false;
                edValue.TextChanged += edValue_TextChanged;
                edValue.IsEnabled = bModeUpdate;
                // The editor is sized by dblHeightEntry. As a row sized to its content, this row
                // grows to fit it.
                objGridPropertyAttribute.Children.Add(edValue, 1, intRow);

                dpValue = UserInterface.CreateDatePicker(dblWidthEntryShort);
                dpValue.IsVisible = false;
                dpValue.DateSelected += dpValue_DateSelected;
                dpValue.IsEnabled = bModeUpdate;
                objGridPropertyAttribute.Children.Add(dpValue, 1, intRow);

                // btnValue is added last, so it sits on top of the other three inputs in the
                // shared cell.
                btnValue = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, dblWidthEntryLongH);
                btnValue.Capitals = "false";
                btnValue.IsEnabled = bModeUpdate;
                btnValue.Clicked += btnValue_OnButtonClicked;
                objGridPropertyAttribute.Children.Add(btnValue, 1, intRow);
                // The description row, with its four stacked inputs, counts as a single row, so
                // the comments row comes next.
                intRow++;

                lblCommentsPA = UserInterface.CreateLabelEx("Comments :", true);
                lblCommentsPA.VerticalOptions = LayoutOptions.StartAndExpand;
                lblCommentsPA.IsEnabled = bModeUpdate;
                objGridPropertyAttribute.Children.Add(lblCommentsPA, 0, intRow);

                btnCommentsPAVR = UserInterface.CreateButtonVoiceRecorder("btnCommentsPAVR", true);
                btnCommentsPAVR.Text = "VR";
                btnCommentsPAVR.IsEnabled = bModeUpdate;
                btnCommentsPAVR.WidthRequest = 50;
                btnCommentsPAVR.HorizontalOptions = LayoutOptions.EndAndExpand;
                btnCommentsPAVR.VerticalOptions = LayoutOptions.StartAndExpand;
                btnCommentsPAVR.Clicked += btnVoiceRecorder_OnButtonClicked;
                objGridPropertyAttribute.Children.Add(btnCommentsPAVR, 0, intRow);

                // The comments editor sits alone in column 1 and, unlike the description, has no
                // alternative inputs or text-changed handler.
                edCommentsPA = UserInterface.CreateEditor(dblHeightEntry, dblWidthEntryLongH);
                edCommentsPA.IsEnabled = bModeUpdate;
                objGridPropertyAttribute.Children.Add(edCommentsPA, 1, intRow);

                //Show Comments only for Commercial Studies
                if (General.SoftwareMode != "Commercial Building")
                {
                    lblCommentsPA.IsVisible = false;
                    btnCommentsPAVR.IsVisible = false;
                    edCommentsPA.IsVisible = false;
                }

                // The maintenance grid has 17 rows and 6 columns: a label column, a stretching
                // input column, and four 50-wide columns for the calculator keypad. The thin rows
                // at the top and the 5/1/5 rows near the bottom hold separators and their margins.
                objGridMaintenance = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = new GridLength(5, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(5, GridUnitType.Absolute) },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = new GridLength(50, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(50, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(50, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(50, GridUnitType.Absolute) }
                    }
                };

                objGridMaintenance.BackgroundColor = UserInterface.objColorGrid;
                objGridMaintenance.RowSpacing = 4;
                objGridMaintenance.ColumnSpacing = 5;
                objGridMaintenance.Padding = new Thickness(0, 0, 5, 0);

                intRow = 0;

                // The top separator spans all six columns of row 0. Adding 2 skips the second
                // 1-unit row, so the first field lands in row 2.
                objSeparatorBar = UserInterface.CreateSeparatorHorizontal();
                objGridMaintenance.Children.Add(objSeparatorBar, 0, 6, intRow, intRow + 1);
                intRow = intRow + 2;

                objShading = UserInterface.CreateShading();
                // Field rows run from 2 to 11: replacement 2, action 3, condition 4, priority 5,
                // quantity 6, UOM 7, cost 8, life 9, completion date 10, comments 11. Rows 2, 4,
                // 6, 8 and 10 are shaded.
                objGridMaintenance.Children.Add(objShading, 0, 6, intRow, intRow + 1);

                lblValueNew = UserInterface.CreateLabelEx("*Replacement :", true);
                lblValueNew.TextColor = UserInterface.objColorQuestionPrimary;
                lblValueNew.IsEnabled = bModeUpdate;
                objGridMaintenance.Children.Add(lblValueNew, 0, intRow);

                btnValueNew = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, dblWidthEntryLongH);
                btnValueNew.Capitals = "false";
                btnValueNew.IsEnabled = bModeUpdate;
                btnValueNew.Clicked += btnValueNew_OnButtonClicked;
                // The replacement button spans columns 1 to 5 so it stretches under the keypad
                // columns. The keypad itself starts at row 4 and does not overlap this row.
                objGridMaintenance.Children.Add(btnValueNew, 1, 6, intRow, intRow + 1);
                intRow++;

                // The action type is display-only in every mode.
                lblAction = UserInterface.CreateLabelEx("Action Type :", true);
                lblAction.IsEnabled = false;
                objGridMaintenance.Children.Add(lblAction, 0, intRow);

                entAction = UserInterface.CreateEntryText(dblWidthEntryShort, false);
                entAction.IsEnabled = false;
                objGridMaintenance.Children.Add(entAction, 1, intRow);
                intRow++;

                objShading = UserInterface.CreateShading();
                objGridMaintenance.Children.Add(objShading, 0, 6, intRow, intRow + 1);

                lblCondition = UserInterface.CreateLabelEx("*Condition :", true);
                lblCondition.TextColor = UserInterface.objColorQuestionPrimary;
                lblCondition.IsEnabled = bModeUpdate;
                objGridMaintenance.Children.Add(lblCondition, 0, intRow);

                // Condition and priority use the short width, since the keypad occupies the four
                // columns to their right.
                btnCondition = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, dblWidthEntryShort);
                btnCondition.Capitals = "false";
                btnCondition.IsEnabled = bModeUpdate;
                btnCondition.Clicked += btnCondition_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCondition, 1, intRow);
                intRow++;

                lblPriority = UserInterface.CreateLabelEx("*Priority :", true);
                lblPriority.TextColor = UserInterface.objColorQuestionPrimary;
                lblPriority.IsEnabled = bModeUpdate;
                objGridMaintenance.Children.Add(lblPriority, 0, intRow);

                btnPriority = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, dblWidthEntryShort);
                btnPriority.Capitals = "false";
                btnPriority.IsEnabled = bModeUpdate;
                btnPriority.Clicked += btnPriority_OnButtonClicked;
                objGridMaintenance.Children.Add(btnPriority, 1, intRow);
                intRow++;

                objShading = UserInterface.CreateShading();
                objGridMaintenance.Children.Add(objShading, 0, 6, intRow, intRow + 1);

                lblQuantity = UserInterface.CreateLabelEx("*Quantity :", true);
                lblQuantity.TextColor = UserInterface.objColorQuestionPrimary;
                lblQuantity.IsEnabled = bModeUpdate;
                objGridMaintenance.Children.Add(lblQuantity, 0, intRow);

                // The quantity VR button aligns to the end but not to the top, unlike the
                // description and comments VR buttons.
                btnQuantityVR = UserInterface.CreateButtonVoiceRecorder("btnQuantityVR", true);
                btnQuantityVR.Text = "VR";
                btnQuantityVR.IsEnabled = bModeUpdate;
                btnQuantityVR.WidthRequest = 50;
                btnQuantityVR.HorizontalOptions = LayoutOptions.EndAndExpand;
                btnQuantityVR.Clicked += btnVoiceRecorder_OnButtonClicked;
                objGridMaintenance.Children.Add(btnQuantityVR, 0, intRow);

                // The numeric entry is 154 wide. The calculator icon sharing its cell is moved 154
                // to the right so that it sits just past the entry's end.
                entQuantity = UserInterface.CreateEntryNumeric(154);
                entQuantity.IsEnabled = bModeUpdate;
                entQuantity.TextChanged += entQuantity_TextChanged;
                objGridMaintenance.Children.Add(entQuantity, 1, intRow);

                // Each calculator icon is an image with a tap recognizer, not a button, so it is
                // driven by Tapped instead of Clicked.
                imgQuantityCalc = new ImageEx { Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                imgQuantityCalc.Source = ImageSource.FromFile("Calculator");
                imgQuantityCalc.IsEnabled = bModeUpdate;
                imgQuantityCalc.HeightRequest = 46;
                imgQuantityCalc.TranslationX = 154;

                // A new TapGestureRecognizer is created for each image, because objTap is
                // reassigned before every use.
                objGridMaintenance.Children.Add(imgQuantityCalc, 1, intRow);
                objTap = new TapGestureRecognizer();
                objTap.Tapped += imgQuantityCalc_OnButtonClicked;
                imgQuantityCalc.GestureRecognizers.Add(objTap);

                intRow++;

                lblUOM = UserInterface.CreateLabelEx("UOM :", true);
                lblUOM.IsEnabled = false;
                objGridMaintenance.Children.Add(lblUOM, 0, intRow);

                // The unit of measure is display-only in every mode.
                entUOM = UserInterface.CreateEntryText(dblWidthEntryShort, false);
                entUOM.IsEnabled = false;
                objGridMaintenance.Children.Add(entUOM, 1, intRow);
                intRow++;

                objShading = UserInterface.CreateShading();
                objGridMaintenance.Children.Add(objShading, 0, 6, intRow, intRow + 1);

                lblCost = UserInterface.CreateLabelEx("Total Cost :", true);
                // The total cost entry and its label are always disabled. In update mode its VR
                // button and calculator icon are still enabled, so the value can change only
                // through those.
                lblCost.IsEnabled = false;
                objGridMaintenance.Children.Add(lblCost, 0, intRow);

                btnCostVR = UserInterface.CreateButtonVoiceRecorder("btnCostVR", true);
                btnCostVR.Text = "VR";
                btnCostVR.IsEnabled = bModeUpdate;
                btnCostVR.WidthRequest = 50;
                btnCostVR.HorizontalOptions = LayoutOptions.EndAndExpand;
                btnCostVR.Clicked += btnVoiceRecorder_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCostVR, 0, intRow);

                // The cost entry and the icon use the same width and 154 offset as quantity, so
                // all three calculator icons line up in one column.
                entCost = UserInterface.CreateEntryNumeric(154);
                entCost.IsEnabled = false;
                objGridMaintenance.Children.Add(entCost, 1, intRow);

                imgCostCalc = new ImageEx { Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                imgCostCalc.Source = ImageSource.FromFile("Calculator");
                imgCostCalc.IsEnabled = bModeUpdate;
                imgCostCalc.HeightRequest = 46;
                imgCostCalc.TranslationX = 154;

                objGridMaintenance.Children.Add(imgCostCalc, 1, intRow);
                objTap = new TapGestureRecognizer();
                objTap.Tapped += imgCostCalc_OnButtonClicked;
                imgCostCalc.GestureRecognizers.Add(objTap);

                intRow++;

                lblLife = UserInterface.CreateLabelEx("Design Life :", true);
                // Design life follows the same pattern as cost: the entry is always disabled, and
                // only its VR button and calculator icon depend on the mode.
                lblLife.IsEnabled = false;
                objGridMaintenance.Children.Add(lblLife, 0, intRow);

                btnLifeVR = UserInterface.CreateButtonVoiceRecorder("btnLifeVR", true);
                btnLifeVR.Text = "VR";
                btnLifeVR.IsEnabled = bModeUpdate;
                btnLifeVR.WidthRequest = 50;
                btnLifeVR.HorizontalOptions = LayoutOptions.EndAndExpand;
                btnLifeVR.Clicked += btnVoiceRecorder_OnButtonClicked;
                objGridMaintenance.Children.Add(btnLifeVR, 0, intRow);

                entLife = UserInterface.CreateEntryNumeric(154);
                entLife.IsEnabled = false;
                objGridMaintenance.Children.Add(entLife, 1, intRow);

                imgLifeCalc = new ImageEx { Aspect = Aspect.AspectFit, HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
                imgLifeCalc.Source = ImageSource.FromFile("Calculator");
                imgLifeCalc.IsEnabled = bModeUpdate;
                imgLifeCalc.HeightRequest = 46;
                imgLifeCalc.TranslationX = 154;

                objGridMaintenance.Children.Add(imgLifeCalc, 1, intRow);
                objTap = new TapGestureRecognizer();
                objTap.Tapped += imgLifeCalc_OnButtonClicked;
                imgLifeCalc.GestureRecognizers.Add(objTap);

                intRow++;

                objShading = UserInterface.CreateShading();
                objGridMaintenance.Children.Add(objShading, 0, 6, intRow, intRow + 1);

                lblActionDate = UserInterface.CreateLabelEx("Completion Date :", true);
                // The completion date picker and its label are disabled in every mode.
                lblActionDate.IsEnabled = false;
                objGridMaintenance.Children.Add(lblActionDate, 0, intRow);

                dpActionDate = UserInterface.CreateDatePicker(dblWidthEntryShort);
                dpActionDate.IsEnabled = false;
                objGridMaintenance.Children.Add(dpActionDate, 1, intRow);
                intRow++;

                lblCommentsPM = UserInterface.CreateLabelEx("Comments :", true);
                lblCommentsPM.VerticalOptions = LayoutOptions.StartAndExpand;
                lblCommentsPM.IsEnabled = bModeUpdate;
                objGridMaintenance.Children.Add(lblCommentsPM, 0, intRow);

                btnCommentsPMVR = UserInterface.CreateButtonVoiceRecorder("btnCommentsPMVR", true);
                btnCommentsPMVR.Text = "VR";
                btnCommentsPMVR.IsEnabled = bModeUpdate;
                btnCommentsPMVR.WidthRequest = 50;
                btnCommentsPMVR.HorizontalOptions = LayoutOptions.EndAndExpand;
                btnCommentsPMVR.VerticalOptions = LayoutOptions.StartAndExpand;
                btnCommentsPMVR.Clicked += btnVoiceRecorder_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCommentsPMVR, 0, intRow);

                // This editor spans columns 1 to 5, unlike the comments editor in the detail grid,
                // which has only one input column.
                edCommentsPM = UserInterface.CreateEditor(dblHeightEntry, dblWidthEntryLongH);
                edCommentsPM.IsEnabled = bModeUpdate;
                objGridMaintenance.Children.Add(edCommentsPM, 1, 6, intRow, intRow + 1);

                //Show Comments only for Commercial Studies
                if (General.SoftwareMode != "Commercial Building")
                {
                    lblCommentsPM.IsVisible = false;
                    btnCommentsPMVR.IsVisible = false;
                    edCommentsPM.IsVisible = false;
                }

                // After the comments row (11), adding 2 moves past the 5-unit margin in row 12 to
                // the 1-unit separator in row 13. The next addition of 2 moves past the margin in
                // row 14 to Work Completed in row 15. Row 16 takes any leftover height.
                intRow = intRow + 2;

                objSeparatorBar = UserInterface.CreateSeparatorHorizontal();
                objGridMaintenance.Children.Add(objSeparatorBar, 0, 6, intRow, intRow + 1);
                intRow = intRow + 2;

                lblCompleted = UserInterface.CreateLabelEx("Work Completed :", true);
                lblCompleted.IsEnabled = bModeUpdate;
                objGridMaintenance.Children.Add(lblCompleted, 0, intRow);

                // The switch starts off. Its Toggled event is wired after the initial value is
                // given, so creating it does not call swCompleted_Toggled.
                swCompleted = UserInterface.CreateSwitch(false);
                swCompleted.IsEnabled = bModeUpdate;
                swCompleted.Toggled += swCompleted_Toggled;
                objGridMaintenance.Children.Add(swCompleted, 1, intRow);

                // The keypad returns to row 4 and occupies columns 2 to 5 beside the condition,
                // priority, quantity, UOM and cost rows. MoveCalculator, called at the end of the
                // constructor, runs after this placement.
                intRow = 4;

                objShadingCalc = UserInterface.CreateShading(UserInterface.objColorBgHeader);
                // The backing shade covers columns 2 to 5 and rows 4 to 8 (the bottom value 9 is
                // exclusive), which is the Clear row plus four rows of keys.
                objGridMaintenance.Children.Add(objShadingCalc, 2, 6, intRow, intRow + 5);

                // Clear spans all four keypad columns: (50 × 4) + 15 = 215, which is four 50-wide
                // columns plus three column gaps of 5.
                btnCalcClear = UserInterface.CreateButtonCalculator("Clear", true, (50 * 4) + 15);
                btnCalcClear.IsEnabled = bModeUpdate;
                btnCalcClear.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalcClear, 2, 6, intRow, intRow + 1);

                // Keys run 7 8 9 ÷, 4 5 6 ×, 1 2 3 −, and 0 . = + in rows 5 to 8. Every key, Clear
                // included, shares btnCalc_OnButtonClicked, so the handler works from the pressed
                // button.
                btnCalc7 = UserInterface.CreateButtonCalculator("7", false, 50);
                btnCalc7.IsEnabled = bModeUpdate;
                btnCalc7.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc7, 2, intRow + 1);

                btnCalc8 = UserInterface.CreateButtonCalculator("8", false, 50);
                btnCalc8.IsEnabled = bModeUpdate;
                btnCalc8.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc8, 3, intRow + 1);

                btnCalc9 = UserInterface.CreateButtonCalculator("9", false, 50);
                btnCalc9.IsEnabled = bModeUpdate;
                btnCalc9.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc9, 4, intRow + 1);

                btnCalcDivide = UserInterface.CreateButtonCalculator("÷", true, 50);
                // Operator keys and the decimal point are bold, while digit keys are not.
                btnCalcDivide.FontAttributes = FontAttributes.Bold;
                btnCalcDivide.IsEnabled = bModeUpdate;
                btnCalcDivide.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalcDivide, 5, intRow + 1);

                btnCalc4 = UserInterface.CreateButtonCalculator("4", false, 50);
                btnCalc4.IsEnabled = bModeUpdate;
                btnCalc4.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc4, 2, intRow + 2);

                btnCalc5 = UserInterface.CreateButtonCalculator("5", false, 50);
                btnCalc5.IsEnabled = bModeUpdate;
                btnCalc5.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc5, 3, intRow + 2);

                btnCalc6 = UserInterface.CreateButtonCalculator("6", false, 50);
                btnCalc6.IsEnabled = bModeUpdate;
                btnCalc6.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc6, 4, intRow + 2);

                btnCalcMultiply = UserInterface.CreateButtonCalculator("ᵡ", true, 50);
                btnCalcMultiply.FontAttributes = FontAttributes.Bold;
                btnCalcMultiply.IsEnabled = bModeUpdate;
                btnCalcMultiply.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalcMultiply, 5, intRow + 2);

                btnCalc1 = UserInterface.CreateButtonCalculator("1", false, 50);
                btnCalc1.IsEnabled = bModeUpdate;
                btnCalc1.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc1, 2, intRow + 3);

                btnCalc2 = UserInterface.CreateButtonCalculator("2", false, 50);
                btnCalc2.IsEnabled = bModeUpdate;
                btnCalc2.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc2, 3, intRow + 3);

                btnCalc3 = UserInterface.CreateButtonCalculator("3", false, 50);
                btnCalc3.IsEnabled = bModeUpdate;
                btnCalc3.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc3, 4, intRow + 3);

                btnCalcMinus = UserInterface.CreateButtonCalculator("-", true, 50);
                btnCalcMinus.FontAttributes = FontAttributes.Bold;
                btnCalcMinus.IsEnabled = bModeUpdate;
                btnCalcMinus.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalcMinus, 5, intRow + 3);

                btnCalc0 = UserInterface.CreateButtonCalculator("0", false, 50);
                btnCalc0.IsEnabled = bModeUpdate;
                btnCalc0.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalc0, 2, intRow + 4);

                btnCalcDecimalPoint = UserInterface.CreateButtonCalculator(".", false, 50);
                btnCalcDecimalPoint.FontAttributes = FontAttributes.Bold;
                btnCalcDecimalPoint.IsEnabled = bModeUpdate;
                btnCalcDecimalPoint.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalcDecimalPoint, 3, intRow + 4);

                btnCalcEquals = UserInterface.CreateButtonCalculator("=", true, 50);
                btnCalcEquals.FontAttributes = FontAttributes.Bold;
                btnCalcEquals.IsEnabled = bModeUpdate;
                btnCalcEquals.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalcEquals, 4, intRow + 4);

                btnCalcPlus = UserInterface.CreateButtonCalculator("+", true, 50);
                btnCalcPlus.FontAttributes = FontAttributes.Bold;
                btnCalcPlus.IsEnabled = bModeUpdate;
                btnCalcPlus.Clicked += btnCalc_OnButtonClicked;
                objGridMaintenance.Children.Add(btnCalcPlus, 5, intRow + 4);

                // The attachment list starts empty for every new page.
                lstAttachment = new List<EntityAttachment>();

                // The photo grid has a 50-unit header row with the gallery and camera buttons,
                // then filename, description and image rows. Its middle column is fixed at the
                // long entry width.
                objGridPhoto = new Grid
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(50, GridUnitType.Absolute) },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(dblWidthEntryLongH, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };

                objGridPhoto.BackgroundColor = UserInterface.objColorGrid;
                objGridPhoto.RowSpacing = 6;
                objGridPhoto.ColumnSpacing = 5;
                objGridPhoto.Padding = new Thickness(0, 0, 5, 0);

                intRow = 0;

                // The header spans the label and entry columns and shows photo number 1, matching
                // intSelectedPhotoNumber.
                lblHeaderPhoto = UserInterface.CreateLabelHeader("Photographic Record (1)", true);
                objGridPhoto.Children.Add(lblHeaderPhoto, 0, 2, intRow, intRow + 1);

                // Both photo buttons share the end of column 1 in row 0. The gallery button is
                // moved −125 so it sits left of the camera button: its 120 width plus a 5 gap.
                btnSelectPhoto = UserInterface.CreateButtonCamera("Gallery", 120);
                btnSelectPhoto.TextColor = UserInterface.objColorFgButton;
                btnSelectPhoto.BackgroundColor = UserInterface.objColorBgStatus;
                btnSelectPhoto.VerticalOptions = LayoutOptions.Start;
                btnSelectPhoto.HorizontalOptions = LayoutOptions.End;
                btnSelectPhoto.TranslationX = -125;
                btnSelectPhoto.WidthRequest = 120;
                btnSelectPhoto.Clicked += btnSelectPhoto_OnButtonClicked;
                objGridPhoto.Children.Add(btnSelectPhoto, 1, intRow);

                btnCamera = UserInterface.CreateButtonCamera("Camera", 120);
                btnCamera.Clicked += btnTakePhoto_OnButtonClicked;
                btnCamera.VerticalOptions = LayoutOptions.Start;
                btnCamera.HorizontalOptions = LayoutOptions.End;
                btnCamera.WidthRequest = 120;
                // The camera button keeps the default colours of CreateButtonCamera, while the
                // gallery button is recoloured above.
                objGridPhoto.Children.Add(btnCamera, 1, intRow);
                intRow++;

                lblFileName = UserInterface.CreateLabelEx("Filename :", true);
                objGridPhoto.Children.Add(lblFileName, 0, intRow);

                // The filename is display-only. The description entry below can be edited in any
                // mode because it is never disabled here.
                entFileName = UserInterface.CreateEntryText(dblWidthEntryLongH, false);
                entFileName.IsEnabled = false;
                objGridPhoto.Children.Add(entFileName, 1, intRow);
                intRow++;

                objShading = UserInterface.CreateShading();
                objGridPhoto.Children.Add(objShading, 0, 2, intRow, intRow + 1);

                lblDescription = UserInterface.CreateLabelEx("Description :", true);
                objGridPhoto.Children.Add(lblDescription, 0, intRow);

                entDescription = UserInterface.CreateEntryText(dblWidthEntryLongH, false);
                objGridPhoto.Children.Add(entDescription, 1, intRow);
                intRow++;

                imgPhoto = new ImageEx();
                imgPhoto.Aspect = Aspect.AspectFit;
                imgPhoto.BackgroundColor = UserInterface.objColorImageBackground;
                imgPhoto.VerticalOptions = LayoutOptions.StartAndExpand;
                imgPhoto.HorizontalOptions = LayoutOptions.StartAndExpand;
                // The image is 690 wide. Its height is computed once from that width and
                // dblOpacitySelected, so changing WidthRequest later does not update
                // HeightRequest.
                imgPhoto.WidthRequest = 690;
                imgPhoto.HeightRequest = imgPhoto.WidthRequest * dblOpacitySelected;

                // The image is passed by ref, so after this call imgPhoto holds whatever instance
                // the helper leaves in it. The PropertyChanged handler attached at the end of the
                // constructor goes to that instance.
                fraPhoto = UserInterface.CreatePictureFrame(ref imgPhoto, 0);
                fraPhoto.VerticalOptions = LayoutOptions.Start;
                fraPhoto.HorizontalOptions = LayoutOptions.Start;
                objGridPhoto.Children.Add(fraPhoto, 0, 2, intRow, intRow + 1);

                // The house grid has one row sized to its content. Everything in it — the two
                // house frames, the overlay switch and the filter buttons — is stacked in that row
                // and positioned with translations.
                objGridHouse = new Grid
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(245, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(245, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(dblWidthFilter, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                    }
                };

                // This grid alone uses the alternate row background and zero column spacing, so
                // the 245-wide columns meet edge to edge.
                objGridHouse.BackgroundColor = UserInterface.objColorBgRowAlt;
                objGridHouse.RowSpacing = 5;
                objGridHouse.ColumnSpacing = 0;
                objGridHouse.Padding = new Thickness(0, 0, 5, 0);

                intRow = 0;

                imgHouseExternal = new ImageEx();
                // Each house image carries a Filter value. Both images share imgHouse_Clicked, so
                // that value on the sender is what differs between taps.
                imgHouseExternal.Filter = strShowExternalAttributes;
                imgHouseExternal.Source = ImageSource.FromFile("HouseExternal");
                imgHouseExternal.Aspect = Aspect.AspectFit;
                imgHouseExternal.BackgroundColor = UserInterface.objColorGrid;
                imgHouseExternal.VerticalOptions = LayoutOptions.StartAndExpand;
                imgHouseExternal.HorizontalOptions = LayoutOptions.FillAndExpand;
                objTap = new TapGestureRecognizer();
                objTap.Tapped += imgHouse_Clicked;
                imgHouseExternal.GestureRecognizers.Add(objTap);

                fraHouseExternal = UserInterface.CreatePictureFrame(ref imgHouseExternal, 0);
                fraHouseExternal.BackgroundColor = UserInterface.objColorBgHeader;
                fraHouseExternal.Padding = new Thickness(5, 5, 5, 5);
                fraHouseExternal.VerticalOptions = LayoutOptions.FillAndExpand;
                fraHouseExternal.HorizontalOptions = LayoutOptions.FillAndExpand;
                // The frame spans all four columns (0 to 4), so the house picture covers the full
                // width behind the buttons placed later.
                objGridHouse.Children.Add(fraHouseExternal, 0, 4, intRow, intRow + 1);

                intRow = 0;

                imgHouseInternal = new ImageEx();
                imgHouseInternal.Filter = strShowInternalAttributes;
                imgHouseInternal.Source = ImageSource.FromFile("HouseInternal");
                imgHouseInternal.Aspect = Aspect.AspectFit;
                imgHouseInternal.BackgroundColor = UserInterface.objColorGrid;
                imgHouseInternal.VerticalOptions = LayoutOptions.StartAndExpand;
                imgHouseInternal.HorizontalOptions = LayoutOptions.FillAndExpand;
                objTap = new TapGestureRecognizer();
                objTap.Tapped += imgHouse_Clicked;
                imgHouseInternal.GestureRecognizers.Add(objTap);

                fraHouseInternal = UserInterface.CreatePictureFrame(ref imgHouseInternal, 0);
                fraHouseInternal.BackgroundColor = UserInterface.objColorBgHeader;
                fraHouseInternal.Padding = new Thickness(5, 5, 5, 5);
                fraHouseInternal.VerticalOptions = LayoutOptions.FillAndExpand;
                fraHouseInternal.HorizontalOptions = LayoutOptions.FillAndExpand;
                // Only the exterior frame starts visible, which matches bShowExternal being true.
                fraHouseInternal.IsVisible = false;
                objGridHouse.Children.Add(fraHouseInternal, 0, 4, intRow, intRow + 1);

                // bShowExternal is set true again here, next to the two house frames, so it
                // matches the exterior frame being the visible one.
                bShowExternal = true;

                lblShowHouseOverlays = UserInterface.CreateLabelEx("Show Overlays :", true);
                lblShowHouseOverlays.TextColor = UserInterface.objColorFail;
                lblShowHouseOverlays.HorizontalOptions = LayoutOptions.StartAndExpand;
                lblShowHouseOverlays.VerticalOptions = LayoutOptions.StartAndExpand;
                lblShowHouseOverlays.TranslationX = 15;
                lblShowHouseOverlays.TranslationY = 15;
                // The overlay label and switch start hidden and are placed by translation over the
                // top-left of the house picture.
                lblShowHouseOverlays.IsVisible = false;
                objGridHouse.Children.Add(lblShowHouseOverlays, 0, intRow);

                swShowHouseOverlays = UserInterface.CreateSwitch(false);
                swShowHouseOverlays.TranslationX = -90;
                swShowHouseOverlays.TranslationY = 15;
                swShowHouseOverlays.IsVisible = false;
                // The Toggled handler is wired after the switch gets its starting state and
                // visibility, so setting them does not run swShowHouseOverlays_Toggled.
                swShowHouseOverlays.Toggled += swShowHouseOverlays_Toggled;
                objGridHouse.Children.Add(swShowHouseOverlays, 1, intRow);

                // Overlays are loaded once with false and once with true, after both house frames
                // and the overlay switch exist.
                LoadHouseOverlays(false);
                LoadHouseOverlays(true);

                intRow = 0;

                // The filter buttons are all in row 0 and are spread downward with TranslationY
                // steps of 55: 387, 442, 497. Column 0 holds general and NROSH, column 1 the
                // attribute groups, and column 2 the recorded-state filters.
                btnGeneralInfo = UserInterface.CreateButtonNav(strShowGroup_General, true, dblWidthFilter);
                btnGeneralInfo.VerticalOptions = LayoutOptions.StartAndExpand;
                btnGeneralInfo.TranslationY = 387;
                // Every filter button in the house grid shares btnFilter_Clicked.
                btnGeneralInfo.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnGeneralInfo, 0, intRow);

                btnNROSH = UserInterface.CreateButtonNav("NROSH", true, dblWidthFilter);
                btnNROSH.VerticalOptions = LayoutOptions.StartAndExpand;
                btnNROSH.TranslationY = 442;
                btnNROSH.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnNROSH, 0, intRow);

                btnAllAttributes = UserInterface.CreateButtonNav(strShowAllAttributes, false, dblWidthFilter);
                // Only btnAllAttributes is given the status colour at start, which matches the
                // list filter button also starting on the all-attributes caption.
                btnAllAttributes.BackgroundColor = UserInterface.objColorBgStatus;
                btnAllAttributes.VerticalOptions = LayoutOptions.StartAndExpand;
                btnAllAttributes.TranslationY = 387;
                btnAllAttributes.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnAllAttributes, 1, intRow);

                btnPropertyAttributes = UserInterface.CreateButtonNav(strShowPropertyAttributes, false, dblWidthFilter);
                btnPropertyAttributes.VerticalOptions = LayoutOptions.StartAndExpand;
                btnPropertyAttributes.TranslationY = 442;
                btnPropertyAttributes.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnPropertyAttributes, 1, intRow);

                btnMaintenance = UserInterface.CreateButtonNav(strShowMaintenance, false, dblWidthFilter);
                btnMaintenance.VerticalOptions = LayoutOptions.StartAndExpand;
                btnMaintenance.TranslationY = 497;
                btnMaintenance.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnMaintenance, 1, intRow);

                btnRecorded = UserInterface.CreateButtonNav(strShowRecorded, false, dblWidthFilter);
                btnRecorded.VerticalOptions = LayoutOptions.StartAndExpand;
                btnRecorded.TranslationY = 387;
                btnRecorded.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnRecorded, 2, intRow);

                btnNotRecorded = UserInterface.CreateButtonNav(strShowNotRecorded, false, dblWidthFilter);
                btnNotRecorded.VerticalOptions = LayoutOptions.StartAndExpand;
                btnNotRecorded.TranslationY = 442;
                btnNotRecorded.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnNotRecorded, 2, intRow);

                btnNonCore = UserInterface.CreateButtonNav(strShowNonCore, false, dblWidthFilter);
                btnNonCore.VerticalOptions = LayoutOptions.StartAndExpand;
                btnNonCore.TranslationY = 497;
                btnNonCore.Clicked += btnFilter_Clicked;
                objGridHouse.Children.Add(btnNonCore, 2, intRow);

                // The footer has a 1-unit separator row above a button row the same height as the
                // list panel's top row. Three 120-wide button columns come first, then a
                // stretching column for the activity indicator and a column sized to the status
                // text.
                objGridFooter = new Grid
                {
                    VerticalOptions = LayoutOptions.Start,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                        new RowDefinition { Height = new GridLength(Device.OnPlatform<int>(44, 54, 54), GridUnitType.Absolute) }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },
                        new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                objGridFooter.BackgroundColor = UserInterface.objColorBgHeader;
                objGridFooter.RowSpacing = Device.OnPlatform<int>(2, 2, 2);
                objGridFooter.ColumnSpacing = Device.OnPlatform<int>(2, 3, 3);
                objGridFooter.Padding = new Thickness(0, 0, 5, 0);

                intRow = 0;

                objSeparatorBar = UserInterface.CreateSeparatorHorizontalNavigationButtons();
                // The separator spans all five columns (0 to 5).
                objGridFooter.Children.Add(objSeparatorBar, 0, 5, intRow, intRow + 1);
                intRow++;

                // Select All and Unselect All occupy the same cells as Save and Save Copy. Which
                // pair is visible follows bModeCopy and bModeUpdate respectively.
                btnSelectAll = UserInterface.CreateButtonNav("Select All", false, 120);
                btnSelectAll.IsVisible = bModeCopy;
                btnSelectAll.Clicked += btnSelectAll_OnButtonClicked;
                objGridFooter.Children.Add(btnSelectAll, 0, intRow);

                btnUnselectAll = UserInterface.CreateButtonNav("Unselect All", false, 120);
                btnUnselectAll.IsVisible = bModeCopy;
                btnUnselectAll.Clicked += btnUnselectAll_OnButtonClicked;
                objGridFooter.Children.Add(btnUnselectAll, 1, intRow);

                btnSave = UserInterface.CreateButtonNav("Save", false, 120);
                btnSave.IsVisible = bModeUpdate;
                btnSave.Clicked += btnSave_OnButtonClicked;
                objGridFooter.Children.Add(btnSave, 0, intRow);

                // btnNew is captioned "Save Copy" and sits in column 1, the same cell as Unselect
                // All.
                btnNew = UserInterface.CreateButtonNav("Save Copy", false, 120);
                btnNew.IsVisible = bModeUpdate;
                btnNew.Clicked += btnNew_OnButtonClicked;
                objGridFooter.Children.Add(btnNew, 1, intRow);

                // Delete is visible only in update mode.
                btnDelete = UserInterface.CreateButtonNav("Delete", false, 120);
                btnDelete.IsVisible = bModeUpdate;
                btnDelete.Clicked += btnDelete_OnButtonClicked;
                objGridFooter.Children.Add(btnDelete, 2, intRow);

                objIndicator = UserInterface.CreateActivityIndicator();
                objGridFooter.Children.Add(objIndicator, 3, intRow);

                // The required-fields note is right-aligned in the last column and shown only in
                // update mode, the same mode in which the starred labels are enabled.
                lblStatus = UserInterface.CreateLabel("(*) ALL Marked Fields Require Data Input", true);
                lblStatus.TextColor = UserInterface.objColorQuestionPrimary;
                lblStatus.HorizontalTextAlignment = TextAlignment.End;
                lblStatus.IsVisible = bModeUpdate;
                objGridFooter.Children.Add(lblStatus, 4, intRow);

                // The left stack holds only the list panel and sits beside the right stack in the
                // horizontal main layout.
                objStackLayoutLeft = new StackLayout
                {
                    Children = { objGridListView },
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };

                // The content grids stack in this order: blank, attribute details, maintenance,
                // photo, house. They are built fully before being added here, so all their
                // children are already in place.
                objStackLayoutContent = new StackLayout
                {
                    Children = { objGridBlank, objGridPropertyAttribute, objGridMaintenance, objGridPhoto, objGridHouse },
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };

                // Only this middle section scrolls. The header and footer grids sit outside it in
                // the right stack and stay fixed.
                objScrollViewContent = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutContent };

                // The right stack expands horizontally, taking all the width the left panel
                // leaves.
                objStackLayoutRight = new StackLayout
                {
                    Children = { objGridHeader, objScrollViewContent, objGridFooter },
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill
                };

                objStackLayoutMain = new StackLayout
                {
                    Children = { objStackLayoutLeft, objStackLayoutRight },
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };

                // Assigning Content replaces any view tree set by InitializeComponent with the
                // code-built layout.
                Content = objStackLayoutMain;

                // These helpers run only after Content is assigned and every control field has
                // been created, so they can change any control on the page.
                ClearScreen();
                ShowHouseButtons_Clicked();
                // The calculator helper is called with true, while the other Show helpers take no
                // argument.
                ShowCalculator_Clicked(true);
                ShowFindButtons_Clicked();
                ShowNonCore_Clicked();
                ShowNonEssential_Clicked();

                // LargeText_Clicked and MoveCalculator run after the visibility helpers, once the
                // controls have their starting state.
                LargeText_Clicked();

                MoveCalculator();

                // The photo handler is attached after the layout and helpers have run, so property
                // changes raised while building the page never reach imgPhoto_PropertyChanged.
                imgPhoto.PropertyChanged += imgPhoto_PropertyChanged;

                // SizeChanged is wired last, so Page_SizeChanged is raised only for size changes
                // that occur after this subscription.
                SizeChanged += Page_SizeChanged;

                // bInitialized becomes true only once everything above has succeeded, and IsBusy
                // is cleared after it.
                bInitialized = true;
                IsBusy = false;

            }
			catch (Exception ex)
			{
                // The alert receives the constructor's name, strClassName, and the exception
                // message and stack trace. IsBusy is not reset on this path, so it stays true
                // after a failure.
                UserInterface.Alert_ErrorMessage("ModulePropertyAttributePage()", strClassName, ex.Message, ex.StackTrace);
            }
 		}

    }
}
