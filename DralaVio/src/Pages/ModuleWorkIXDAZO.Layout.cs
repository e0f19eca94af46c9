/*
 * Builds the whole rates-and-works editing screen in code. On the left are a search box, three
 * filter buttons, a rate ListView and two count labels; on the right are a navigation bar, a stack
 * of content panels and a footer. The constructor runs once: it stores the module, builds each
 * grid in turn, hooks button, switch, entry and list events to page handlers, wraps the grids in
 * stack and scroll layouts and makes them the page content. The field intRow is a running row
 * cursor that every grid section reuses, and the fill helpers called part way through can also
 * read and change it. After Content is set, a fixed run of setup calls happens while bInitialized
 * is false; only after that is SizeChanged hooked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SignaturePad.Forms;

using DralaVio.Common;
using DralaVio.Core.Modules;

using DralaVio.Access.Entities;
using DralaVio.ViewModels;


namespace DralaVio.Pages
{	
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
		/// <summary>
		/// Takes the module to edit and builds every view before returning, so the page is ready
		/// for a new record. The module's Property.FormattedAddress is read for the title, so a
		/// module whose Property is null throws a NullReferenceException here.
		/// </summary>
		public ModuleWorkIXDAZOPage (WorkIXDAZO module)
		{
			// InitializeComponent runs before anything else. Content is assigned again near the
			// end of this constructor, so the tree built in code is what the page finally shows.
			InitializeComponent ();

            // IsBusy stays true for the whole constructor and is cleared as its very last step,
            // after the startup calls and the SizeChanged hookup.
            this.IsBusy = true;

			// The same module instance is both the BindingContext and objModule, so bindings and
			// code-behind read and change one object.
			this.BindingContext = module;
            objModule = module;

            // UserInterface.ModulePage is a single shared slot. Each new page overwrites it, so it
            // holds the most recently constructed module page, and it is set before this page has
            // finished building.
            UserInterface.ModulePage = this;

            // Fresh, empty entity objects for the two kinds of record the page edits, the work
            // entity and the property-information entity. Both exist before any helper below is
            // called.
            objData = new EntityWorkIXDAZO();
            objData_PI = new EntityPropertyInformationIXDAZO();

            // Gives the upper-cased heading, a space, then the property's formatted address inside
            // parentheses, e.g. "SCHEDULE OF RATES (" + address + ")".
            this.Title = "Schedule of Rates".ToUpper() + " (" + this.objModule.Property.FormattedAddress + ")";

            // Device.OnPlatform takes the iOS, Android and Windows Phone values in that order, so
            // full rows are 44 high on iOS and 54 on the other two.
            double dblToolbarRowHeight = Xamarin.Forms.Device.OnPlatform(44, 54, 54);
            // Half-height rows for stacked labels and buttons: 54 * 0.5 - 1 = 26, or 21 on iOS.
            // Two such rows plus the 2-unit RowSpacing used by the grids below give 26 + 26 + 2 =
            // 54, the height of one full row.
            double dblNavRowHeight = dblToolbarRowHeight * 0.5 - 1;

            // Height of the search entry: 40 on iOS, and intWidthNavPhoto on the other platforms,
            // where the photo-button width is reused as a height.
            double dblButtonRowHeight = Xamarin.Forms.Device.OnPlatform(40, intWidthNavPhoto, intWidthNavPhoto);
            // Margin used by each label in the Selected Works Review grid: 6 above and 6 below,
            // none at the sides, so each label sits 6 down from the top of its row.
            Thickness objThicknessSchedule = new Thickness(0, 6, 0, 6);

            // The separator is the text "|" on iOS and Windows Phone and an image on Android. The
            // cast turns the file name string into a FileImageSource for the Icon property.
            ToolbarItem objToolbarVerticalSeparator = new ToolbarItem
            {
                Text = Xamarin.Forms.Device.OnPlatform("|", null, "|"),
                Icon = (FileImageSource)Xamarin.Forms.Device.OnPlatform(null, "VerticalSeparator.png", null)
            };
            // Toolbar order is separator, Settings, separator, Help; items appear in the order
            // they are added.
            ToolbarItems.Add(objToolbarVerticalSeparator);

            // Settings
            objSettings = new ToolbarItem
            {
                Text = "Settings",
                Command = new Command(async () => { await Settings_Clicked(); })
            };
            // Settings_Clicked is awaited inside the command's async lambda. Any exception it
            // throws surfaces from that lambda, not from this constructor.
            ToolbarItems.Add(objSettings);


            // A new ToolbarItem is created for the second separator rather than adding the first
            // instance again, so each toolbar slot has its own item.
            objToolbarVerticalSeparator = new ToolbarItem
            {
                Text = Xamarin.Forms.Device.OnPlatform("|", null, "|"),
                Icon = (FileImageSource)Xamarin.Forms.Device.OnPlatform(null, "VerticalSeparator.png", null)
            };
            ToolbarItems.Add(objToolbarVerticalSeparator);


            //
            // Help
            // 
            objShowHelp = new ToolbarItem
            {
                Text = "Help",
                Command = new Command(ShowHelp_Clicked)
            };
            // Help uses ShowHelp_Clicked directly as a synchronous command, unlike Settings.
            ToolbarItems.Add(objShowHelp);


            // +----------------------------------------------+
            // | Left Grid Info :                             |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|
            // |~| Nav1 Grid             |~|
            // |=============================================|~|
            // |=============================================|~|
            // | Nav2 Grid             |
            // | Nav3 Grid             |
            // |~|             ListView             |~|
            // |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|
            // |^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|
            // | +-----------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|    Count Grid (2 cells)     |~|~|~|~|~| |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | +-----------------------------------------+ |
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1 |
            // +---------------------------------------------+
            //
            objGridListView = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(dblToolbarRowHeight) },
                    new RowDefinition { Height = new GridLength(dblToolbarRowHeight) },
                    new RowDefinition { Height = new GridLength(dblToolbarRowHeight) },
                    new RowDefinition { Height = new GridLength(dblToolbarRowHeight) },
                    new RowDefinition { Height = new GridLength(1) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(1) },
                    new RowDefinition { Height = new GridLength(dblNavRowHeight) },
                    new RowDefinition { Height = new GridLength(dblNavRowHeight) },

                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(dblWidthListView) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Absolute) }
                }
            };
            // The left grid has one column of dblWidthListView plus a 1-wide column for the
            // vertical separator. Its rows are: 0 search, 1–3 filter buttons, 4 a 1-high
            // separator, 5 the star-sized rate list that takes the leftover height, 6 a second
            // 1-high separator, and 7–8 the two half-height count rows. HorizontalOptions Start
            // keeps the grid at its column widths instead of stretching.
            objGridListView.BackgroundColor = UserInterface.objColorBgHeader;
            objGridListView.RowSpacing = Xamarin.Forms.Device.OnPlatform(2, 2, 2);
            objGridListView.ColumnSpacing = Xamarin.Forms.Device.OnPlatform(2, 3, 3);
            objGridListView.Padding = new Thickness(0, 0, 0, 0);

            // intRow is the shared row cursor. Each grid section resets it before placing
            // children, because the previous section leaves it at its own last row.
            intRow = 0;

            BoxView objVerticalSeparator = UserInterface.CreateSeparatorVerticalNavigationButtons();
            // Children.Add(view, left, right, top, bottom) uses exclusive right and bottom edges,
            // so this separator fills column 1 across rows 0 to 4: beside the search and filter
            // rows, and not beside the list.
            objGridListView.Children.Add(objVerticalSeparator, 1, 2, intRow, intRow + 5);


            // 1st Row = filter EntryText + Filter Button
            intRow = 0;

            // The 197-wide search entry and the FIND button share cell (0, 0). The entry is
            // aligned Start and the button End, so they sit side by side instead of covering each
            // other.
            entFilter = UserInterface.CreateEntryText(197);
            entFilter.BackgroundColor = UserInterface.objColorBgRowAlt;
            entFilter.HorizontalOptions = LayoutOptions.Start;
            entFilter.VerticalOptions = LayoutOptions.CenterAndExpand;
            // Uses the platform-dependent button height worked out above, so the entry matches the
            // height of the filter buttons on each platform.
            entFilter.HeightRequest = dblButtonRowHeight;
            entFilter.Placeholder = "(Search)...";
            objGridListView.Children.Add(entFilter, 0, intRow);


            // The button width comes from dblWidthFilterButton. Because of the End alignment it
            // hugs the right edge of the shared cell.
            btnFilter = UserInterface.CreateButtonNav("FIND", true, dblWidthFilterButton);
            btnFilter.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnFilter.HorizontalOptions = LayoutOptions.End;
            btnFilter.VerticalOptions = LayoutOptions.CenterAndExpand;
            // FIND uses a Clicked handler, while the three filter buttons below use async Commands
            // instead.
            btnFilter.Clicked += new EventHandler(btnFilter_OnButtonClicked);
            objGridListView.Children.Add(btnFilter, 0, intRow);
            intRow++;


            // 2nd Row is Filter 1 button
            btnFilter1 = UserInterface.CreateButtonNav(strShowAll1, true, dblWidthListView);
            // The captions of the three filter buttons come from the strShowAll1 to strShowAll3
            // fields, so those fields must hold their text before the constructor runs.
            btnFilter1.BackgroundColor = UserInterface.objColorDralaVioDark;
            // Each filter command awaits its own async handler, so the page stays responsive while
            // that handler works.
            btnFilter1.Command = new Command(async () => { await btnFilter1_OnButtonClicked(); });
            objGridListView.Children.Add(btnFilter1, 0, intRow);
            intRow++;


            // 3rd Row is Filter 2 button
            btnFilter2 = UserInterface.CreateButtonNav(strShowAll2, true, dblWidthListView);
            // Second filter button, on row 2, built the same way as the first.
            btnFilter2.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnFilter2.Command = new Command(async () => { await btnFilter2_OnButtonClicked(); });
            objGridListView.Children.Add(btnFilter2, 0, intRow);
            intRow++;


            // 4th Row is Filter 3 button
            btnFilter3 = UserInterface.CreateButtonNav(strShowAll3, true, dblWidthListView);
            // Third filter button, on row 3.
            btnFilter3.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnFilter3.Command = new Command(async () => { await btnFilter3_OnButtonClicked(); });
            objGridListView.Children.Add(btnFilter3, 0, intRow);
            intRow++;


            // 5th Row is Separator
            BoxView objHorizontalSeparator = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // A 1-high separator in row 4 spanning only column 0, between the filter buttons and
            // the rate list.
            objGridListView.Children.Add(objHorizontalSeparator, 0, 1, intRow, intRow + 1);
            intRow++;


            // +------------------------------------------+
            // | ListView = Rate list                     |
            // +------------------------------------------+
            var rateCell = new DataTemplate(typeof(RateIXDAZOCell));
            // lvRate is bound to this exact collection instance, and an ObservableCollection
            // reports adds and removes to the ListView. Later code should change its items, not
            // assign a new collection to lstRate; the ListView would keep showing the old one.
            this.lstRate = new ObservableCollection<RateIXDAZOCellData>();
            // Each row is a RateIXDAZOCell created from the DataTemplate, one cell per
            // RateIXDAZOCellData item in lstRate.
            this.lvRate = UserInterface.CreateListView(0);
            this.lvRate.ItemTemplate = rateCell;
            this.lvRate.ItemsSource = this.lstRate;
            // Taps on the rate list go to lvWork_ItemTapped.
            lvRate.ItemTapped += lvWork_ItemTapped;
            // Row 5 is the only star-sized row, so the list gets all the height left after the
            // fixed rows above and below it.
            objGridListView.Children.Add(lvRate, 0, intRow);
            intRow++;

            
            // Separator under Rate List    
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // A 1-high separator in row 6, under the list.
            objGridListView.Children.Add(objHorizontalSeparator, 0, 1, intRow, intRow + 1);
            intRow++;

            
            // +------------------------------------------+
            // | Count Matching Components = 0            |
            // +------------------------------------------+ 
            lblCountMatching = UserInterface.CreateLabel("  Matching Components = 0", true);
            // The matching count sits in row 7 and the recorded count in row 8, each half height.
            // Both start at 0 until the list is filled.
            lblCountMatching.TextColor = UserInterface.objColorQuestionPrimary;
            objGridListView.Children.Add(lblCountMatching, 0, intRow);
            intRow++;


            // +------------------------------------------+
            // | Count Recorded Components = 0            |
            // +------------------------------------------+ 
            lblCountRecorded = UserInterface.CreateLabel("  Recorded Components = 0", true);
            // The recorded count uses the pass colour, which sets it apart from the matching
            // count.
            lblCountRecorded.TextColor = UserInterface.objColorPass;
            // This is the last child of the left grid; intRow is not advanced because the next
            // section resets it.
            objGridListView.Children.Add(lblCountRecorded, 0, intRow);


            // +----------------------------------------------+
            // | Load Content and navigation into main grids  |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~| Row 0 - Navigation Buttons |~|~~~~~~~~| |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | +------------------------------------------+ |  
            // |~|~| Row 1 - Separator                      |~|
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objGridNav = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(dblToolbarRowHeight) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(85) },
                    new ColumnDefinition { Width = new GridLength(85) },
                    new ColumnDefinition { Width = new GridLength(85) },
                    new ColumnDefinition { Width = new GridLength(85) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(100) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                }
            };
            // Navigation bar columns: four of 85 for HOME, CAT(2), CAT(3) and DATA; five of
            // dblWidthSwitch for P1–P5; 100 for WORKS; and a star column that takes the remaining
            // width.
            objGridNav.BackgroundColor = UserInterface.objColorBgHeader;
            objGridNav.RowSpacing = Xamarin.Forms.Device.OnPlatform(2, 2, 2);
            objGridNav.ColumnSpacing = Xamarin.Forms.Device.OnPlatform(2, 3, 3);

            // Nav buttons all go in row 0; row 1 holds the separator.
            intRow = 0;
            // The width passed (85) matches the 85-wide column. HOME is bold and, unlike the next
            // eight buttons, is not disabled here.
            btnNavHouse = UserInterface.CreateButtonNav("HOME", true, 85);
            btnNavHouse.FontAttributes = FontAttributes.Bold;
            btnNavHouse.Clicked += new EventHandler(btnNavHouse_OnButtonClicked);
            objGridNav.Children.Add(btnNavHouse, 0, intRow);

            btnNav2 = UserInterface.CreateButtonNav("CAT(2)", false, 85);
            // CAT(2), CAT(3), DATA and P1–P5 all start disabled, so at first only HOME and WORKS
            // can be pressed; something else must enable them.
            btnNav2.IsEnabled = false;
            btnNav2.Clicked += new EventHandler(btnNav2_OnButtonClicked);
            objGridNav.Children.Add(btnNav2, 1, intRow);

            btnNav3 = UserInterface.CreateButtonNav("CAT(3)", false, 85);
            btnNav3.IsEnabled = false;
            btnNav3.Clicked += new EventHandler(btnNav3_OnButtonClicked);
            objGridNav.Children.Add(btnNav3, 2, intRow);

            btnNav4 = UserInterface.CreateButtonNav("DATA", false, 85);
            btnNav4.IsEnabled = false;
            btnNav4.Clicked += new EventHandler(btnNav4_OnButtonClicked);
            objGridNav.Children.Add(btnNav4, 3, intRow);

            // The five photo buttons P1–P5 fill columns 4 to 8, each dblWidthSwitch wide, and each
            // has its own Clicked handler.
            btnNavPhoto1 = UserInterface.CreateButtonNav("P1", false, dblWidthSwitch);
            btnNavPhoto1.IsEnabled = false;
            btnNavPhoto1.Clicked += new EventHandler(btnNavPhoto1_OnButtonClicked);
            objGridNav.Children.Add(btnNavPhoto1, 4, intRow);

            btnNavPhoto2 = UserInterface.CreateButtonNav("P2", false, dblWidthSwitch);
            btnNavPhoto2.IsEnabled = false;
            btnNavPhoto2.Clicked += new EventHandler(btnNavPhoto2_OnButtonClicked);
            objGridNav.Children.Add(btnNavPhoto2, 5, intRow);

            btnNavPhoto3 = UserInterface.CreateButtonNav("P3", false, dblWidthSwitch);
            btnNavPhoto3.IsEnabled = false;
            btnNavPhoto3.Clicked += new EventHandler(btnNavPhoto3_OnButtonClicked);
            objGridNav.Children.Add(btnNavPhoto3, 6, intRow);

            btnNavPhoto4 = UserInterface.CreateButtonNav("P4", false, dblWidthSwitch);
            btnNavPhoto4.IsEnabled = false;
            btnNavPhoto4.Clicked += new EventHandler(btnNavPhoto4_OnButtonClicked);
            objGridNav.Children.Add(btnNavPhoto4, 7, intRow);

            btnNavPhoto5 = UserInterface.CreateButtonNav("P5", false, dblWidthSwitch);
            btnNavPhoto5.IsEnabled = false;
            btnNavPhoto5.Clicked += new EventHandler(btnNavPhoto5_OnButtonClicked);
            objGridNav.Children.Add(btnNavPhoto5, 8, intRow);

            // WORKS is bold and enabled from the start, sitting in the 100-wide column 9.
            btnNavSummary = UserInterface.CreateButtonNav("WORKS", false, 100);
            btnNavSummary.FontAttributes = FontAttributes.Bold;
            btnNavSummary.Clicked += new EventHandler(btnNavSummary_OnButtonClicked);
            objGridNav.Children.Add(btnNavSummary, 9, intRow);
            intRow++;

            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // The exclusive right edge 11 makes the separator cover all eleven columns of row 1.
            objGridNav.Children.Add(objHorizontalSeparator, 0, 11, intRow, intRow + 1);

            // +----------------------------------------------+
            // | Grid House                                   |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|Q|~|~| Component Image 1                |~|
            // | |~|^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |  
            // |^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // +------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objGridHouse_Fill();


            // objGridHouse_Fill runs just before this line, so it must have created objGridHouse.
            // The label goes in row intRow, which is whatever value the cursor holds after that
            // call.
            lblShowHouseOverlays = UserInterface.CreateLabelEx("Show Overlays :", true);
            lblShowHouseOverlays.TextColor = UserInterface.objColorFail;
            lblShowHouseOverlays.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblShowHouseOverlays.VerticalOptions = LayoutOptions.StartAndExpand;
            lblShowHouseOverlays.TranslationX = 10;
            lblShowHouseOverlays.TranslationY = 5;
            // The overlay label and switch both start hidden, so the house view first shows no
            // overlay control.
            lblShowHouseOverlays.IsVisible = false;
            objGridHouse.Children.Add(lblShowHouseOverlays, 0, intRow);

            // The switch shares the label's cell and is shifted 145 units right and 5 down,
            // matching the label's 5-down shift, so it sits beside the text instead of on top of
            // it.
            swShowHouseOverlays = UserInterface.CreateSwitch(false);
            swShowHouseOverlays.TranslationX = 145;
            swShowHouseOverlays.TranslationY = 5;
            swShowHouseOverlays.IsVisible = false;
            // Flipping the switch calls swShowHouseOverlays_Toggled.
            swShowHouseOverlays.Toggled += new EventHandler<ToggledEventArgs>(swShowHouseOverlays_Toggled);
            objGridHouse.Children.Add(swShowHouseOverlays, 0, intRow);

            // lstOverlay is an empty list created just before LoadHouseOverlays runs, so it exists
            // when that call executes.
            this.lstOverlay = new List<BoxViewEx>();
            // Runs after objGridHouse has its children, so overlays are loaded against the built
            // house grid.
            LoadHouseOverlays();

            // Create all categories
            objGrid1_Fill();
            // The three category fills run before the ScrollViews further down wrap
            // objGridContent1 to objGridContent3. This constructor never assigns those grids
            // itself, so these calls must stay ahead of that wrapping code.
            objGrid2_Fill();
            objGrid3_Fill();

            //
            // objGrid4 - "Nav4" screen 
            //
            objGridContent4 = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40) },
                    new RowDefinition { Height = new GridLength(2) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },

                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(175) },
                    new ColumnDefinition { Width = new GridLength(dblWidthEntryShortL) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Building-component form. Rows: 0 header (40), 1 separator (2), 2 zero-height spacer,
            // then rows 3–11 auto-sized. Columns: 175 for labels, dblWidthEntryShortL for short
            // entries, four dblWidthSwitch columns used by the calculator, and a star column for
            // the rest.
            objGridContent4.BackgroundColor = UserInterface.objColorGrid;
            objGridContent4.RowSpacing = 4;
            objGridContent4.ColumnSpacing = 5;
            objGridContent4.Padding = new Thickness(0, 0, 5, 0);

            // Cursor reset for the component form.
            intRow = 0;
            // The header and the component ID label share row 0 across all seven columns. The ID
            // label's EndAndExpand pushes it to the right, so the two do not overlap.
            lblHeader4 = UserInterface.CreateLabelHeader("Building Component");
            objGridContent4.Children.Add(lblHeader4, 0, 7, intRow, intRow + 1);

            // The ID starts as 0 because a blank record is made at the end of the constructor.
            lblComponentId = UserInterface.CreateLabelEx("Component ID: 0 ");
            lblComponentId.TextColor = UserInterface.objColorDralaVio;
            lblComponentId.FontAttributes = FontAttributes.Bold;
            lblComponentId.HorizontalOptions = LayoutOptions.EndAndExpand;
            objGridContent4.Children.Add(lblComponentId, 0, 7, intRow, intRow + 1);
            intRow++;

            // A 2-high separator, the same colour as in the other forms, across all seven columns
            // of row 1.
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            objGridContent4.Children.Add(objHorizontalSeparator, 0, 7, intRow, intRow + 1);


            // -------------------------------------------
            // Location
            // 1 rows = x1
            // -------------------------------------------
            intRow = intRow + 2;
            // intRow moved from 1 to 3, skipping the zero-height row 2, so Location sits in row 3.
            lblAssignTo = UserInterface.CreateLabelEx("Location :");
            objGridContent4.Children.Add(lblAssignTo, 0, intRow);

            // Location is a list-style button that starts as "(NOT RECORDED)" and spans columns 1
            // to 6; clicks go to btnAssignTo_OnButtonClicked.
            btnAssignTo = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, 0);
            btnAssignTo.HorizontalOptions = LayoutOptions.FillAndExpand;
            btnAssignTo.Clicked += new EventHandler(btnAssignTo_OnButtonClicked);
            objGridContent4.Children.Add(btnAssignTo, 1, 7, intRow, intRow + 1);
            intRow++;


            
            // Shading fills columns 0 and 1 of every second row (4, 6, 8, 10). It is added before
            // that row's label and entry so they draw on top of it, since later grid children are
            // drawn over earlier ones.
            BoxView objShading = UserInterface.CreateShading();
            objGridContent4.Children.Add(objShading, 0, 2, intRow, intRow + 1);


            // -------------------------------------------
            // Component Description
            // 1 rows = x1
            // -------------------------------------------
            lblDescription = UserInterface.CreateLabelEx("Description:");
            // Description is read-only: both the label and its full-width entry are disabled, so
            // the user cannot type into it.
            lblDescription.IsEnabled = false;
            objGridContent4.Children.Add(lblDescription, 0, intRow);

            // Width 0 together with FillAndExpand lets the entry take its span of columns 1 to 6
            // instead of a fixed width.
            entDescription = UserInterface.CreateEntryText(0);
            entDescription.HorizontalOptions = LayoutOptions.FillAndExpand;
            entDescription.IsEnabled = false;   // Disable this field IsEnabled=false
            objGridContent4.Children.Add(entDescription, 1, 7, intRow, intRow + 1);
            intRow++;


            // -------------------------------------------
            // UOM (Unit of Measurement)
            // 1 rows = x1
            // -------------------------------------------
            lblUOM = UserInterface.CreateLabelEx("UOM :");
            // UOM on row 5 is read-only, in the short-entry column.
            lblUOM.IsEnabled = false;
            objGridContent4.Children.Add(lblUOM, 0, intRow);

            // Only column 1 is used, so the calculator in columns 2–5 has room on the same rows.
            entUOM = UserInterface.CreateEntryText(dblWidthEntryShortL);
            entUOM.IsEnabled = false;   // Disable this field IsEnabled=false
            objGridContent4.Children.Add(entUOM, 1, intRow);
            intRow++;


            objShading = UserInterface.CreateShading();
            objGridContent4.Children.Add(objShading, 0, 2, intRow, intRow + 1);

            // -------------------------------------------
            // Unit Cost
            // 1 rows = x1
            // -------------------------------------------
            lblUnitCost = UserInterface.CreateLabelEx("Unit Cost :");
            // Unit Cost on row 6 is read-only and numeric.
            lblUnitCost.IsEnabled = false;
            objGridContent4.Children.Add(lblUnitCost, 0, intRow);

            entUnitCost = UserInterface.CreateEntryNumeric(dblWidthEntryShortL);
            entUnitCost.IsEnabled = false;  // Disable this field IsEnabled=false
            objGridContent4.Children.Add(entUnitCost, 1, intRow);
            intRow++;


            // -------------------------------------------
            // Quantity
            // 1 rows = x1
            // -------------------------------------------
            lblQuantity = UserInterface.CreateLabelEx("Quantity :");
            // Quantity on row 7 is one of only two editable numbers on this form.
            objGridContent4.Children.Add(lblQuantity, 0, intRow);

            entQuantity = UserInterface.CreateEntryNumeric(dblWidthEntryShortL);
            // entQuantity_TextChanged runs on each text change. The Summary Quantity entry further
            // down is hooked to the same handler, so that handler serves both entries.
            entQuantity.TextChanged += new EventHandler<TextChangedEventArgs>(entQuantity_TextChanged);
            objGridContent4.Children.Add(entQuantity, 1, intRow);
            intRow++;


            objShading = UserInterface.CreateShading();
            objGridContent4.Children.Add(objShading, 0, 2, intRow, intRow + 1);

            // -------------------------------------------
            // Adjusted Quantity
            // 1 rows = x1
            // -------------------------------------------
            lblAdjustedQuantity = UserInterface.CreateLabelEx("Quantity (Adjusted) :");
            // Quantity (Adjusted) on row 8 has its own TextChanged handler, separate from the
            // plain quantity.
            objGridContent4.Children.Add(lblAdjustedQuantity, 0, intRow);

            entAdjustedQuantity = UserInterface.CreateEntryNumeric(dblWidthEntryShortL);
            // Each text change in the adjusted quantity calls entAdjustedQuantity_TextChanged.
            entAdjustedQuantity.TextChanged += new EventHandler<TextChangedEventArgs>(entAdjustedQuantity_TextChanged);
            objGridContent4.Children.Add(entAdjustedQuantity, 1, intRow);
            intRow++;


            // -------------------------------------------
            // Total Cost
            // 1 rows = x1
            // -------------------------------------------
            lblTotalCost = UserInterface.CreateLabelEx("Total Cost :");
            // Total Cost on row 9 is read-only; its label and entry are disabled, so only code can
            // change the value.
            lblTotalCost.IsEnabled = false;
            objGridContent4.Children.Add(lblTotalCost, 0, intRow);

            entTotalCost = UserInterface.CreateEntryNumeric(dblWidthEntryShortL);
            entTotalCost.IsEnabled = false;     // Disable this field IsEnabled=false
            objGridContent4.Children.Add(entTotalCost, 1, intRow);
            intRow++;


            // The last shading band, row 10.
            objShading = UserInterface.CreateShading();
            objGridContent4.Children.Add(objShading, 0, 2, intRow, intRow + 1);

            // -------------------------------------------
            // Status
            // 1 rows = x1
            // -------------------------------------------
            lblStatus = UserInterface.CreateLabelEx("Status :");
            // Status on row 10 is another "(NOT RECORDED)" list button spanning columns 1 to 6.
            objGridContent4.Children.Add(lblStatus, 0, intRow);

            btnStatus = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, 0);
            btnStatus.HorizontalOptions = LayoutOptions.FillAndExpand;
            btnStatus.Clicked += new EventHandler(btnStatus_OnButtonClicked);
            objGridContent4.Children.Add(btnStatus, 1, 7, intRow, intRow + 1);
            intRow++;


            // -------------------------------------------
            // Question comments
            // 1 rows = x1
            // -------------------------------------------
            lblComments = UserInterface.CreateLabelEx("Comments :");
            // The label is pinned to the top of the comments row because the voice button shares
            // the same cell, column 0 of row 11.
            lblComments.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridContent4.Children.Add(lblComments, 0, intRow);

            // The string given to CreateButtonVoiceRecorder is the button's own field name. The
            // three voice buttons on the page (btnComments, btnComments_PI, btnSummaryComments)
            // are each made this way.
            btnComments = UserInterface.CreateButtonVoiceRecorder("btnComments");
            // All three voice buttons share btnVoiceRecorder_OnButtonClicked, so that handler gets
            // the pressed button as sender.
            btnComments.Clicked += new EventHandler(btnVoiceRecorder_OnButtonClicked);
            objGridContent4.Children.Add(btnComments, 0, intRow);

            // Row 11 is the last row defined; the editor spans columns 1 to 6 beside the label.
            edComments = UserInterface.CreateEditor(100);
            objGridContent4.Children.Add(edComments, 1, 7, intRow, intRow + 1);
            // The cursor goes back to 5, so the calculator is laid over rows 5 to 9 (UOM to Total
            // Cost) in columns 2–5, to the right of the short entries in column 1.
            intRow = 5;



            // +----------------------------------------------+
            // | Calculator Grid                              |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|  Clear  |~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|7|8|9|÷|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |  
            // | |~|~|~|4|5|6|ᵡ|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|1|2|3|-|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|0|.|=|+|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // +------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objShadingCalc = UserInterface.CreateShading(UserInterface.objColorBgHeader);
            // One background block for the whole keypad: columns 2–5 (exclusive 6) and rows 5–9
            // (exclusive 10). It is added before the keys so they draw on top of it.
            objGridContent4.Children.Add(objShadingCalc, 2, 6, intRow, intRow + 5);

            // Clear spans all four keypad columns on row 5; its 215 width is about four
            // dblWidthSwitch columns plus spacing.
            btnCalcClear = UserInterface.CreateButtonCalculator("Clear", true, 215);
            // Every keypad button, Clear included, is hooked to btnCalc_OnButtonClicked. That
            // handler must tell them apart from the sender it receives.
            btnCalcClear.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalcClear, 2, 6, intRow, intRow + 1);


            // Digit rows run 7-8-9 on row 6 (intRow + 1), 4-5-6 on row 7, 1-2-3 on row 8, and 0,
            // point, equals on row 9, with the operator key of each row in column 5.
            btnCalc7 = UserInterface.CreateButtonCalculator("7", false, dblWidthSwitch); 
            btnCalc7.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc7, 2, intRow + 1);

            btnCalc8 = UserInterface.CreateButtonCalculator("8", false, dblWidthSwitch); 
            btnCalc8.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc8, 3, intRow + 1);

            btnCalc9 = UserInterface.CreateButtonCalculator("9", false, dblWidthSwitch); 
            btnCalc9.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc9, 4, intRow + 1);

            // The operator keys (÷, ×, −, +) and '=' are bold and are created with true as the
            // second argument; the digit keys use false.
            btnCalcDivide = UserInterface.CreateButtonCalculator("÷", true, dblWidthSwitch); 
            btnCalcDivide.FontAttributes = FontAttributes.Bold;
            btnCalcDivide.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalcDivide, 5, intRow + 1);



            // Second keypad row: 4, 5, 6 and multiply, on row 7.
            btnCalc4 = UserInterface.CreateButtonCalculator("4", false, dblWidthSwitch); 
            btnCalc4.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc4, 2, intRow + 2);

            btnCalc5 = UserInterface.CreateButtonCalculator("5", false, dblWidthSwitch); 
            btnCalc5.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc5, 3, intRow + 2);

            btnCalc6 = UserInterface.CreateButtonCalculator("6", false, dblWidthSwitch); 
            btnCalc6.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc6, 4, intRow + 2);

            // Multiply uses the same handler and bold style as the other operators.
            btnCalcMultiply = UserInterface.CreateButtonCalculator("ᵡ", true, dblWidthSwitch); 
            btnCalcMultiply.FontAttributes = FontAttributes.Bold;
            btnCalcMultiply.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalcMultiply, 5, intRow + 2);



            // Third keypad row: 1, 2, 3 and minus, on row 8.
            btnCalc1 = UserInterface.CreateButtonCalculator("1", false, dblWidthSwitch); 
            btnCalc1.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc1, 2, intRow + 3);

            btnCalc2 = UserInterface.CreateButtonCalculator("2", false, dblWidthSwitch); 
            btnCalc2.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc2, 3, intRow + 3);

            btnCalc3 = UserInterface.CreateButtonCalculator("3", false, dblWidthSwitch); 
            btnCalc3.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc3, 4, intRow + 3);

            btnCalcMinus = UserInterface.CreateButtonCalculator("-", true, dblWidthSwitch); 
            btnCalcMinus.FontAttributes = FontAttributes.Bold;
            btnCalcMinus.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalcMinus, 5, intRow + 3);



            // Bottom keypad row: 0, decimal point, equals and plus, on row 9, level with Total
            // Cost.
            btnCalc0 = UserInterface.CreateButtonCalculator("0", false, dblWidthSwitch); 
            btnCalc0.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalc0, 2, intRow + 4);

            // The decimal point is bold but created with false, like the digits.
            btnCalcDecimalPoint = UserInterface.CreateButtonCalculator(".", false, dblWidthSwitch); 
            btnCalcDecimalPoint.FontAttributes = FontAttributes.Bold;
            btnCalcDecimalPoint.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalcDecimalPoint, 3, intRow + 4);

            // Equals sits in column 4 and plus in column 5.
            btnCalcEquals = UserInterface.CreateButtonCalculator("=", true, dblWidthSwitch); 
            btnCalcEquals.FontAttributes = FontAttributes.Bold;
            btnCalcEquals.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalcEquals, 4, intRow + 4);

            btnCalcPlus = UserInterface.CreateButtonCalculator("+", true, dblWidthSwitch); 
            btnCalcPlus.FontAttributes = FontAttributes.Bold;
            btnCalcPlus.Clicked += new EventHandler(btnCalc_OnButtonClicked);
            objGridContent4.Children.Add(btnCalcPlus, 5, intRow + 4);




            //
            // objGrid4_PI - "Nav4" screen 
            //
            objGridContent4_PI = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40) },
                    new RowDefinition { Height = new GridLength(2) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(44) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },

                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(175) },
                    new ColumnDefinition { Width = new GridLength(dblWidthEntryLongH) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Property-information form. Rows: 0 header, 1 separator, 2 zero spacer, 3 question
            // (auto), 4 answer (fixed 44), 5 comments (auto). The fixed 44 keeps the answer row
            // the same height whichever answer control is showing.
            objGridContent4_PI.BackgroundColor = UserInterface.objColorGrid;
            objGridContent4_PI.RowSpacing = 4;
            objGridContent4_PI.ColumnSpacing = 5;
            objGridContent4_PI.Padding = new Thickness(0, 0, 5, 0);

            // Cursor reset for the property-information form.
            intRow = 0;
            // The header and the information-ID label share row 0 across all three columns; the ID
            // is pushed to the right edge.
            lblHeader4_PI = UserInterface.CreateLabelHeader("Property Information");
            objGridContent4_PI.Children.Add(lblHeader4_PI, 0, 3, intRow, intRow + 1);

            lblComponentId_PI = UserInterface.CreateLabelEx("Information ID: 0 ");
            lblComponentId_PI.TextColor = UserInterface.objColorDralaVio;
            lblComponentId_PI.FontAttributes = FontAttributes.Bold;
            lblComponentId_PI.HorizontalOptions = LayoutOptions.EndAndExpand;
            objGridContent4_PI.Children.Add(lblComponentId_PI, 0, 3, intRow, intRow + 1);
            intRow++;

            // Separator across row 1 of this form.
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            objGridContent4_PI.Children.Add(objHorizontalSeparator, 0, 3, intRow, intRow + 1);

            // -------------------------------------------
            // Question Text
            // 1 rows = x1
            // -------------------------------------------
            intRow = intRow + 2;
            // intRow moved from 1 to 3 to skip the zero-height spacer row. The question label and
            // entry are disabled, so the question is display-only.
            lblQuestion_PI = UserInterface.CreateLabelEx("Question:");
            lblQuestion_PI.IsEnabled = false;
            objGridContent4_PI.Children.Add(lblQuestion_PI, 0, intRow);

            // The question entry fills column 1, which is dblWidthEntryLongH wide.
            entQuestion_PI = UserInterface.CreateEntryText(0);
            entQuestion_PI.HorizontalOptions = LayoutOptions.FillAndExpand;
            entQuestion_PI.IsEnabled = false;   // Disable this field IsEnabled=false
            objGridContent4_PI.Children.Add(entQuestion_PI, 1, intRow);
            intRow++;

            
            // Only the answer row (4) is shaded in this form.
            objShading = UserInterface.CreateShading();
            objGridContent4_PI.Children.Add(objShading, 0, 2, intRow, intRow + 1);

            // -------------------------------------------
            // Property Information Answer
            // 1 rows = x1
            // -------------------------------------------
            lblAnswer_PI = UserInterface.CreateLabelEx("Answer :");
            // The answer label is left enabled, unlike the question label.
            objGridContent4_PI.Children.Add(lblAnswer_PI, 0, intRow);

            // Five answer controls are stacked in the same cell, column 1 of row 4: text entry,
            // date picker, Today button, switch and list button. None has its visibility set here,
            // so at most one of them can be usefully shown at a time.
            entAnswer_PI = UserInterface.CreateEntryText(0);
            entAnswer_PI.HorizontalOptions = LayoutOptions.FillAndExpand;
            objGridContent4_PI.Children.Add(entAnswer_PI, 1, intRow);

            // The date picker is 175 wide. The Today button is shifted 180 right so it sits just
            // past the picker, 5 units clear.
            dpAnswer_PI = UserInterface.CreateDatePicker(175);
            objGridContent4_PI.Children.Add(dpAnswer_PI, 1, intRow);

            btnToday_PI = UserInterface.CreateButtonInline("Today", true, 90);
            btnToday_PI.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnToday_PI.HorizontalOptions = LayoutOptions.Start;
            // The shift is counted from the Start alignment set just above.
            btnToday_PI.TranslationX = 180;
            // btnToday_PI_OnButtonClicked handles the Today press.
            btnToday_PI.Clicked += new EventHandler(btnToday_PI_OnButtonClicked);
            objGridContent4_PI.Children.Add(btnToday_PI, 1, intRow);

            // The switch is centred vertically in the 44-high row.
            swAnswer_PI = UserInterface.CreateSwitch(false);
            swAnswer_PI.VerticalOptions = LayoutOptions.CenterAndExpand;
            objGridContent4_PI.Children.Add(swAnswer_PI, 1, intRow);

            // The list-style answer button fills the cell and starts as "(NOT RECORDED)".
            btnAnswer_PI = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, 0);
            btnAnswer_PI.HorizontalOptions = LayoutOptions.FillAndExpand;
            btnAnswer_PI.Clicked += new EventHandler(btnAnswer_PI_OnButtonClicked);
            objGridContent4_PI.Children.Add(btnAnswer_PI, 1, intRow);
            intRow++;


            // -------------------------------------------
            // Question comments
            // 1 rows = x1
            // -------------------------------------------
            lblComments_PI = UserInterface.CreateLabelEx("Comments :");
            // Comments label at the top of row 5, sharing column 0 with the voice button.
            lblComments_PI.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridContent4_PI.Children.Add(lblComments_PI, 0, intRow);

            // The second voice button, named after its own field, on the same shared handler.
            btnComments_PI = UserInterface.CreateButtonVoiceRecorder("btnComments_PI");
            btnComments_PI.Clicked += new EventHandler(btnVoiceRecorder_OnButtonClicked);
            objGridContent4_PI.Children.Add(btnComments_PI, 0, intRow);

            // The property-information comments editor is 250 high, larger than the 100 used on
            // the component form.
            edComments_PI = UserInterface.CreateEditor(250);
            objGridContent4_PI.Children.Add(edComments_PI, 1, intRow);

            // An empty attachment list is created here, before any record is loaded.
            this.lstAttachment = new List<EntityAttachment>();


            // +----------------------------------------------+
            // | Grid Picture Summary                         |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|B|~ Button ~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |  
            // |^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // +------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objGridPhoto = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(dblWidthSwitch) },
                    new RowDefinition { Height = new GridLength(2) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(175) },
                    new ColumnDefinition { Width = new GridLength(dblWidthEntryLongH) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Photo panel. Row 0 holds the header and two buttons (dblWidthSwitch high), then a
            // separator, a zero spacer and three auto rows for filename, description and picture.
            objGridPhoto.BackgroundColor = UserInterface.objColorGrid;
            objGridPhoto.RowSpacing = 6;
            objGridPhoto.ColumnSpacing = 5;
            objGridPhoto.Padding = new Thickness(0, 0, 5, 0);  // 5px padding on the right only

            // Cursor reset for the photo panel.
            intRow = 0;
            // The header spans columns 0 and 1; the two buttons sit in column 1 of the same row.
            lblHeaderPhoto = UserInterface.CreateLabelHeader("Photographic Record");
            objGridPhoto.Children.Add(lblHeaderPhoto, 0, 2, intRow, intRow + 1);

            // Gallery and Camera both sit in column 1 of row 0 and are both aligned End. Gallery
            // is shifted 125 left, which is Camera's 120 width plus a 5 gap, so they sit side by
            // side.
            btnSelectPhoto = UserInterface.CreateButtonCamera("Gallery", 120);
            btnSelectPhoto.TextColor = UserInterface.objColorFgButton;
            btnSelectPhoto.BackgroundColor = UserInterface.objColorBgStatus;
            btnSelectPhoto.VerticalOptions = LayoutOptions.Start;
            btnSelectPhoto.HorizontalOptions = LayoutOptions.End;
            btnSelectPhoto.TranslationX = -125;
            btnSelectPhoto.WidthRequest = 120;
            // Gallery clicks go to btnSelectPhoto_OnButtonClicked; Camera clicks go to
            // btnTakePhoto_OnButtonClicked.
            btnSelectPhoto.Clicked += new EventHandler(btnSelectPhoto_OnButtonClicked);
            objGridPhoto.Children.Add(btnSelectPhoto, 1, intRow);

            // Camera keeps the colours from CreateButtonCamera, while Gallery has its text and
            // background colours overridden above.
            btnCamera = UserInterface.CreateButtonCamera("Camera", 120);
            btnCamera.Clicked += new EventHandler(btnTakePhoto_OnButtonClicked);
            btnCamera.VerticalOptions = LayoutOptions.Start;
            btnCamera.HorizontalOptions = LayoutOptions.End;
            btnCamera.WidthRequest = 120;
            objGridPhoto.Children.Add(btnCamera, 1, intRow);
            intRow++;

            // Separator across columns 0–1 of row 1 in the photo panel.
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            objGridPhoto.Children.Add(objHorizontalSeparator, 0, 2, intRow, intRow + 1);

            // -------------------------------------------
            // Filename
            // -------------------------------------------
            intRow = intRow + 2;
            // intRow moved from 1 to 3, past the spacer, so the filename row is row 3.
            lblFileName = UserInterface.CreateLabelEx("Filename :");
            lblFileName.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridPhoto.Children.Add(lblFileName, 0, intRow);

            // A 60-high disabled editor that shows the file name read-only; the placeholder is set
            // to empty.
            edFileName = UserInterface.CreateEditor(60, dblWidthEntryLongH);
            edFileName.IsEnabled = false; // Disable this field IsEnabled=false
            edFileName.Placeholder = "";
            objGridPhoto.Children.Add(edFileName, 1, intRow);
            intRow++;
            // Shading on row 4, under the description.
            objShading = UserInterface.CreateShading();
            objGridPhoto.Children.Add(objShading, 0, 2, intRow, intRow + 1);


            // -------------------------------------------
            // Description
            // -------------------------------------------
            lblDescriptionPhoto = UserInterface.CreateLabelEx("Description :");
            objGridPhoto.Children.Add(lblDescriptionPhoto, 0, intRow);

            // The photo description entry is dblWidthEntryLongH wide; the false argument sets it
            // apart from the other CreateEntryText calls.
            entDescriptionPhoto = UserInterface.CreateEntryText(dblWidthEntryLongH, false);
            objGridPhoto.Children.Add(entDescriptionPhoto, 1, intRow);
            intRow++;

            // The picture is 690 wide and keeps its aspect inside that box (AspectFit).
            imgPhoto = new ImageEx
            {
                Aspect = Aspect.AspectFit,
                BackgroundColor = UserInterface.objColorImageBackground,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 690
            };
            // Height is the width times the ratio returned by GetImageAspectRatioV(null); a ratio
            // of 0.75 would give 690 * 0.75 = 517.5.
            imgPhoto.HeightRequest = imgPhoto.WidthRequest * UserInterface.GetImageAspectRatioV(null);
            // imgPhoto is passed by ref, so CreatePictureFrame may replace the field's reference.
            // Read imgPhoto after this call, not a copy taken before it.
            fraPhoto = UserInterface.CreatePictureFrame(ref imgPhoto);
            fraPhoto.VerticalOptions = LayoutOptions.Start;
            fraPhoto.HorizontalOptions = LayoutOptions.Start;
            // The frame spans columns 0–1 of row 5, below the description.
            objGridPhoto.Children.Add(fraPhoto, 0, 2, intRow, intRow + 1);


            // +----------------------------------------------+
            // | Grid Summary                                 |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|_______________~ Button ~_______|~|~~~~| |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | +------------------------------------------+ |  
            // |~|~|   ListView (summary)                   |~|
            // |~|~|   ListView (summary)                   |~|
            // |~|~|   ListView (summary)                   |~|
            // |~|~|   ListView (summary)                   |~|
            // |~|~|   ListView (summary)                   |~|
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objGridSummary = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(dblWidthSwitch) },
                    new RowDefinition { Height = new GridLength(2) },
                    new RowDefinition { Height = new GridLength(100, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(175) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Schedule-of-works panel. Row 0 holds the header and buttons, row 1 a separator, and
            // row 2 is the only star row, so the summary list takes all the height left.
            objGridSummary.BackgroundColor = UserInterface.objColorGrid;
            objGridSummary.RowSpacing = 4;
            objGridSummary.ColumnSpacing = 5;
            objGridSummary.Padding = new Thickness(5, 0, 5, 0);  // 5px padding on the left and right

            // Cursor reset for the works panel.
            intRow = 0;
            lblHeaderSummary = UserInterface.CreateLabelHeader("Schedule of Works");
            objGridSummary.Children.Add(lblHeaderSummary, 0, 2, intRow, intRow + 1);


            // Review and Authorisation share column 1 of row 0, both aligned End. Review is
            // shifted 255 left, which is Authorisation's 250 width plus a 5 gap.
            btnSummaryReview = UserInterface.CreateButtonCamera("Selected Works Review", 250);
            btnSummaryReview.TextColor = UserInterface.objColorFgButton;
            btnSummaryReview.BackgroundColor = UserInterface.objColorBgStatus;
            btnSummaryReview.VerticalOptions = LayoutOptions.Start;
            btnSummaryReview.HorizontalOptions = LayoutOptions.End;
            btnSummaryReview.TranslationX = -255;
            btnSummaryReview.Clicked += new EventHandler(btnSummaryReview_OnButtonClicked);
            // Review starts disabled, while Authorisation is enabled from the start.
            btnSummaryReview.IsEnabled = false;
            objGridSummary.Children.Add(btnSummaryReview, 1, intRow);

            // Authorisation keeps its own text colour and uses the dark brand background; clicks
            // go to btnSummaryAuth_OnButtonClicked.
            btnSummaryAuth = UserInterface.CreateButtonCamera("Works Authorisation", 250);
            btnSummaryAuth.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnSummaryAuth.VerticalOptions = LayoutOptions.Start;
            btnSummaryAuth.HorizontalOptions = LayoutOptions.End;
            btnSummaryAuth.Clicked += new EventHandler(btnSummaryAuth_OnButtonClicked);
            objGridSummary.Children.Add(btnSummaryAuth, 1, intRow);
            intRow++;

            // This separator uses the alternate colour, unlike the bright separators in the other
            // panels.
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 2);
            objGridSummary.Children.Add(objHorizontalSeparator, 0, 2, intRow, intRow + 1);
            intRow++;

            // The summary list's row number (2) is kept in a field, so later code can place or
            // find things in that row without recomputing it.
            intRowListViewSummary = intRow;

            // -------------------------------------------
            // ListView Summary
            // -------------------------------------------
            var summaryCell = new DataTemplate(typeof(PropertySummaryCell));
            // As with lstRate, the ListView is bound to this instance, so later updates should
            // change its items rather than replace the collection.
            this.lstSummary = new ObservableCollection<PropertySummaryCellData>();
            // ListView scrolls on its own, which is why objStackLayoutSummary is not wrapped in a
            // ScrollView later on.
            this.lvSummary = UserInterface.CreateListView(0);
            lvSummary.ItemTemplate = summaryCell;
            lvSummary.ItemsSource = this.lstSummary;
            // Taps on summary rows go to lvSummary_ItemTapped.
            lvSummary.ItemTapped += lvSummary_ItemTapped;
            // The list spans both columns of row 2.
            objGridSummary.Children.Add(lvSummary, 0, 2, intRow, intRow + 1);
            // -------------------------------------------


            // +----------------------------------------------+
            // | Grid Authorisation of Agreed Works           |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~Cno~|~|~|~|~|~~~(Toggle)~|~|~|~|~~~~~~~~| |
            // | |~|~| Summary + Disclaimer |~| TS |~~~~~~~~| |
            // | |~|~Pno~|~|~|~|~|~~~~~~~~~~~~|~|~~~~~~~~~~| |  
            // | |^|~|~~~~~~~~~~~~~~~~~~~~~~~~|~|~~~~~~~~~~| |
            // | +------------------------------------------+ |
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objGridSummaryAuth = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40) },
                    new RowDefinition { Height = new GridLength(2) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(2) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(250) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(175) },
                    new ColumnDefinition { Width = new GridLength(dblWidthEntryLongH) },
                    new ColumnDefinition { Width = new GridLength(dblWidthSwitch) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Authorisation panel rows: 0 header, 1 separator, 2 title, 3 declaration text and
            // switch, 4 separator, 5 zero spacer, 6 signed by, 7 signed date, 8 signature (250
            // high), 9 signature file name.
            objGridSummaryAuth.BackgroundColor = UserInterface.objColorGrid;
            objGridSummaryAuth.RowSpacing = 4;
            objGridSummaryAuth.ColumnSpacing = 5;
            objGridSummaryAuth.Padding = new Thickness(5, 0, 5, 0);  // 5px padding on the left and right

            // Cursor reset for the authorisation panel.
            intRow = 0;
            lblHeaderSummaryAuth = UserInterface.CreateLabelHeader("Works Authorisation");
            objGridSummaryAuth.Children.Add(lblHeaderSummaryAuth, 0, 2, intRow, intRow + 1);
            intRow++;

            // This separator takes no thickness argument, unlike most others, and spans all four
            // columns of row 1.
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright);
            objGridSummaryAuth.Children.Add(objHorizontalSeparator, 0, 4, intRow, intRow + 1);
            intRow++;

            // -------------------------------------------
            // Summary Declaration
            // -------------------------------------------
            lblSummaryDeclarationTitle = UserInterface.CreateLabel("CUSTOMER'S DECLARATION:");
            // The title spans columns 0–2 of row 2.
            lblSummaryDeclarationTitle.TextColor = UserInterface.objColorDralaVio;
            lblSummaryDeclarationTitle.FontAttributes = FontAttributes.Bold;
            lblSummaryDeclarationTitle.VerticalOptions = LayoutOptions.Start;
            objGridSummaryAuth.Children.Add(lblSummaryDeclarationTitle, 0, 3, intRow, intRow + 1);
            intRow++;


            // The declaration text starts empty and spans columns 0–1 of row 3, with the
            // authorisation switch in column 2.
            lblSummaryDeclaration = UserInterface.CreateLabel("");
            lblSummaryDeclaration.TextColor = UserInterface.objColorDralaVio;
            lblSummaryDeclaration.VerticalOptions = LayoutOptions.Start;
            objGridSummaryAuth.Children.Add(lblSummaryDeclaration, 0, 2, intRow, intRow + 1);

            // The switch starts off and is pinned top-right in its dblWidthSwitch column.
            swSummaryAuthorised = UserInterface.CreateSwitch(false);
            swSummaryAuthorised.VerticalOptions = LayoutOptions.Start;
            swSummaryAuthorised.HorizontalOptions = LayoutOptions.End;
            // Changes to the authorised switch go to swSummaryAuthorised_Toggled.
            swSummaryAuthorised.Toggled += new EventHandler<ToggledEventArgs>(swSummaryAuthorised_Toggled);
            objGridSummaryAuth.Children.Add(swSummaryAuthorised, 2, intRow);
            intRow++;


            // After this separator in row 4 the cursor jumps by 2, past the zero spacer, to row 6.
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorLight);
            objGridSummaryAuth.Children.Add(objHorizontalSeparator, 0, 4, intRow, intRow + 1);
            intRow = intRow + 2;

            // -------------------------------------------
            // Summary Signed By
            // 1 rows = x1
            // -------------------------------------------
            lblSummarySignedBy = UserInterface.CreateLabelEx("Signed By :");
            // Signed By is display-only: both the label and the 605-wide entry spanning columns
            // 1–2 are disabled.
            lblSummarySignedBy.IsEnabled = false;
            objGridSummaryAuth.Children.Add(lblSummarySignedBy, 0, intRow);

            entSummarySignedBy = UserInterface.CreateEntryText(605);
            entSummarySignedBy.IsEnabled = false;   // Disable this field IsEnabled=false
            objGridSummaryAuth.Children.Add(entSummarySignedBy, 1, 3, intRow, intRow + 1);


            intRow++;

            // Shading spans all four columns of row 7, under the signed date.
            objShading = UserInterface.CreateShading();
            objGridSummaryAuth.Children.Add(objShading, 0, 4, intRow, intRow + 1);


            // -------------------------------------------
            // Signed Date
            // 1 rows = x1
            // -------------------------------------------
            lblSummarySignedDate = UserInterface.CreateLabelEx("Signed Date :");
            // The date picker is disabled, so the user cannot pick a date; the enabled Today
            // button beside it is the way to set one from the screen.
            lblSummarySignedDate.IsEnabled = false;
            objGridSummaryAuth.Children.Add(lblSummarySignedDate, 0, intRow);

            dpSummarySignedDate = UserInterface.CreateDatePicker(175);
            dpSummarySignedDate.IsEnabled = false;   // Disable this field IsEnabled=false
            objGridSummaryAuth.Children.Add(dpSummarySignedDate, 1, intRow);

            // The Today button is shifted 180 right, past the 175-wide picker, the same offset
            // used in the property-information form.
            btnSummarySignedDate = UserInterface.CreateButtonInline("Today", true, 90);
            btnSummarySignedDate.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnSummarySignedDate.HorizontalOptions = LayoutOptions.Start;
            btnSummarySignedDate.TranslationX = 180;
            // btnSummarySignedDate_OnButtonClicked handles the Today press.
            btnSummarySignedDate.Clicked += new EventHandler(btnSummarySignedDate_OnButtonClicked);
            objGridSummaryAuth.Children.Add(btnSummarySignedDate, 1, intRow);

            // bChangeSignature starts true for the new page.
            bChangeSignature = true;

            // -------------------------------------------
            // Signed Signature
            // 1 rows = x1
            // -------------------------------------------
            intRow++;

            // The signature row (8) gets a signature-coloured background across columns 1–2, added
            // first so the pad, image and button draw over it.
            objShading = UserInterface.CreateShading(UserInterface.objColorSignatureBackground);
            objGridSummaryAuth.Children.Add(objShading, 1, 3, intRow, intRow + 1);


            // The label is pinned to the top of the 250-high row and disabled.
            lblSummarySignature = UserInterface.CreateLabelEx("Signature (use tablet pen or finger) :");
            lblSummarySignature.VerticalOptions = LayoutOptions.Start;
            lblSummarySignature.IsEnabled = false;
            objGridSummaryAuth.Children.Add(lblSummarySignature, 0, intRow);


            // The signature pad is 250 high, matching the fixed 250 row; it sits in column 1.
            objSummarySignature = UserInterface.CreateSignaturePadView("", 250);
            objGridSummaryAuth.Children.Add (objSummarySignature, 1, intRow);

            // The signature image covers the same cell as the pad but starts hidden, so the pad is
            // what shows at first.
            imgSummarySignature = new ImageEx
            {
                IsVisible = false,
                Aspect = Aspect.AspectFit,
                BackgroundColor = UserInterface.objColorSignatureBackground,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 605
        };
            // The image spans columns 1–2, 605 wide, like the Signed By entry.
            objGridSummaryAuth.Children.Add(imgSummarySignature, 1, 3, intRow, intRow + 1);


            // The clear-signature button also starts hidden in the pad's cell; clicks go to
            // btnClearSignature_OnButtonClicked.
            btnClearSignature = UserInterface.CreateButtonClearSignature("CLEAR SIGNATURE");
            btnClearSignature.IsVisible = false;
            btnClearSignature.Clicked += new EventHandler(btnClearSignature_OnButtonClicked);
            objGridSummaryAuth.Children.Add(btnClearSignature, 1, intRow);


            // 1 rows = x1
            intRow++;

            // Row 9: the signature file name label and editor both start hidden.
            lblSignatureFileName = UserInterface.CreateLabelEx("Signature Filename :");
            lblSignatureFileName.VerticalOptions = LayoutOptions.StartAndExpand;
            lblSignatureFileName.IsVisible = false;
            objGridSummaryAuth.Children.Add(lblSignatureFileName, 0, intRow);

            // A 60-high, 605-wide read-only editor spanning columns 1–2, with an empty
            // placeholder.
            edSignatureFileName = UserInterface.CreateEditor(60, 605);
            edSignatureFileName.IsEnabled = false; // Disable this field IsEnabled=false
            edSignatureFileName.Placeholder = "";
            edSignatureFileName.IsVisible = false;
            objGridSummaryAuth.Children.Add(edSignatureFileName, 1, 3, intRow, intRow + 1);   



            // +----------------------------------------------+
            // | Grid Summary with Picture                    |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|B|~ Button ~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |~|~|~|^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |  
            // |^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // +------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objGridSummaryPhoto = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40) },
                    new RowDefinition { Height = new GridLength(2) },
                    new RowDefinition { Height = new GridLength(0) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(120) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(dblWidthPhotoSummaryL) }
                }
            };
            // Selected-works review panel. Columns: 120 for labels, a star column for values, and
            // dblWidthPhotoSummaryL for the photo. Rows: 0 header, 1 separator, 2 spacer, 3–8
            // auto, and 9 the star row that holds comments.
            objGridSummaryPhoto.BackgroundColor = UserInterface.objColorGrid;
            objGridSummaryPhoto.RowSpacing = 6;
            objGridSummaryPhoto.ColumnSpacing = 5;
            objGridSummaryPhoto.ColumnSpacing = 10;
            objGridSummaryPhoto.Padding = new Thickness(5, 0, 5, 0);  // 5px padding on the left and right

            // Cursor reset for the review panel.
            intRow = 0;
            // The header and component ID share row 0 across all three columns, with the ID pushed
            // right.
            lblHeaderSummaryPhoto = UserInterface.CreateLabelHeader("Selected Works Review");
            objGridSummaryPhoto.Children.Add(lblHeaderSummaryPhoto, 0, 3, intRow, intRow + 1);


            lblSummaryComponentId = UserInterface.CreateLabelEx("Component ID: 0 ");
            lblSummaryComponentId.TextColor = UserInterface.objColorDralaVio;
            lblSummaryComponentId.FontAttributes = FontAttributes.Bold;
            lblSummaryComponentId.HorizontalOptions = LayoutOptions.EndAndExpand;
            objGridSummaryPhoto.Children.Add(lblSummaryComponentId, 0, 3, intRow, intRow + 1);
            intRow++;

            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            objGridSummaryPhoto.Children.Add(objHorizontalSeparator, 0, 3, intRow, intRow + 1);

            // -------------------------------------------
            // Summary Location
            // 1 rows = x1
            // -------------------------------------------
            intRow = intRow + 2;
            // Row 3 is the first data row and becomes the top edge of the photo frame.
            int intRowLabelAssignTo = intRow;       // Record row number for formatting the Photo

            // Each label here is pinned to the top of its row and given the 6-unit top and bottom
            // margin.
            lblSummaryAssignTo = UserInterface.CreateLabelEx("Location :");
            lblSummaryAssignTo.VerticalOptions = LayoutOptions.Start;
            lblSummaryAssignTo.Margin = objThicknessSchedule;
            objGridSummaryPhoto.Children.Add(lblSummaryAssignTo, 0, intRow);

            // The location button in column 1 has its own handler,
            // btnSummaryAssignTo_OnButtonClicked, separate from the component form's.
            btnSummaryAssignTo = UserInterface.CreateButtonActionList("(NOT RECORDED)", false, 0);
            btnSummaryAssignTo.HorizontalOptions = LayoutOptions.FillAndExpand;
            btnSummaryAssignTo.Clicked += new EventHandler(btnSummaryAssignTo_OnButtonClicked);
            objGridSummaryPhoto.Children.Add(btnSummaryAssignTo, 1, intRow);
            intRow++;

            // Shading here spans all three columns, including the photo column. The photo frame is
            // added last, so it draws over these bands.
            objShading = UserInterface.CreateShading();
            objGridSummaryPhoto.Children.Add(objShading, 0, 3, intRow, intRow + 1);


            // -------------------------------------------
            // Summary Component Description
            // 1 rows = x1
            // -------------------------------------------
            lblSummaryDescription = UserInterface.CreateLabelEx("Description :");
            lblSummaryDescription.VerticalOptions = LayoutOptions.Start;
            lblSummaryDescription.Margin = objThicknessSchedule;
            objGridSummaryPhoto.Children.Add(lblSummaryDescription, 0, intRow);

            // Description is a 100-high disabled editor on row 4, not a single-line entry as on
            // the component form.
            edSummaryDescription = UserInterface.CreateEditor(100);
            edSummaryDescription.IsEnabled = false;     // Disable this field IsEnabled=false
            objGridSummaryPhoto.Children.Add(edSummaryDescription, 1, intRow);
            intRow++;


            // -------------------------------------------
            // Summary UOM ( Unit of Measurement )
            // 1 rows = x1
            // -------------------------------------------
            lblSummaryUOM = UserInterface.CreateLabelEx("UOM :");
            lblSummaryUOM.Margin = objThicknessSchedule;
            objGridSummaryPhoto.Children.Add(lblSummaryUOM, 0, intRow);

            // UOM on row 5 is read-only.
            entSummaryUOM = UserInterface.CreateEntryText(dblWidthEntryShortL);
            entSummaryUOM.IsEnabled = false;     // Disable this field IsEnabled=false
            objGridSummaryPhoto.Children.Add(entSummaryUOM, 1, intRow);
            intRow++;



            // Shading on row 6, under Unit Cost.
            objShading = UserInterface.CreateShading();
            objGridSummaryPhoto.Children.Add(objShading, 0, 3, intRow, intRow + 1);


            // -------------------------------------------
            // Summary Unit Cost
            // 1 rows = x1
            // -------------------------------------------
            lblSummaryUnitCost = UserInterface.CreateLabelEx("Unit Cost :");
            lblSummaryUnitCost.Margin = objThicknessSchedule;
            objGridSummaryPhoto.Children.Add(lblSummaryUnitCost, 0, intRow);

            // Unit Cost on row 6 is read-only and numeric.
            entSummaryUnitCost = UserInterface.CreateEntryNumeric(dblWidthEntryShortL);
            entSummaryUnitCost.IsEnabled = false;     // Disable this field IsEnabled=false
            objGridSummaryPhoto.Children.Add(entSummaryUnitCost, 1, intRow);
            intRow++;


            // -------------------------------------------
            // Summary Quantity entry
            // 1 rows = x1
            // -------------------------------------------
            lblSummaryQuantity = UserInterface.CreateLabelEx("Quantity :");
            lblSummaryQuantity.Margin = objThicknessSchedule;
            objGridSummaryPhoto.Children.Add(lblSummaryQuantity, 0, intRow);

            entSummaryQuantity = UserInterface.CreateEntryNumeric(dblWidthEntryShortL);
            // The review quantity on row 7 uses the same entQuantity_TextChanged handler as the
            // component form's quantity.
            entSummaryQuantity.TextChanged += new EventHandler<TextChangedEventArgs>(entQuantity_TextChanged);
            objGridSummaryPhoto.Children.Add(entSummaryQuantity, 1, intRow);
            intRow++;


            // Shading on row 8, under Total Cost.
            objShading = UserInterface.CreateShading();
            objGridSummaryPhoto.Children.Add(objShading, 0, 3, intRow, intRow + 1);


            // -------------------------------------------
            // Summary Total Cost
            // 1 rows = x1
            // -------------------------------------------
            lblSummaryTotalCost = UserInterface.CreateLabelEx("Total Cost :");
            lblSummaryTotalCost.Margin = objThicknessSchedule;
            objGridSummaryPhoto.Children.Add(lblSummaryTotalCost, 0, intRow);

            // Total Cost on row 8 is read-only.
            entSummaryTotalCost = UserInterface.CreateEntryNumeric(dblWidthEntryShortL);
            entSummaryTotalCost.IsEnabled = false;     // Disable this field IsEnabled=false

            objGridSummaryPhoto.Children.Add(entSummaryTotalCost, 1, intRow);
            intRow++;

            // Comments fall on row 9, the star row, which becomes the bottom edge of the photo
            // frame.
            int intRowLabelComments = intRow;       // Record row number for formatting the Photo

            // -------------------------------------------
            // Summary Comments
            // 1 rows = x1
            // -------------------------------------------
            lblSummaryComments = UserInterface.CreateLabelEx("Comments :");
            lblSummaryComments.VerticalOptions = LayoutOptions.Start;
            lblSummaryComments.Margin = objThicknessSchedule;
            objGridSummaryPhoto.Children.Add(lblSummaryComments, 0, intRow);

            // The third voice button, named after its own field, on the same shared handler.
            btnSummaryComments = UserInterface.CreateButtonVoiceRecorder("btnSummaryComments");
            btnSummaryComments.Clicked += new EventHandler(btnVoiceRecorder_OnButtonClicked);
            objGridSummaryPhoto.Children.Add(btnSummaryComments, 0, intRow);

            // A comments editor 120 high (6 * 20).
            edSummaryComments = UserInterface.CreateEditor(6 * 20);
            objGridSummaryPhoto.Children.Add(edSummaryComments, 1, intRow);


            // -------------------------------------------
            // Summary Photo
            // -------------------------------------------
            imgSummaryPhoto = new ImageEx
            {
                Aspect = Aspect.AspectFit,
                BackgroundColor = UserInterface.objColorImageBackground,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 430
            };
            // The photo is 430 wide, with height = 430 * GetImageAspectRatioV(null); a ratio of
            // 0.75 would give 322.5.
            imgSummaryPhoto.HeightRequest = imgSummaryPhoto.WidthRequest * UserInterface.GetImageAspectRatioV(null);
            // imgSummaryPhoto is passed by ref, so the helper may replace it, and 10 is passed as
            // an extra argument.
            fraSummaryPhoto = UserInterface.CreatePictureFrame(ref imgSummaryPhoto, 10);
            fraSummaryPhoto.VerticalOptions = LayoutOptions.Start;
            fraSummaryPhoto.HorizontalOptions = LayoutOptions.Start;
            // The frame fills column 2 from row 3 through row 9 (exclusive 10), so the picture
            // runs alongside every field from Location to Comments.
            objGridSummaryPhoto.Children.Add(fraSummaryPhoto, 2, 3, intRowLabelAssignTo, intRowLabelComments + 1);


            // +----------------------------------------------+
            // | Grid Footer Buttons                          |
            // +----------------------------------------------+
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            // | +------------------------------------------+ |
            // | |~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | |______|~|______|~|~|~|~|~|~Info~|~|~~~~~~~| |
            // | |~~~~~~|~|~~~~~~|~|~|~|~|~|~~~~~~|~|~~~~~~~| |  
            // | |^|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~|~| |
            // | +------------------------------------------+ |
            // | 0 1 2 3 4 5 6 7 8 9 0 1 2 3 4 5 6 7 8 9 0 1  |
            // +----------------------------------------------+
            //
            objGridFooter = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1) },
                    new RowDefinition { Height = new GridLength(dblNavRowHeight) },
                    new RowDefinition { Height = new GridLength(dblNavRowHeight) }

                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(100) },
                    new ColumnDefinition { Width = new GridLength(100) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) }
                }
            };
            // Footer rows: a 1-high separator, then two half-height rows. Columns: 100 for Save,
            // 100 for Delete, a star spacer, and three auto columns for the project labels and
            // stage.
            objGridFooter.BackgroundColor = UserInterface.objColorBgHeader;
            objGridFooter.RowSpacing = Xamarin.Forms.Device.OnPlatform(2, 2, 2);
            objGridFooter.ColumnSpacing = Xamarin.Forms.Device.OnPlatform(2, 3, 3);

            // Cursor reset for the footer.
            intRow = 0;

            // Separator
            objHorizontalSeparator = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // The separator spans all six footer columns.
            objGridFooter.Children.Add(objHorizontalSeparator, 0, 6, intRow, intRow + 1);
            intRow++;


            // Save spans both half rows (1 and 2) in column 0: 26 + 26 + 2 spacing = 54 on
            // Android, one full row.
            btnSave = UserInterface.CreateButtonNav("Save", false, 100);
            btnSave.Clicked += new EventHandler(btnSave_OnButtonClicked);
            objGridFooter.Children.Add(btnSave, 0, 1, intRow, intRow + 2);

            // Delete takes the same two rows in column 1.
            btnDelete = UserInterface.CreateButtonNav("Delete", false, 100);
            btnDelete.Clicked += new EventHandler(btnDelete_OnButtonClicked);
            objGridFooter.Children.Add(btnDelete, 1, 2, intRow, intRow + 2);


            // Project group & project name
           if (!String.IsNullOrWhiteSpace(General.ProjectGroup))
            {
                // When a project group is set, it shows with two leading spaces and a trailing " :
                // ", so it reads as a prefix to the project name beside it.
                lblProjectGroup = UserInterface.CreateLabelEx("  " + General.ProjectGroup + " : ");
            }
            else
            {
                // A blank or whitespace-only group still gets an empty label, so the style
                // settings and the Children.Add below always have a label to work on.
                lblProjectGroup = UserInterface.CreateLabelEx("");
            }

            // Group and name share row 1, in auto columns 3 and 4, both bold.
            lblProjectGroup.TextColor = UserInterface.objColorDralaVioDark;
            lblProjectGroup.FontAttributes = FontAttributes.Bold;
            lblProjectGroup.HorizontalOptions = LayoutOptions.EndAndExpand;
            objGridFooter.Children.Add(lblProjectGroup, 3, intRow);

            // The project name is shown as it is, plus two trailing spaces, even when null or
            // empty.
            lblProjectName = UserInterface.CreateLabelEx(General.ProjectName + "  ");
            lblProjectName.TextColor = UserInterface.objColorDralaVio;
            lblProjectName.FontAttributes = FontAttributes.Bold;
            lblProjectName.HorizontalOptions = LayoutOptions.EndAndExpand;
            objGridFooter.Children.Add(lblProjectName, 4, intRow);
            intRow++;


            // The stage label defaults to "STAGE 1" with the phase-1 colour and fills row 2 across
            // columns 3–5.
            lblSurveyMode = UserInterface.CreateLabelEx("  STAGE 1  ");
            lblSurveyMode.HorizontalOptions = LayoutOptions.FillAndExpand;
            lblSurveyMode.HorizontalTextAlignment = TextAlignment.Start;
            lblSurveyMode.FontAttributes = FontAttributes.Bold;
            lblSurveyMode.TextColor = UserInterface.objColorPhaseText;
            lblSurveyMode.BackgroundColor = UserInterface.objColorPhase1Background;
            // ProjectMode is compared with exact, case-sensitive strings. Any value other than
            // "STAGE 2", "STAGE 3" or "STAGE 4", including null, keeps the STAGE 1 text and
            // colour.
            if (General.ProjectMode == "STAGE 2")
            {
                lblSurveyMode.Text = "  STAGE 2  ";
                lblSurveyMode.BackgroundColor = UserInterface.objColorPhase2Background;
            }
            else if (General.ProjectMode == "STAGE 3")
            {
                lblSurveyMode.Text = "  STAGE 3  ";
                lblSurveyMode.BackgroundColor = UserInterface.objColorPhase3Background;
            }
            else if (General.ProjectMode == "STAGE 4")
            {
                lblSurveyMode.Text = "  STAGE 4  ";
                lblSurveyMode.BackgroundColor = UserInterface.objColorPhase4Background;
            }
            // The stage label spans columns 3 to 5 (exclusive 6) on the second half row.
            objGridFooter.Children.Add(lblSurveyMode, 3, 6, intRow, intRow + 1);



            // +------------------------------------------+
            // | Left side: rate list                     |
            // +------------------------------------------+
            objStackLayoutLeft = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            // The left column holds only the rate list grid.
            objStackLayoutLeft.Children.Add(objGridListView);


            // +----------------------------------------------+
            // | Right side: navigation, content and footer   |
            // +----------------------------------------------+
            objStackLayoutHouse = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            // The house panel scrolls in both directions; every other content panel scrolls only
            // vertically.
            objStackLayoutHouse.Children.Add(objGridHouse);
            objScrollViewHouse = new ScrollView { Orientation = ScrollOrientation.Both, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutHouse };


            objStackLayoutContent1 = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            // objGridContent1 to 3 are read here, so the fill calls earlier must have created them
            // by now.
            objStackLayoutContent1.Children.Add(objGridContent1);
            objScrollViewContent1 = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutContent1 };


            objStackLayoutContent2 = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            objStackLayoutContent2.Children.Add(objGridContent2);
            objScrollViewContent2 = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutContent2 };


            objStackLayoutContent3 = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            objStackLayoutContent3.Children.Add(objGridContent3);
            objScrollViewContent3 = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutContent3 };


            objStackLayoutContent4 = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            // The component form with its keypad, wrapped so it can scroll vertically.
            objStackLayoutContent4.Children.Add(objGridContent4);
            objScrollViewContent4 = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutContent4 };


            objStackLayoutContent4_PI = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            objStackLayoutContent4_PI.Children.Add(objGridContent4_PI);
            // The property-information form, wrapped so it can scroll vertically.
            objScrollViewContent4_PI = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutContent4_PI };


            objStackLayoutPhoto = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            objStackLayoutPhoto.Children.Add(objGridPhoto);
            // The photo panel, wrapped so it can scroll vertically.
            objScrollViewPhoto = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutPhoto };


            // The works summary and authorisation panels use FillAndExpand and no ScrollView.
            objStackLayoutSummary = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand };
            objStackLayoutSummary.Children.Add(objGridSummary);


            // The authorisation panel uses FillAndExpand and has no ScrollView wrapper.
            objStackLayoutSummaryAuth = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand };
            objStackLayoutSummaryAuth.Children.Add(objGridSummaryAuth);


            objStackLayoutSummaryPhoto = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            objStackLayoutSummaryPhoto.Children.Add(objGridSummaryPhoto);
            // The review panel is wrapped in a ScrollView like the forms.
            objScrollViewSummaryPhoto = new ScrollView { Orientation = ScrollOrientation.Vertical, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.FillAndExpand, Content = objStackLayoutSummaryPhoto };



            // The right column stacks, top to bottom: nav bar, every content panel, then the
            // footer. None is hidden here, so their visibility has to be set by other code to show
            // one panel at a time.
            objStackLayoutRight = new StackLayout { Orientation = StackOrientation.Vertical, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Fill };
            objStackLayoutRight.Children.Add(objGridNav);
            objStackLayoutRight.Children.Add(objScrollViewHouse);
            objStackLayoutRight.Children.Add(objScrollViewContent1);
            objStackLayoutRight.Children.Add(objScrollViewContent2);
            objStackLayoutRight.Children.Add(objScrollViewContent3);
            objStackLayoutRight.Children.Add(objScrollViewContent4);
            objStackLayoutRight.Children.Add(objScrollViewContent4_PI);
            objStackLayoutRight.Children.Add(objScrollViewPhoto);
            objStackLayoutRight.Children.Add(objStackLayoutSummary);
            objStackLayoutRight.Children.Add(objStackLayoutSummaryAuth);
            objStackLayoutRight.Children.Add(objScrollViewSummaryPhoto);
            // The footer is added last, so it sits under all the content panels.
            objStackLayoutRight.Children.Add(objGridFooter);


            // +------------------------------------------+
            // | Include 2 StackLayout objects into one   |
            // +------------------------------------------+
            objStackLayoutMain = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Fill };
            // The horizontal main stack puts the rate list on the left and everything else on the
            // right.
            objStackLayoutMain.Children.Add(objStackLayoutLeft);
            objStackLayoutMain.Children.Add(objStackLayoutRight);

            // +------------------------------------------+
            // | Add grid to page                         |
            // +------------------------------------------+
            this.Content = objStackLayoutMain;

            // bInitialized is false while the setup calls below run: filling the rate list,
            // clearing overlays, applying filter, text and padding settings, and starting a new
            // record. It becomes true only after all of them, so code that reads the flag can tell
            // startup calls from user actions.
            bInitialized = false;

            // Load List with Cell data + Layout final version
            lvRate_Fill();

            // Turn Highlighting off
            ClearSelectedOverlay();

            // Turn on filter buttons by default
            ShowFilterButtons_Clicked();

            // Apply text size and cell padding settings
            LargeText_Clicked();
            // Text size is applied before cell padding, and both come after the list is filled, so
            // they act on the cells just loaded.
            CellPadding_Clicked();


            // Start with a new record
            btnNew_OnButtonClicked(new object(), new EventArgs());

            // Set only after the new-record call, which gets a plain new object() as sender, not
            // any control on the page.
            bInitialized = true;

            // Size changes are only handled from here on, after the layout and startup calls are
            // done.
            SizeChanged += Page_SizeChanged;
            // Clears the busy flag set at the top of the constructor.
            this.IsBusy = false;

        }
    }

}
