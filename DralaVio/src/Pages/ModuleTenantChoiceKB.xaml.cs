/*
 * Builds a paged form on which a tenant picks kitchen and bathroom finishes and signs. The
 * constructor assembles a navigation bar, a Begin grid of contact fields, seven picture grids
 * filled by objGrid_Fill from the module's choice lookups, Review and Finish grids and a footer,
 * then loads stored data. Navigation shows one grid at a time. Tapping a choice runs Item_Tapped,
 * which stores a 1-based choice id, highlights it and copies it to its Review row. For Paint,
 * Flooring and Tiles, a kitchen section follows the bathroom one in the same lists when a kitchen
 * is required.
 */
using SignaturePad.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;

namespace DralaVio.Pages
{
	public partial class ModuleTenantChoiceKB : ContentPage
	{
		public const string strClassName = "ModuleTenantChoiceKB.xaml.cs";

		private const int intWidthNav = 82;
		private const int intWidthNavReview = 90;
        private const int intWidthCommand = 100;
		private const int intWidthStatus = 180;

		private const double dblWidthEntryLongL	= 550;
		private const double dblWidthEntryLongP	= 295;
		private const double dblWidthEntryShortL	= 200;
		private const double dblWidthEntryShortP	= 150;
		private const double dblWidthEntryTelephone = 275;
		private const double dblWidthLabelL		= 200;
		private const double dblWidthLabelP		= 100;
		private const double dblWidthLabel		= 175;
		private const double dblHeightEntry		= 150;

		private const double dblWidthPhoto_3Col_Landscape = 240;
		private const double dblHeightPhoto_3Col_Landscape = 180;

		private const double dblRowSpacing		= 4;
		private const double dblColSpacing		= 5;
		private const double dblRowSpacingPhoto	= 6;
		private const double dblColSpacingPhoto	= 5;

        private const double dblOpacitySemi		= 0.25;
        private const double dblOpacityNone		= 0.00;
        private const double dblOpacitySelected	= 0.75;

        /// <summary>
        /// objModule supplies the choice lookups, loading and saving, while objData is the entity
        /// the handlers write into. Each change is handed back through objModule.SetData, so the
        /// module sees the same values the page shows.
        /// </summary>
        private TenantChoiceKB				objModule;
		private EntityTenantChoiceKB		objData;

		/// <summary>
		/// Working lists that SelectLists points at one category's frame, front-label and
		/// shadow-label lists. objGrid_Fill appends through them and Item_Select and Item_Tapped
		/// index through them, so SelectLists must run before any of those touch them.
		/// </summary>
		private List<FrameEx>				lstFrame;
		private List<LabelEx>				lstDescription;
		private List<LabelEx>				lstBackground;

		/// <summary>
		/// Per-category lists in the order the choices were built. For Paint, Flooring and Tiles
		/// with a kitchen required, the first half holds the bathroom entries and the second half
		/// the kitchen copies, so index count / 2 + n is the kitchen twin of bathroom index n.
		/// </summary>
		private List<FrameEx>				lstFrameFacias;
		private List<FrameEx>				lstFrameWorktops;
		private List<FrameEx>				lstFrameHandles;
		private List<FrameEx>				lstFramePaint;
		private List<FrameEx>				lstFrameFlooring;
		private List<FrameEx>				lstFrameTiles;
		private List<FrameEx>				lstFrameWetRoomFlooring;

		/// <summary>
		/// Front labels: the tappable text over a picture, or the label that fills a placeholder
		/// frame. Their background shows selection for placeholders.
		/// </summary>
		private List<LabelEx>				lstDescriptionFacias;
		private List<LabelEx>				lstDescriptionWorktops;
		private List<LabelEx>				lstDescriptionHandles;
		private List<LabelEx>				lstDescriptionPaint;
		private List<LabelEx>				lstDescriptionFlooring;
		private List<LabelEx>				lstDescriptionTiles;
		private List<LabelEx>				lstDescriptionWetRoomFlooring;

		/// <summary>
		/// Shadow labels drawn one unit under the front label of a picture; for placeholders an
		/// unplaced label that only keeps the indexes aligned.
		/// </summary>
		private List<LabelEx>				lstBackgroundFacias;
		private List<LabelEx>				lstBackgroundWorktops;
		private List<LabelEx>				lstBackgroundHandles;
		private List<LabelEx>				lstBackgroundPaint;
		private List<LabelEx>				lstBackgroundFlooring;
		private List<LabelEx>				lstBackgroundTiles;
		private List<LabelEx>				lstBackgroundWetRoomFlooring;

		/// <summary>
		/// bInitialized tells objGrid_Fill whether the content stack already exists, so a rebuilt
		/// grid must be swapped in, and tells LargeText_Clicked whether to flip the saved setting
		/// or only apply it. bChangeSignature is true while the drawing pad is shown, meaning Save
		/// will write a new signature image. bGotoReview makes the next choice tap return to
		/// Review.
		/// </summary>
		private bool						bInitialized		= false;
		private bool						bEditMode			= false;
		private bool						bChangeSignature	= true;
		private bool						bGotoReview			= false;

		/// <summary>
		/// Shared row cursor for the grid builders. Each builder resets it to 0, except
		/// objGridReview_Fill, which continues from the value the constructor leaves below the
		/// Review header and separator.
		/// </summary>
		private int							intRow				= 0;

		/// <summary>
		/// Set by NavButtonClicked to the part currently shown.
		/// </summary>
		private TenantChoiceKB.PartIndex	intPartIndex;

		private StackLayout					objStackLayoutContent;
		private ScrollView					objScrollViewContent;
		private StackLayout					objStackLayoutMain;

		private ToolbarItem					objSettings;
		private ToolbarItem					objShowHelp;

		private Grid						objGridNav;
		private Grid						objGridStart;
		private Grid						objGrid1;
		private Grid						objGrid2;
		private Grid						objGrid3;
		private Grid						objGrid4;
		private Grid						objGrid5;
		private Grid						objGrid6;
		private Grid						objGrid7;
		private Grid						objGridReview;
		private Grid						objGridEnd;
		private Grid						objGridFooter;

		private ButtonEx					btnNavStart;
		private ButtonEx					btnNav1;
		private ButtonEx					btnNav2;
		private ButtonEx					btnNav3;
		private ButtonEx					btnNav4;
		private ButtonEx					btnNav5;
		private ButtonEx					btnNav6;
		private ButtonEx					btnNav7;
		private ButtonEx					btnNavReview;
		private ButtonEx					btnNavEnd;

		private ButtonEx					btnSave;
		private ButtonEx					btnEmail;

		private ProgressBarEx				pbStatus;
		private Label						lblStatus;

		private Label						lblHeaderStart;

		private Label						lblSurveyorName;
		private Label						lblOrganisationName;
		private Label						lblTenantName;
		private Label						lblTenantTelephone;
		private Label						lblTenantEmail;
		private Label						lblKitchenRequired;

		private EntryEx						entSurveyorName;
		private EntryEx						entOrganisationName;
		private EntryEx						entTenantName;
		private EntryEx						entTenantTelephone;
		private EntryEx						entTenantEmail;
		private Switch						swKitchenRequired;

		private Label						lblHeader1;
		private Label						lblHeader1b;

		private Label						lblHeader2;
		private Label						lblHeader2b;

		private Label						lblHeader3;
		private Label						lblHeader3b;

		private Label						lblHeader4;
		private Label						lblHeader4b;

		private Label						lblHeader5;
		private Label						lblHeader5b;

		private Label						lblHeader6;
		private Label						lblHeader6b;

		private Label						lblHeader7;
		private Label						lblHeader7b;

		private Label						lblHeaderReview;

		/// <summary>
		/// Ten entries each, in the order GetReviewIndex uses: the frame holding the picture, the
		/// bold category label and the label showing the chosen description.
		/// </summary>
		private List<FrameEx>				lstFrameReview;
		private List<LabelEx>				lstCategoryReview;
		private List<LabelEx>				lstDescriptionReview;

		private Label						lblHeaderEnd;
		private Label						lblNote;
		private Label						lblTenantSignature;
		private Label						lblTenantSignatureDate;

		private SignaturePadView			objTenantSignature;
		private ImageEx						imgTenantSignature;

		private ButtonEx					btnClearSignature;
		private DatePickerEx				dpTenantSignatureDate;

		/// <summary>
		/// Registers the page as UserInterface.ModulePage while it is on screen; OnDisappearing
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
		/// Every control and list is built here before any data is shown, because ShowData and the
		/// kitchen toggle write into them. The per-category lists must exist before objGrid_Fill
		/// runs, since it appends to them through SelectLists.
		/// </summary>
		public ModuleTenantChoiceKB(TenantChoiceKB module)
		{
			lstFrameFacias	= new List<FrameEx>();
			lstFrameWorktops = new List<FrameEx>();
			lstFrameHandles	= new List<FrameEx>();
			lstFramePaint	= new List<FrameEx>();
			lstFrameFlooring = new List<FrameEx>();
			lstFrameTiles	= new List<FrameEx>();
			lstFrameWetRoomFlooring	= new List<FrameEx>();

			lstDescriptionFacias = new List<LabelEx>();
			lstDescriptionWorktops = new List<LabelEx>();
			lstDescriptionHandles = new List<LabelEx>();
			lstDescriptionPaint = new List<LabelEx>();
			lstDescriptionFlooring = new List<LabelEx>();
			lstDescriptionTiles = new List<LabelEx>();
			lstDescriptionWetRoomFlooring = new List<LabelEx>();

			lstBackgroundFacias = new List<LabelEx>();
			lstBackgroundWorktops = new List<LabelEx>();
			lstBackgroundHandles = new List<LabelEx>();
			lstBackgroundPaint = new List<LabelEx>();
			lstBackgroundFlooring = new List<LabelEx>();
			lstBackgroundTiles = new List<LabelEx>();
			lstBackgroundWetRoomFlooring = new List<LabelEx>();

			bChangeSignature = true;

			// Device.OnPlatform takes the iOS, Android and Windows Phone values in that order;
			// intWidth becomes the height of the navigation button row.
			int	intWidth				= (int)Device.OnPlatform(		44,		 54,		 54);
			int	intHeight				= (int)Device.OnPlatform(		40,		 50,		 50);

			double	dblWidthEntry		= 300;

			InitializeComponent();

			IsBusy = true;

			BindingContext			= module;
            objModule				= module;
			UserInterface.ModulePage = this;

			// InitData gives a starting entity. objGrid_Fill reads its KitchenRequired below to
			// decide whether kitchen sections are built, before LoadData replaces it with the
			// stored record.
			objData					= objModule.InitData();

			Title					= "Tenant's Preferences - Kitchen and Bathroom".ToUpper() + " (" + module.Property.FormattedAddress + ")";

			// The toolbar ends up as separator, Settings, separator, Help. Each separator is a bar
			// character on iOS and Windows Phone and an icon on Android.
			objSettings	= new ToolbarItem()
			{
				Text				= Device.OnPlatform("|", null, "|"),
				Icon				= (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
			};
			ToolbarItems.Add(objSettings);

			objSettings	= new ToolbarItem()
			{
				Text				= "Settings",
				Command				= new Command(async () => await Settings_Clicked())
			};
			ToolbarItems.Add(objSettings);

			objSettings	= new ToolbarItem()
			{
				Text				= Device.OnPlatform("|", null, "|"),
				Icon				= (FileImageSource)Device.OnPlatform(null, "VerticalSeparator.png", null)
			};
			ToolbarItems.Add(objSettings);

			objShowHelp	= new ToolbarItem()
			{
				Text				= "Help",
				Command				= new Command(ShowHelp_Clicked)
			};
			ToolbarItems.Add(objShowHelp);


			// Ten fixed columns for Begin, Parts 1 to 7, Review and Finish (Review 90 wide, the
			// rest 82), then a star column that takes the leftover width. The second row, 1 unit
			// high, carries the separator line.
			objGridNav				= new Grid
			{
				VerticalOptions		= LayoutOptions.Start,
				RowDefinitions		= 
				{
					new RowDefinition {	Height	= new GridLength(intWidth,  GridUnitType.Absolute) },
					new RowDefinition {	Height	= new GridLength(1,			GridUnitType.Absolute) }
				},

				ColumnDefinitions	= 
				{
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNavReview,	GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(intWidthNav,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width	= new GridLength(1,					GridUnitType.Star) }
				},

				BackgroundColor		= UserInterface.objColorBgHeader,
				RowSpacing			= Device.OnPlatform( 2,  2,  2),
				ColumnSpacing		= Device.OnPlatform( 2,  3,  3)
			};

			intRow				= 0;

			// Column numbers must match the column definitions above: Begin goes in column 0 and
			// Finish in column 9, leaving column 10 as the star filler.
			btnNavStart = UserInterface.CreateButtonNav("Begin", true, intWidthNav);
			btnNavStart.Clicked += btnNavStart_OnButtonClicked;
			objGridNav.Children.Add(btnNavStart, 0, intRow);
			btnNav1 = UserInterface.CreateButtonNav("Part 1", false, intWidthNav);
			btnNav1.Clicked += btnNav1_OnButtonClicked;
			objGridNav.Children.Add(btnNav1, 1, intRow);
			btnNav2 = UserInterface.CreateButtonNav("Part 2", false, intWidthNav);
			btnNav2.Clicked += btnNav2_OnButtonClicked;
			objGridNav.Children.Add(btnNav2, 2, intRow);
			btnNav3 = UserInterface.CreateButtonNav("Part 3", false, intWidthNav);
			btnNav3.Clicked += btnNav3_OnButtonClicked;
			objGridNav.Children.Add(btnNav3, 3, intRow);
			btnNav4 = UserInterface.CreateButtonNav("Part 4", false, intWidthNav);
			btnNav4.Clicked += btnNav4_OnButtonClicked;
			objGridNav.Children.Add(btnNav4, 4, intRow);
			btnNav5 = UserInterface.CreateButtonNav("Part 5", false, intWidthNav);
			btnNav5.Clicked += btnNav5_OnButtonClicked;
			objGridNav.Children.Add(btnNav5, 5, intRow);
			btnNav6 = UserInterface.CreateButtonNav("Part 6", false, intWidthNav);
			btnNav6.Clicked += btnNav6_OnButtonClicked;
			objGridNav.Children.Add(btnNav6, 6, intRow);
			btnNav7 = UserInterface.CreateButtonNav("Part 7", false, intWidthNav);
			btnNav7.Clicked += btnNav7_OnButtonClicked;
			objGridNav.Children.Add(btnNav7, 7, intRow);
			btnNavReview = UserInterface.CreateButtonNav("Review", false, intWidthNavReview);
			btnNavReview.Clicked += btnNavReview_OnButtonClicked;
			objGridNav.Children.Add(btnNavReview, 8, intRow);
			btnNavEnd = UserInterface.CreateButtonNav("Finish", false, intWidthNav);
			btnNavEnd.Clicked += btnNavEnd_OnButtonClicked;
			objGridNav.Children.Add(btnNavEnd, 9, intRow);

			intRow++;

			BoxView objBox = UserInterface.CreateSeparatorHorizontalNavigationButtons();
			// The right and bottom arguments are exclusive, so 0 to 11 spans all eleven columns.
			objGridNav.Children.Add(objBox, 0, 11, intRow, intRow + 1);
			
			// objGridStart
			// 
			objGridStart						= new Grid
			{
				VerticalOptions					= LayoutOptions.FillAndExpand,
				HorizontalOptions				= LayoutOptions.FillAndExpand,
				RowDefinitions					= 
				{
					new RowDefinition {	Height = new GridLength(40, GridUnitType.Absolute) },
					new RowDefinition {	Height = new GridLength( 2, GridUnitType.Absolute) },

					new RowDefinition {	Height = new GridLength(5,      GridUnitType.Absolute) },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },

					new RowDefinition {	Height = new GridLength(2,      GridUnitType.Absolute) },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },

					new RowDefinition {	Height = new GridLength(44, GridUnitType.Absolute) }
				},
				ColumnDefinitions				= 
				{
					new ColumnDefinition {	Width  = new GridLength(dblWidthLabelL,		GridUnitType.Absolute) },
					new ColumnDefinition {	Width  = new GridLength(1, GridUnitType.Star)  }
				},
				BackgroundColor					= UserInterface.objColorGrid,
				RowSpacing						= 5,
				ColumnSpacing					= 5,
				Padding							= new Thickness(10, 10, 10, 10)
			};

			// Rows: 0 header, 1 bright separator, 2 spacer, 3 assessor, 4 organisation, 5
			// separator, 6 tenant name, 7 telephone, 8 email, 9 kitchen switch. The increments
			// below must walk these rows in this order.
			intRow							= 0;

			lblHeaderStart				= UserInterface.CreateLabelHeader("BEGIN the Tenant's Preferences (Kitchen and Bathroom)", true);
			objGridStart.Children.Add(lblHeaderStart, 0, 2, intRow, intRow + 1);

			intRow++;

			objBox							= UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
			objGridStart.Children.Add(objBox, 0, 2, intRow, intRow + 1);
			// Adding 2 skips the 5-unit spacer row, so the first field lands on row 3.
			intRow							+= 2;


			// Surveyor's Name
			lblSurveyorName					= UserInterface.CreateLabelEx("*Assessor's Name:", true);
			lblSurveyorName.TextColor		= UserInterface.objColorQuestionPrimary;
			objGridStart.Children.Add(lblSurveyorName, 0, intRow);

			entSurveyorName						= UserInterface.CreateEntryText(dblWidthEntryLongL, false);
			objGridStart.Children.Add(entSurveyorName, 1, intRow);

			intRow++;

			// Shading is added before the label and entry of the same row, so it is drawn beneath
			// them and bands alternate fields.
			objBox							= UserInterface.CreateShading();
			objGridStart.Children.Add(objBox, 0, 2, intRow, intRow + 1);

			// Organisation Name
			lblOrganisationName				= UserInterface.CreateLabelEx("*Organisation Name:", true);
			lblOrganisationName.TextColor	= UserInterface.objColorQuestionPrimary;
			objGridStart.Children.Add(lblOrganisationName, 0, intRow);

			entOrganisationName					= UserInterface.CreateEntryText(dblWidthEntryLongL, false);
			objGridStart.Children.Add(entOrganisationName, 1, intRow);

			intRow++;

			objBox					= UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 2);
			objGridStart.Children.Add(objBox, 0, 2, intRow, intRow + 1);

			intRow++;

			// Tenant's Name
			lblTenantName					= UserInterface.CreateLabelEx("*Tenant's Name:", true);
			lblTenantName.TextColor			= UserInterface.objColorQuestionPrimary;
			objGridStart.Children.Add(lblTenantName, 0, intRow);

			entTenantName						= UserInterface.CreateEntryText(dblWidthEntryLongL, true);
			objGridStart.Children.Add(entTenantName, 1, intRow);

			intRow++;

			objBox							= UserInterface.CreateShading();
			objGridStart.Children.Add(objBox, 0, 2, intRow, intRow + 1);

			// Telephone Number
			lblTenantTelephone				= UserInterface.CreateLabelEx("*Telephone Number:", true);
			lblTenantTelephone.TextColor	= UserInterface.objColorQuestionPrimary;
			objGridStart.Children.Add(lblTenantTelephone, 0, intRow);

			entTenantTelephone						= UserInterface.CreateEntryTelephone(dblWidthEntryTelephone, true);
			objGridStart.Children.Add(entTenantTelephone, 1, intRow);

			intRow++;

			// Email Address
			lblTenantEmail					= UserInterface.CreateLabelEx("Email Address:", true);
			objGridStart.Children.Add(lblTenantEmail, 0, intRow);

			entTenantEmail						= UserInterface.CreateEntryEmail(dblWidthEntryLongL, false);
			objGridStart.Children.Add(entTenantEmail, 1, intRow);

			intRow++;

			objBox							= UserInterface.CreateShading();
			objGridStart.Children.Add(objBox, 0, 2, intRow, intRow + 1);

			// Kitchen Required
			lblKitchenRequired				= UserInterface.CreateLabelEx("Is a Kitchen Required:", true);
			objGridStart.Children.Add(lblKitchenRequired, 0, intRow);

			swKitchenRequired					= UserInterface.CreateSwitch(true);
			swKitchenRequired.VerticalOptions	= LayoutOptions.CenterAndExpand;
			objGridStart.Children.Add(swKitchenRequired, 1, intRow);
			// The handler is attached after the switch is built, so it fires only for later
			// changes, including the one ShowData makes when the stored flag differs from the
			// switch.
			swKitchenRequired.Toggled			+= swKitchenRequired_Toggled;

			// objGrid1, objGrid2, objGrid3, objGrid4...
			//
			objGrid_Fill(1, "Facias", ref objGrid1, ref lblHeader1, ref lblHeader1b);
			// Each call builds one part grid and returns it and its headers through ref. Paint,
			// Flooring and Tiles also get kitchen headers (the 'b' labels) when a kitchen is
			// required. bInitialized is still false, so the grids are not put into the content
			// stack yet.
			objGrid_Fill(2, "Worktops", ref objGrid2, ref lblHeader2, ref lblHeader2b);
			objGrid_Fill(3, "Handles", ref objGrid3, ref lblHeader3, ref lblHeader3b);
			objGrid_Fill(4, "Paint", ref objGrid4, ref lblHeader4, ref lblHeader4b);
			objGrid_Fill(5, "Flooring", ref objGrid5, ref lblHeader5, ref lblHeader5b);
			objGrid_Fill(6, "Tiles", ref objGrid6, ref lblHeader6, ref lblHeader6b);
			objGrid_Fill(7, "Wet Room Flooring", ref objGrid7, ref lblHeader7, ref lblHeader7b);


			// objGridReview
			// 
			objGridReview						= new Grid
			{
				VerticalOptions					= LayoutOptions.FillAndExpand,
				HorizontalOptions				= LayoutOptions.FillAndExpand,
				RowDefinitions					= 
				{
					new RowDefinition {	Height = new GridLength(40, GridUnitType.Absolute) },
					new RowDefinition {	Height = new GridLength( 2, GridUnitType.Absolute) },

					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto },
					new RowDefinition {	Height = GridLength.Auto }
				},
				ColumnDefinitions				= 
				{
					new ColumnDefinition {	Width  = GridLength.Auto },
					new ColumnDefinition {	Width  = GridLength.Auto },
					new ColumnDefinition {	Width  = new GridLength(1, GridUnitType.Star) }
				},
				BackgroundColor					= UserInterface.objColorGrid,
				RowSpacing						= 15,
				ColumnSpacing					= 15,
				Padding							= new Thickness(10, 10, 10, 10)
			};

			// Rows 2 to 11 hold the ten review entries. The kitchen entries land on rows 6, 8 and
			// 10, which the kitchen toggle collapses.
			intRow							= 0;

			lblHeaderReview				= UserInterface.CreateLabelHeader("REVIEW the Tenant's Preferences (Kitchen and Bathroom)", true);
			objGridReview.Children.Add(lblHeaderReview, 0, 3, intRow, intRow + 1);
			intRow++;

			objBox							= UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright);
			objGridReview.Children.Add(objBox, 0, 3, intRow, intRow + 1);

			intRow++;

			// objGridReview_Fill starts at the current intRow, so it must run after the header and
			// separator rows have been placed.
			objGridReview_Fill();


			// objGridEnd
			// 
			objGridEnd						= new Grid
			{
				VerticalOptions				= LayoutOptions.FillAndExpand,
				HorizontalOptions			= LayoutOptions.FillAndExpand,
				RowDefinitions				= 
				{
					new RowDefinition {	Height = new GridLength(40,				GridUnitType.Absolute) },
					new RowDefinition {	Height = new GridLength( 2,				GridUnitType.Absolute) },

					new RowDefinition {	Height = new GridLength( 0,				GridUnitType.Absolute) },
					new RowDefinition {	Height = GridLength.Auto },	// Note

					new RowDefinition {	Height = new GridLength( 0,				GridUnitType.Absolute) },

					new RowDefinition {	Height = new GridLength( 2,				GridUnitType.Absolute) },
					new RowDefinition {	Height = new GridLength( dblWidthEntry,	GridUnitType.Absolute) },	// Tenant's Signature

					new RowDefinition {	Height = GridLength.Auto }	// Date of Signature
				},
				ColumnDefinitions				= 
				{
					new ColumnDefinition {	Width  = new GridLength(dblWidthLabelL,	GridUnitType.Absolute) },
					new ColumnDefinition {	Width  = new GridLength(1, GridUnitType.Star) }
				},
				BackgroundColor					= UserInterface.objColorGrid,
				RowSpacing						= 5,
				ColumnSpacing					= 5,
				Padding							= new Thickness(10, 10, 10, 10)
			};

			// Rows: 0 header, 1 separator, 2 empty, 3 note, 4 empty, 5 light separator, 6
			// signature (300 high, from dblWidthEntry), 7 date. The double increments step over
			// the zero-height rows.
			intRow							= 0;

			lblHeaderEnd				= UserInterface.CreateLabelHeader("FINISH the Tenant's Preferences (Kitchen and Bathroom)", true);
			objGridEnd.Children.Add(lblHeaderEnd, 0, 2, intRow, intRow + 1);

			intRow++;

			objBox							= UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright);
			objGridEnd.Children.Add(objBox, 0, 2, intRow, intRow + 1);
			intRow++;
			intRow++;

			lblNote							= UserInterface.CreateLabel("PLEASE NOTE: Due to the limitations of the digital imagery, some of the images shown may not be representative of the true product colours.  Tenants have 5 days only from initial selection, to make alterations to any colour choices.", true);
			lblNote.TextColor				= UserInterface.objColorDralaVioDark;
			lblNote.VerticalOptions			= LayoutOptions.StartAndExpand;
			objGridEnd.Children.Add(lblNote, 0, 2, intRow, intRow + 1);
			intRow++;
			intRow++;

			objBox							= UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorLight);
			objGridEnd.Children.Add(objBox, 0, 2, intRow, intRow + 1);

			bChangeSignature				= true;

			intRow++;

			// *Tenant's Signature:
			lblTenantSignature				= UserInterface.CreateLabel("*Tenant's Signature:", true);
			lblTenantSignature.TextColor	= UserInterface.objColorQuestionPrimary;
			lblTenantSignature.VerticalOptions = LayoutOptions.StartAndExpand;
			objGridEnd.Children.Add(lblTenantSignature, 0, intRow);

			// Shading, pad, stored-signature image and Clear button share one cell. ShowData and
			// the Clear handler pick, by visibility, either the pad or the image with its button.
			objBox							= UserInterface.CreateShading(UserInterface.objColorSignatureBackground);
			objGridEnd.Children.Add(objBox, 1, 2, intRow, intRow + 1);

			objTenantSignature				= UserInterface.CreateSignaturePadView("", dblWidthEntry);
			objGridEnd.Children.Add(objTenantSignature, 1, intRow);

			imgTenantSignature				= new ImageEx
			{
				IsVisible					= false,
				Aspect						= Aspect.AspectFit,
				BackgroundColor				= UserInterface.objColorSignatureBackground,
				VerticalOptions				= LayoutOptions.Center,
				HorizontalOptions			= LayoutOptions.Start,
				WidthRequest				= 715
			};
			objGridEnd.Children.Add(imgTenantSignature, 1, intRow);

			btnClearSignature				= UserInterface.CreateButtonClearSignature("CLEAR SIGNATURE");
			btnClearSignature.IsVisible		= false;
			btnClearSignature.Clicked		+= btnClearSignature_OnButtonClicked;
			objGridEnd.Children.Add(btnClearSignature, 1, intRow);

			intRow++;

			objBox							= UserInterface.CreateShading();
			objGridEnd.Children.Add(objBox, 0, 2, intRow, intRow + 1);

			// Date of Signature
			lblTenantSignatureDate			= UserInterface.CreateLabel("Date of Signature:", true);
			objGridEnd.Children.Add(lblTenantSignatureDate, 0, intRow);

			dpTenantSignatureDate			= UserInterface.CreateDatePicker(200);
			objGridEnd.Children.Add(dpTenantSignatureDate, 1, intRow);


			// objGridFooter
			// 
			objGridFooter						= new Grid
			{
				VerticalOptions					= LayoutOptions.Start,
				HorizontalOptions				= LayoutOptions.FillAndExpand,
				RowDefinitions					= 
				{
					new RowDefinition {	Height = new GridLength(1,		GridUnitType.Absolute) },
					new RowDefinition {	Height = new GridLength(54,		GridUnitType.Absolute) }
				},
				ColumnDefinitions				= 
				{
					new ColumnDefinition {	Width  = new GridLength(120,			GridUnitType.Absolute) },
					new ColumnDefinition {	Width  = new GridLength(120,			GridUnitType.Absolute) },
					new ColumnDefinition {	Width  = new GridLength(1, GridUnitType.Star) },
					new ColumnDefinition {	Width  = new GridLength(1,				GridUnitType.Absolute) },
					new ColumnDefinition {	Width  = GridLength.Auto }
				},
				BackgroundColor					= UserInterface.objColorBgHeader,
				RowSpacing						= Device.OnPlatform( 2,  2,  2),
				ColumnSpacing					= Device.OnPlatform( 2,  3,  3)
			};

			// Footer columns: Save, Email, progress bar (star width), a 1-unit vertical separator,
			// and the status text sized to its content.
			intRow							= 0;

			objBox							= UserInterface.CreateSeparatorHorizontalNavigationButtons();
			objGridFooter.Children.Add(objBox, 0, 5, intRow, intRow + 1);

			intRow++;

			btnSave							= UserInterface.CreateButtonNav("Save", false, 120);
			btnSave.Clicked					+= btnSave_OnButtonClicked;
			objGridFooter.Children.Add(btnSave, 0, intRow);

			btnEmail						= UserInterface.CreateButtonNav("Email", false, 120);
			btnEmail.Clicked				+= btnEmail_OnButtonClicked;
			objGridFooter.Children.Add(btnEmail, 1, intRow);

			pbStatus						= CreateProgressBar();
			objGridFooter.Children.Add(pbStatus, 2, intRow);

			objBox							= UserInterface.CreateSeparatorVertical();
			objGridFooter.Children.Add(objBox, 3, 4, intRow, intRow + 1);

			lblStatus						= UserInterface.CreateLabel("(*) ALL Marked Fields Require Data Input", true);
			lblStatus.TextColor				= UserInterface.objColorQuestionPrimary;
			lblStatus.HorizontalOptions	= LayoutOptions.End;
			lblStatus.WidthRequest			= dblHeightPhoto_3Col_Landscape;

			objGridFooter.Children.Add(lblStatus, 4, intRow);

			// All ten grids sit in one vertical stack inside the scroll view. NavButtonClicked
			// hides all but one, so the order here only sets where grids start, and a rebuilt grid
			// is appended at the end.
			objStackLayoutContent							= new StackLayout
			{
				Children =
				{
					objGridStart,
					objGrid1,
					objGrid2,
					objGrid3,
					objGrid4,
					objGrid5,
					objGrid6,
					objGrid7,
					objGridReview,
					objGridEnd
				},
				Orientation		= StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};

			objScrollViewContent			= new ScrollView
			{
				Orientation					= ScrollOrientation.Vertical,
				HorizontalOptions			= LayoutOptions.Fill,
				VerticalOptions				= LayoutOptions.FillAndExpand,
				Content						= objStackLayoutContent
			};
			
			// The navigation bar and footer sit outside the scroll view, so they stay in place
			// while the content scrolls.
			objStackLayoutMain	= new StackLayout
			{
				Children =
				{
					objGridNav,
					objScrollViewContent,
					objGridFooter
				},
				Orientation		= StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill
			};
			Content	= objStackLayoutMain;

			// Data is loaded only after every control and list exists, since ShowData fills them
			// all. A stored kitchen flag that differs from the switch rebuilds the kitchen grids,
			// which must then replace the ones already in the content stack.
			bInitialized			= true;
			LoadData();

			// bInitialized is cleared for these two calls so LargeText_Clicked applies the saved
			// font size without flipping it. Begin is shown first.
			bInitialized			= false;
			btnNavStart_Clicked();
			LargeText_Clicked();
			bInitialized			= true;

			SizeChanged				+= Page_SizeChanged;

			IsBusy = false;
		}
		
		void Page_SizeChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Starts at 0.1, the value NavButtonClicked gives a part whose enum value is 0.
		/// </summary>
		protected ProgressBarEx CreateProgressBar()
		{
			ProgressBarEx	progressBar			= new ProgressBarEx
			{
				Progress					= 0.1,
				BackgroundColor				= Color.Transparent,
				ProgressColor				= "#6A287E",
                TrackColor					= "#F3E9F5",
				Margin						= 10,
				VerticalOptions				= LayoutOptions.CenterAndExpand,
                HorizontalOptions			= LayoutOptions.FillAndExpand
			};
			return progressBar;
		}
		
		protected void UpdateProgressBar(double dblValue)
		{
			pbStatus.Progress = dblValue;
		}
		
		/// <summary>
		/// Saved in application properties as the text of the bool. When the key is absent the page
		/// defaults to large text. The setter starts the save without waiting for it to finish.
		/// </summary>
		public bool LargeText
		{
			get
			{
				bool bValue	= true;
				if (Application.Current.Properties.ContainsKey("TenantChoiceKB_LargeText"))
				{
					bValue	= Convert.ToBoolean(Application.Current.Properties["TenantChoiceKB_LargeText"]);
				}
				return bValue;
			}
			set
			{
				Application.Current.Properties["TenantChoiceKB_LargeText"] = value.ToString();
				Application.Current.SavePropertiesAsync();
			}
		}
		
		/// <summary>
		/// Offers only the opposite font size. Choosing it calls LargeText_Clicked, which flips the
		/// saved value because bInitialized is true by then. Any other result, such as a cancel,
		/// changes nothing. The method returns true in every case.
		/// </summary>
		protected async Task<bool> Settings_Clicked()
		{
			bool	bOK				= true;
			string	strLargeText;

			if (LargeText)
			{
				strLargeText		= "Use Small Font Size";
			}
			else
			{
				strLargeText		= "Use Large Font Size";
			}

			string strAction		= await UserInterface.ActionSheet_Select("CHANGE A SETTING", strLargeText);

			if (strAction == strLargeText)
			{
				LargeText_Clicked();
			}

			return bOK;
		}

		protected void ShowHelp_Clicked()
		{
			UserInterface.OpenHelp();
		}


		/// <summary>
		/// objModule.LoadData fills objData by reference and returns the edit-mode flag. ShowData
		/// uses that flag to decide whether a saved signature file may be reused.
		/// </summary>
		private void LoadData()
		{
			bEditMode	= objModule.LoadData(ref objData);
			ShowData();
		}
		
		private void ShowData()
		{
			entSurveyorName.Text				= objData.SurveyorName;
			entOrganisationName.Text			= objData.OrganisationName;

			entTenantName.Text					= objData.TenantName;
			entTenantTelephone.Text				= objData.TenantTelephone;
			entTenantEmail.Text					= objData.TenantEmail;

			// Set before the choices are replayed. If the stored flag differs from the switch, the
			// Toggled handler rebuilds Paint, Flooring and Tiles, so the kitchen halves exist
			// before Item_Select indexes into them.
			swKitchenRequired.IsToggled			= objData.KitchenRequired;

			// Item_Select ignores ids of 0, meaning nothing was chosen. Kitchen ids are replayed
			// only when a kitchen is required: without one the lists have no second half, and the
			// offset would land on bathroom entries.
			Item_Select("Facias",	 false, objData.FaciasChoiceId);
			Item_Select("Worktops",  false, objData.WorktopsChoiceId);
			Item_Select("Handles",	 false, objData.HandlesChoiceId);
			if (objData.KitchenRequired)
			{
				Item_Select("Paint",	 true, objData.PaintKitchenChoiceId);
			}
			Item_Select("Paint",		 false, objData.PaintBathroomChoiceId);
			if (objData.KitchenRequired)
			{
				Item_Select("Flooring",  true, objData.FlooringKitchenChoiceId);
			}
			Item_Select("Flooring",  false, objData.FlooringBathroomChoiceId);
			if (objData.KitchenRequired)
			{
				Item_Select("Tiles",  true, objData.TilesKitchenChoiceId);
			}
			Item_Select("Tiles",	 false, objData.TilesBathroomChoiceId);
			Item_Select("Wet Room Flooring", false, objData.WetRoomFlooringBathroomChoiceId);

			// A stored signature is reused only in edit mode and only when its file still exists.
			// Then the pad is hidden, the image and Clear button are shown, and bChangeSignature
			// is cleared so Save keeps the file. Otherwise the pad is shown for a new signature.
			if (bEditMode && UserInterface.FileExists(objData.TenantSignatureFilename))
			{
				bChangeSignature	= false;
				
				objTenantSignature.IsVisible		= false;
				imgTenantSignature.IsVisible		= true;
				btnClearSignature.IsVisible		= true;
                
				imgTenantSignature.Source			= ImageSource.FromFile(objData.TenantSignatureFilename);
			}
			else
			{
				bChangeSignature	= true;

				objTenantSignature.IsVisible		= true;
				imgTenantSignature.IsVisible		= false;
				btnClearSignature.IsVisible		= false;
                
				imgTenantSignature.Source			= null;
			}
			dpTenantSignatureDate.Date			= objData.TenantSignatureDate;
		}
		
		/// <summary>
		/// Replays a stored 1-based choice. It highlights the chosen frame and copies it to its
		/// Review row, but does not repaint the other entries. Example: Paint with a kitchen built
		/// from 4 lookups gives 8 list entries, and kitchen id 2 maps to index 2 - 1 + 8 / 2 = 5.
		/// </summary>
		private void Item_Select(string strCategory, bool bKitchen, int intChoiceId)
		{
			if (intChoiceId > 0)
			{
				int			intListIndex;
				LabelEx		objLabel;
				string		strDescription, strFilename;
				byte[]		bytImage;

				int			intWidth	= 0;
				int			intHeight	= 0;

				SelectLists(strCategory);

				intListIndex	= intChoiceId - 1;
				if (bKitchen)
				{
					// Kitchen entries follow the bathroom ones, so half the list length is added.
					intListIndex += lstFrame.Count / 2;
				}

				FrameEx		objFrame	= lstFrame[intListIndex];
				objLabel				= lstDescription[intListIndex];

				// A picture choice shows selection through the frame colour and keeps its label
				// clear. A placeholder has no file, so its overlay label is coloured instead.
				objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
                if (string.IsNullOrWhiteSpace(objFrame.FileName))
                {
					objLabel.BackgroundColor = UserInterface.objColorOverlaySelected;
                }
                else
                {
					objLabel.BackgroundColor = Color.Transparent;
                }

				strDescription			= objFrame.Description2;
				strFilename				= objFrame.FileName;

				ImageEx		objImage;

				// The Review row gets a new image of the chosen picture, tappable to jump back to
				// its part. A choice without a picture leaves the Review image as it was and only
				// updates the text.
				if (!string.IsNullOrWhiteSpace(strFilename))
				{
					bytImage			= UserInterface.ReadAssetByteArray(strFilename);
					UserInterface.GetImageSize(ref bytImage, ref intWidth, ref intHeight);

					objImage			= new ImageEx
					{
						Source			= ImageSource.FromFile(strFilename),
						Aspect			= Aspect.AspectFill,
						WidthRequest	= intWidth,
						HeightRequest	= intHeight,
						Description		= strCategory,
						Description2	= strDescription,
						FileName		= strFilename
					};
					var	objTGR			= new TapGestureRecognizer();
					objTGR.Tapped		+= OnImageReview_Tapped;
					objImage.GestureRecognizers.Add(objTGR);
				}
				else
				{
					objImage			= null;
				}

				int		intIndexReview	= GetReviewIndex(strCategory, bKitchen);

				if (!string.IsNullOrWhiteSpace(strFilename))
				{
					lstFrameReview[intIndexReview].Content	= objImage;
				}
				lstDescriptionReview[intIndexReview].Text	= strDescription;
			}
		}

		/// <summary>
		/// Resets all ten buttons to normal colours and hides every grid, then marks the given
		/// button and shows the given grid, so one part is visible. The ref parameters are only
		/// read. Begin and Finish scroll vertically only; the picture parts and Review also scroll
		/// sideways.
		/// </summary>
		private void NavButtonClicked(TenantChoiceKB.PartIndex intIndex, ref ButtonEx btnNav, ref Grid objGridNew)
		{
			Color		clrButtonFg	= UserInterface.objColorFgButton;
			Color		clrButtonBg	= UserInterface.objColorBgButton;

			intPartIndex			= intIndex;

			if (intIndex == TenantChoiceKB.PartIndex.Start || intIndex == TenantChoiceKB.PartIndex.Finish)
			{
				// Vertical ONLY
				objScrollViewContent.Orientation = ScrollOrientation.Vertical;
			}
			else
			{
				objScrollViewContent.Orientation = ScrollOrientation.Both;
			}


			btnNavStart.TextColor	= clrButtonFg;
			btnNavStart.BackgroundColor = clrButtonBg;
			btnNav1.TextColor		= clrButtonFg;
			btnNav1.BackgroundColor	= clrButtonBg;
			btnNav2.TextColor		= clrButtonFg;
			btnNav2.BackgroundColor	= clrButtonBg;
			btnNav3.TextColor		= clrButtonFg;
			btnNav3.BackgroundColor	= clrButtonBg;
			btnNav4.TextColor		= clrButtonFg;
			btnNav4.BackgroundColor	= clrButtonBg;
			btnNav5.TextColor		= clrButtonFg;
			btnNav5.BackgroundColor	= clrButtonBg;
			btnNav6.TextColor		= clrButtonFg;
			btnNav6.BackgroundColor	= clrButtonBg;
			btnNav7.TextColor		= clrButtonFg;
			btnNav7.BackgroundColor	= clrButtonBg;
			btnNavReview.TextColor	= clrButtonFg;
			btnNavReview.BackgroundColor	= clrButtonBg;
			btnNavEnd.TextColor		= clrButtonFg;
			btnNavEnd.BackgroundColor	= clrButtonBg;

			objGridStart.IsVisible	= false;
			objGrid1.IsVisible		= false;
			objGrid2.IsVisible		= false;
			objGrid3.IsVisible		= false;
			objGrid4.IsVisible		= false;
			objGrid5.IsVisible		= false;
			objGrid6.IsVisible		= false;
			objGrid7.IsVisible		= false;
			objGridReview.IsVisible	= false;
			objGridEnd.IsVisible	= false;

			btnNav.TextColor		= UserInterface.objColorFgSelected;
			btnNav.BackgroundColor	= UserInterface.objColorBgSelected;
			objGridNew.IsVisible	= true;

            // Progress is (part + 1) × 0.1, so a part whose enum value is 4 gives 0.5.
            double	dblProgress		= (((int)intIndex) + 1) * 0.1;
			UpdateProgressBar(dblProgress);
		}

		/// <summary>
		/// Each wrapper fixes the part, button and grid for one page. They are called from the
		/// button handlers and also directly, from validation, review taps and Item_Tapped.
		/// </summary>
		protected void btnNavStart_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Start, ref btnNavStart, ref objGridStart);
		}
		protected void btnNav1_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Facias, ref btnNav1, ref objGrid1);
		}
		protected void btnNav2_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Worktops, ref btnNav2, ref objGrid2);
		}
		protected void btnNav3_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Handles, ref btnNav3, ref objGrid3);
		}
		protected void btnNav4_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Paint, ref btnNav4, ref objGrid4);
		}
		protected void btnNav5_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Flooring, ref btnNav5, ref objGrid5);
		}
		protected void btnNav6_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Tiles, ref btnNav6, ref objGrid6);
		}
		protected void btnNav7_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.WetRoomFlooring, ref btnNav7, ref objGrid7);
		}
		protected void btnNavReview_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Review, ref btnNavReview, ref objGridReview);
		}
		protected void btnNavEnd_Clicked()
		{
			NavButtonClicked(TenantChoiceKB.PartIndex.Finish, ref btnNavEnd, ref objGridEnd);
		}

		/// <summary>
		/// The event handlers only forward to the wrappers, so code that has no event arguments can
		/// call the wrappers instead.
		/// </summary>
		protected void btnNavStart_OnButtonClicked(object sender, EventArgs e)
		{
			btnNavStart_Clicked();
		}
		protected void btnNav1_OnButtonClicked(object sender, EventArgs e)
		{
			btnNav1_Clicked();
		}
		protected void btnNav2_OnButtonClicked(object sender, EventArgs e)
		{
			btnNav2_Clicked();
		}
		protected void btnNav3_OnButtonClicked(object sender, EventArgs e)
		{
			btnNav3_Clicked();
		}
		protected void btnNav4_OnButtonClicked(object sender, EventArgs e)
		{
			btnNav4_Clicked();
		}
		protected void btnNav5_OnButtonClicked(object sender, EventArgs e)
		{
			btnNav5_Clicked();
		}
		protected void btnNav6_OnButtonClicked(object sender, EventArgs e)
		{
			btnNav6_Clicked();
		}
		protected void btnNav7_OnButtonClicked(object sender, EventArgs e)
		{
			btnNav7_Clicked();
		}
		protected void btnNavReview_OnButtonClicked(object sender, EventArgs e)
		{
			btnNavReview_Clicked();
		}
		protected void btnNavEnd_OnButtonClicked(object sender, EventArgs e)
		{
			btnNavEnd_Clicked();
		}

		/// <summary>
		/// The flag is written to the entity and the module first, because objGrid_Fill reads
		/// objData.KitchenRequired to decide whether to add the kitchen sections.
		/// </summary>
		protected void swKitchenRequired_Toggled(object sender, ToggledEventArgs e)
		{
			objData.KitchenRequired					= swKitchenRequired.IsToggled;
			objModule.SetData(objData);

			// Refill the Grids

			lstFramePaint			= new List<FrameEx>();
			// New lists are needed because objGrid_Fill appends. Reusing the old ones would leave
			// the previous entries in front and shift the half-split indexing.
			lstFrameFlooring		= new List<FrameEx>();
			lstFrameTiles			= new List<FrameEx>();

			lstDescriptionPaint		= new List<LabelEx>();
			lstDescriptionFlooring	= new List<LabelEx>();
			lstDescriptionTiles		= new List<LabelEx>();

			lstBackgroundPaint		= new List<LabelEx>();
			lstBackgroundFlooring	= new List<LabelEx>();
			lstBackgroundTiles		= new List<LabelEx>();

			// bInitialized is true after construction, so each call removes the old grid from the
			// content stack and appends the new one hidden.
			objGrid_Fill(4, "Paint", ref objGrid4, ref lblHeader4, ref lblHeader4b);
			objGrid_Fill(5, "Flooring", ref objGrid5, ref lblHeader5, ref lblHeader5b);
			objGrid_Fill(6, "Tiles", ref objGrid6, ref lblHeader6, ref lblHeader6b);

			// Hide/Show the relevant fields on the Summary

			GridLength	objGridLength;

			if (objData.KitchenRequired)
			{
				objGridLength	= GridLength.Auto;
			}
			else
			{
				objGridLength	= new GridLength(0, GridUnitType.Absolute);
			}

			// Review entries 4, 6 and 8 (kitchen Paint, Flooring and Tiles) sit on rows 6, 8 and
			// 10, two rows below their index because of the header and separator. Height 0 hides
			// them but keeps their controls.
			objGridReview.RowDefinitions[ 6].Height	= objGridLength;
			objGridReview.RowDefinitions[ 8].Height	= objGridLength;
			objGridReview.RowDefinitions[10].Height	= objGridLength;
		}

		/// <summary>
		/// Drops the shown stored signature and returns to the pad. With bChangeSignature set, Save
		/// writes a new file and validation requires the pad to be drawn on.
		/// </summary>
		protected void btnClearSignature_OnButtonClicked(object sender, EventArgs e)
		{
			bChangeSignature					= true;

			imgTenantSignature.Source			= null;
			imgTenantSignature.IsVisible		= false;
			btnClearSignature.IsVisible		= false;

			objTenantSignature.IsVisible		= true;
		}

		/// <summary>
		/// Leaves the page only when SaveData succeeds. On failure ValidateData has already moved
		/// to the first incomplete part and shown the alert. When address stats are shown, the
		/// master list's selected item is refreshed before leaving.
		/// </summary>
		protected async void btnSave_OnButtonClicked(object sender, System.EventArgs e)
		{
			if (await SaveData())
			{
				if (General.AddressListShowStats)
				{
					General.AddressListRefresh_SelectedItem	= true;

					if (UserInterface.MasterPage != null)
					{
						UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
					}
				}

				await base.Navigation.PopAsync();
			}
		}

		protected void btnEmail_OnButtonClicked(object sender, System.EventArgs e)
		{
			UserInterface.Alert_WorkInProgress();
		}

		/// <summary>
		/// SetData runs first so validation sees what is on screen. The signature file name depends
		/// only on the property's UPRN, so each property has one file; the old file is deleted
		/// before the pad is rendered to PNG and written.
		/// </summary>
		private async Task<bool> SaveData()
		{
			string	strFileName					= "";

			SetData();

			bool	bOK	= ValidateData();
			if (bOK)
			{
				if (bChangeSignature)
				{
					strFileName						= UserInterface.GetFolderPathAppImages() + "/KitchenBathroomPreferences_TenantsSignature_" + objModule.Property.UPRN + ".png";
					// The path goes into the entity before the module saves, so ShowData can find
					// the file on a later load.
					objData.TenantSignatureFilename = strFileName;
					objModule.SetData(objData);

					UserInterface.FolderCreateAppImages();
					UserInterface.FileDelete(strFileName);

					Stream objStream				= await objTenantSignature.GetImageStreamAsync(SignatureImageFormat.Png, true, true);
					UserInterface.SaveImageStream(strFileName, objStream);
				}

				// The assessor and organisation names are copied to General only after validation
				// passes.
				General.SurveyorName 		= entSurveyorName.Text;
				General.OrganisationName 	= entOrganisationName.Text;

				objModule.SaveData();
			}

			return bOK;
		}

		/// <summary>
		/// Copies only the typed fields, the switch and the date. Choice ids are already in
		/// objData, because Item_Tapped writes them as each choice is made.
		/// </summary>
		private void SetData()
		{
			objData.SurveyorName				= entSurveyorName.Text;
			objData.OrganisationName			= entOrganisationName.Text;

			objData.TenantName					= entTenantName.Text;
			objData.TenantTelephone				= entTenantTelephone.Text;
			objData.TenantEmail					= entTenantEmail.Text;

			objData.KitchenRequired				= swKitchenRequired.IsToggled;

			objData.TenantSignatureDate			= dpTenantSignatureDate.Date;

			objModule.SetData(objData);
		}

		/// <summary>
		/// First resets every checked label to normal colours, so fields fixed since the last try
		/// stop showing as errors, then flags each missing item. intPField keeps the first part
		/// with a problem: Begin checks overwrite it freely since Begin comes first, while later
		/// checks set it only if it is still _Invalid. Example: an empty tenant name and no worktop
		/// choice give Begin.
		/// </summary>
		private bool ValidateData()
		{
			Color				clrNormalFg		= UserInterface.objColorLabelEnabled;
			Color				clrRequiredFg	= UserInterface.objColorQuestionPrimary;
			Color				clrBg			= Color.Transparent;

			TenantChoiceKB.PartIndex				intPField	= TenantChoiceKB.PartIndex._Invalid;
			string				strMessage		= "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";
			bool				bOK				= true;

			lblSurveyorName.TextColor			= clrRequiredFg;
			lblSurveyorName.BackgroundColor		= clrBg;

			lblOrganisationName.TextColor		= clrRequiredFg;
			lblOrganisationName.BackgroundColor	= clrBg;

			lblTenantName.TextColor				= clrRequiredFg;
			lblTenantName.BackgroundColor		= clrBg;

			lblTenantTelephone.TextColor		= clrRequiredFg;
			lblTenantTelephone.BackgroundColor	= clrBg;

			lblHeader1.TextColor	= clrNormalFg;
			lblHeader1.BackgroundColor	= clrBg;
			lblHeader2.TextColor	= clrNormalFg;
			lblHeader2.BackgroundColor	= clrBg;
			lblHeader3.TextColor	= clrNormalFg;
			lblHeader3.BackgroundColor	= clrBg;
			lblHeader4.TextColor	= clrNormalFg;
			lblHeader4.BackgroundColor	= clrBg;
			// The kitchen headers are created only by a kitchen pass in objGrid_Fill, so they are
			// reset only when a kitchen is required.
			if (objData.KitchenRequired)
			{
				lblHeader4b.TextColor = clrNormalFg;
				lblHeader4b.BackgroundColor = clrBg;
			}
			lblHeader5.TextColor	= clrNormalFg;
			lblHeader5.BackgroundColor	= clrBg;
			if (objData.KitchenRequired)
			{
				lblHeader5b.TextColor = clrNormalFg;
				lblHeader5b.BackgroundColor = clrBg;
			}
			lblHeader6.TextColor	= clrNormalFg;
			lblHeader6.BackgroundColor	= clrBg;
			if (objData.KitchenRequired)
			{
				lblHeader6b.TextColor = clrNormalFg;
				lblHeader6b.BackgroundColor = clrBg;
			}
			lblHeader7.TextColor	= clrNormalFg;
			lblHeader7.BackgroundColor	= clrBg;

			lblTenantSignature.TextColor		= clrRequiredFg;
			lblTenantSignature.BackgroundColor	= clrBg;

			if (string.IsNullOrWhiteSpace(objData.SurveyorName))
			{
				bOK						= false;
				intPField				= TenantChoiceKB.PartIndex.Start;

				lblSurveyorName.TextColor		= UserInterface.objColorFgStatus;
				lblSurveyorName.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (string.IsNullOrWhiteSpace(objData.OrganisationName))
			{
				bOK						= false;
				intPField				= TenantChoiceKB.PartIndex.Start;

				lblOrganisationName.TextColor		= UserInterface.objColorFgStatus;
				lblOrganisationName.BackgroundColor	= UserInterface.objColorBgStatus;
			}
			
			if (string.IsNullOrWhiteSpace(objData.TenantName))
			{
				bOK						= false;
				intPField				= TenantChoiceKB.PartIndex.Start;

				lblTenantName.TextColor		= UserInterface.objColorFgStatus;
				lblTenantName.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (string.IsNullOrWhiteSpace(objData.TenantTelephone))
			{
				bOK						= false;
				intPField				= TenantChoiceKB.PartIndex.Start;

				lblTenantTelephone.TextColor		= UserInterface.objColorFgStatus;
				lblTenantTelephone.BackgroundColor	= UserInterface.objColorBgStatus;
			}

            // Ids are 1-based, so 0 means nothing was picked in this part.
            if (objData.FaciasChoiceId == 0)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Facias;
				}
				
				lblHeader1.TextColor		= UserInterface.objColorFgStatus;
				lblHeader1.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (objData.WorktopsChoiceId == 0)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Worktops;
				}

				lblHeader2.TextColor		= UserInterface.objColorFgStatus;
				lblHeader2.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (objData.HandlesChoiceId == 0)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Handles;
				}
				
				lblHeader3.TextColor		= UserInterface.objColorFgStatus;
				lblHeader3.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (objData.PaintBathroomChoiceId == 0)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Paint;
				}
				
				lblHeader4.TextColor		= UserInterface.objColorFgStatus;
				lblHeader4.BackgroundColor	= UserInterface.objColorBgStatus;
			}
			// A kitchen pick is required only when a kitchen is wanted.
			if (objData.PaintKitchenChoiceId == 0 && objData.KitchenRequired)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Paint;
				}

				lblHeader4b.TextColor		= UserInterface.objColorFgStatus;
				lblHeader4b.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (objData.FlooringBathroomChoiceId == 0)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Flooring;
				}
				
				lblHeader5.TextColor		= UserInterface.objColorFgStatus;
				lblHeader5.BackgroundColor	= UserInterface.objColorBgStatus;
			}
			if (objData.FlooringKitchenChoiceId == 0 && objData.KitchenRequired)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Flooring;
				}

				lblHeader5b.TextColor		= UserInterface.objColorFgStatus;
				lblHeader5b.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (objData.TilesBathroomChoiceId == 0)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Tiles;
				}
				
				lblHeader6.TextColor		= UserInterface.objColorFgStatus;
				lblHeader6.BackgroundColor	= UserInterface.objColorBgStatus;
			}
			if (objData.TilesKitchenChoiceId == 0 && objData.KitchenRequired)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Tiles;
				}

				lblHeader6b.TextColor		= UserInterface.objColorFgStatus;
				lblHeader6b.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			if (objData.WetRoomFlooringBathroomChoiceId == 0)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.WetRoomFlooring;
				}
				
				lblHeader7.TextColor		= UserInterface.objColorFgStatus;
				lblHeader7.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			// A blank pad fails only while the pad is shown; a kept stored signature passes.
			if (objTenantSignature.IsVisible && objTenantSignature.IsBlank)
			{
				bOK						= false;
				if (intPField == TenantChoiceKB.PartIndex._Invalid)
				{
					intPField			= TenantChoiceKB.PartIndex.Finish;
				}

				lblTenantSignature.TextColor		= UserInterface.objColorFgStatus;
				lblTenantSignature.BackgroundColor	= UserInterface.objColorBgStatus;
			}

			// Shows the first part that failed, then raises one alert covering every highlighted
			// field.
			if (!bOK)
			{
				// Navigate to the First Field identified above
				if (intPField == TenantChoiceKB.PartIndex.Start)
				{
					btnNavStart_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Facias)
				{
					btnNav1_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Worktops)
				{
					btnNav2_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Handles)
				{
					btnNav3_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Paint)
				{
					btnNav4_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Flooring)
				{
					btnNav5_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Tiles)
				{
					btnNav6_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.WetRoomFlooring)
				{
					btnNav7_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Review)
				{
					btnNavReview_Clicked();
				}
				else if (intPField == TenantChoiceKB.PartIndex.Finish)
				{
					btnNavEnd_Clicked();
				}

				UserInterface.Alert(strMessage, true);
			}
			return bOK;
		}

        /// <summary>
        /// Builds ten review rows from two parallel arrays whose order defines the review indexes
        /// used by GetReviewIndex and Item_Tapped (kitchen Paint 4, Flooring 6, Tiles 8). Each row
        /// starts with its category's default picture and '(UNSPECIFIED)' until a choice replaces
        /// them.
        /// </summary>
        protected void objGridReview_Fill()
		{
			ImageEx			objImage;
			TapGestureRecognizer	objTGR;
			FrameEx			objFrame;
			LabelEx			objLabel, objLabel2;

			double			dblFontLabel				= Device.GetNamedSize(NamedSize.Large, typeof(Label));
			string[]		strSource					= new string[] {	"TenantChoices_Review_Facias.jpg",
																			"TenantChoices_Review_Worktops.jpg",
																			"TenantChoices_Review_Handles.jpg",
																			"TenantChoices_Review_Paint.jpg",
																			"TenantChoices_Review_Paint.jpg",
																			"TenantChoices_Review_Flooring.jpg",
																			"TenantChoices_Review_Flooring.jpg",
																			"TenantChoices_Review_Tiles.jpg",
																			"TenantChoices_Review_Tiles.jpg",
																			"TenantChoices_Review_WetRoomFlooring.jpg"};
			string[]		strDescription				= new string[] {	"Facias",
																			"Worktops",
																			"Handles",
																			"Paint (Bathroom)",
																			"Paint (Kitchen)",
																			"Flooring (Bathroom)",
																			"Flooring (Kitchen)",
																			"Tiles (Bathroom)",
																			"Tiles (Kitchen)",
																			"Wet Room Flooring"};

			string			strCategory, strDescription2;
			byte[]			bytAsset;
			int				intWidth					= 0;
			int				intHeight					= 0;
			int				intIndex					= 0;

			lstFrameReview				= new List<FrameEx>();
			lstCategoryReview			= new List<LabelEx>();
			lstDescriptionReview		= new List<LabelEx>();

			foreach (string strSourceItem in strSource)
			{
				// strCategory takes the display text, such as 'Paint (Kitchen)', which
				// OnImageReview_Tapped matches by prefix.
				strCategory					= strDescription[intIndex++];
				strDescription2				= "(UNSPECIFIED)";

				// Each picture is sized from the asset's own dimensions, which GetImageSize writes
				// into intWidth and intHeight.
				bytAsset					= UserInterface.ReadAssetByteArray(strSourceItem);
				UserInterface.GetImageSize(ref bytAsset, ref intWidth, ref intHeight);

				objImage					= new ImageEx
				{
					Source					= ImageSource.FromFile(strSourceItem),
					Aspect					= Aspect.AspectFill,
					WidthRequest			= intWidth,
					HeightRequest			= intHeight,
					Description				= strCategory,
					Description2			= strDescription2,
					FileName				= strSourceItem
				};
				objTGR						= new TapGestureRecognizer();
				objTGR.Tapped				+= OnImageReview_Tapped;
				objImage.GestureRecognizers.Add(objTGR);
				
				objFrame					= UserInterface.CreatePictureFrame(ref objImage, 0);
				objFrame.Description		= strCategory;
				objFrame.Description2		= strDescription2;
				objFrame.FileName			= strSourceItem;
				objFrame.Col				= 0;
				objFrame.Row				= intRow;
				objFrame.HorizontalOptions	= LayoutOptions.FillAndExpand;
				objFrame.VerticalOptions	= LayoutOptions.FillAndExpand;
				objFrame.WidthRequest		= intWidth;
				objFrame.HeightRequest		= intHeight;
				objFrame.BackgroundColor	= UserInterface.objColorFgTitle;
				objFrame.Padding			= new Thickness(1, 1, 1, 1);
				objGridReview.Children.Add(objFrame, 0, intRow);

				objLabel					= UserInterface.CreateLabelEx(strCategory, true);
				objLabel.Description		= strCategory;
				objLabel.Col				= 1;
				objLabel.Row				= intRow;
				objLabel.FontSize			= dblFontLabel;
				objLabel.FontAttributes		= FontAttributes.Bold;
				objLabel.TextColor			= UserInterface.objColorFgTitle;
				objLabel.HorizontalOptions	= LayoutOptions.Center;
				objLabel.VerticalOptions	= LayoutOptions.Center;
				objLabel.HorizontalTextAlignment	= TextAlignment.Center;
				objLabel.VerticalTextAlignment	= TextAlignment.Center;
				objLabel.WidthRequest		= intWidth;
				objLabel.HeightRequest		= intHeight;

				// Both labels share column 1 of the row. Moving them 20 up and 20 down stacks the
				// category above the chosen description.
				objLabel.TranslationY		= -20;
				objGridReview.Children.Add(objLabel, 1, intRow);

				objLabel2					= UserInterface.CreateLabelEx(strDescription2, true);
				objLabel2.Description		= strDescription2;
				objLabel2.Col				= 1;
				objLabel2.Row				= intRow;
				objLabel2.FontSize			= dblFontLabel;
				objLabel2.FontAttributes	= FontAttributes.None;
				objLabel2.TextColor			= UserInterface.objColorFgTitle;
				objLabel2.HorizontalOptions	= LayoutOptions.Center;
				objLabel2.VerticalOptions	= LayoutOptions.Center;
				objLabel2.HorizontalTextAlignment	= TextAlignment.Center;
				objLabel2.VerticalTextAlignment	= TextAlignment.Center;
				objLabel2.WidthRequest		= intWidth;
				objLabel2.HeightRequest		= intHeight;

				objLabel2.TranslationY		= 20;
				objGridReview.Children.Add(objLabel2, 1, intRow);

				// Added in array order, so the list index equals the review index.
				lstFrameReview.Add(objFrame);
                lstCategoryReview.Add(objLabel);
				lstDescriptionReview.Add(objLabel2);

				intRow++;
			}
		}

		/// <summary>
		/// Opens the part for the tapped review picture and sets bGotoReview so the next choice tap
		/// returns to Review. Prefix tests cover both 'Paint (Kitchen)' from the first review
		/// images and plain 'Paint' from images made on selection. The flag stays set until a
		/// choice is tapped, in whichever part that is.
		/// </summary>
		protected void OnImageReview_Tapped(object sender, EventArgs e)
		{
			ImageEx			objImage		= (ImageEx)sender;

			string			strCategory		= objImage.Description;

			bGotoReview						= true;
			if (strCategory == "Facias")
			{
				btnNav1_Clicked();
			}
			else if (strCategory == "Worktops")
			{
				btnNav2_Clicked();
			}
			else if (strCategory == "Handles")
			{
				btnNav3_Clicked();
			}
			else if (strCategory.StartsWith("Paint"))
			{
				btnNav4_Clicked();
			}
			else if (strCategory.StartsWith("Flooring"))
			{
				btnNav5_Clicked();
			}
			else if (strCategory.StartsWith("Tiles"))
			{
				btnNav6_Clicked();
			}
			else if (strCategory == "Wet Room Flooring")
			{
				btnNav7_Clicked();
			}
		}

		/// <summary>
		/// Builds one part grid: a header, a separator, then choices three per row. A choice with a
		/// picture gets a frame plus a shadow label and a front label; one without gets a
		/// placeholder frame holding a label. For Paint, Flooring and Tiles with a kitchen
		/// required, the do loop runs a second pass with kitchen copies, so the lists hold bathroom
		/// then kitchen entries.
		/// </summary>
		protected void objGrid_Fill(int intIndex, string strCategory, ref Grid objGrid, ref Label lblHeader, ref Label lblHeader2)
		{
			LabelEx							objLabel2					= null;
			LabelEx							objLabel					= null;
			ImageEx							objImage					= null;
			FrameEx							objFrame;
			BoxView							objBox;
			TapGestureRecognizer			objTGR;

			IList<EntityLookupTenantChoiceKB>	lstChoices					= objModule.FindTenantChoiceKBList(strCategory);

			int								intWidth					= 0;
			int								intHeight					= 0;

			double							dblPadding					= 10;

			double							dblSpace					= 15;

			int								intCount, intColCount		= 3;
			int								intCol						= 0;
			int								intMaxCols					= 2;

			// Placeholders use the fixed 240 × 180 size; pictures use their own asset size.
			double							dblRowHeight				= dblHeightPhoto_3Col_Landscape;
			double							dblRowWidth					= dblWidthPhoto_3Col_Landscape;

			double							dblFontLabel				= Device.GetNamedSize(NamedSize.Large, typeof(Label));

			string							strDescription, strFilename;
			byte[]							bytImage;
			bool							bBackgroundAlt				= false;

			// Rows needed for three columns, rounded up: 7 choices give 7 / 3 = 2 with remainder
			// 1, so 3 rows.
			intCount					= lstChoices.Count / intColCount;
			if (lstChoices.Count % intColCount > 0)
			{
				intCount++;
			}

			// Only after construction is the old grid in the content stack. Replacing the ref'd
			// field alone would leave the old one in the stack.
			if (bInitialized)
			{
				objStackLayoutContent.Children.Remove(objGrid);
			}
			
			objGrid						= new Grid
			{
				VerticalOptions			= LayoutOptions.FillAndExpand,
				HorizontalOptions		= LayoutOptions.FillAndExpand,

				RowDefinitions			= 
				{
					new RowDefinition {	Height  = new GridLength(40, GridUnitType.Absolute) },
					new RowDefinition {	Height  = new GridLength( 2, GridUnitType.Absolute) }
				},
                
				ColumnDefinitions		= 
				{
					new ColumnDefinition {	Width  = GridLength.Auto },
					new ColumnDefinition {	Width  = GridLength.Auto },
					new ColumnDefinition {	Width  = GridLength.Auto },
					new ColumnDefinition {	Width  = new GridLength(1, GridUnitType.Star) }
				},
				BackgroundColor			= UserInterface.objColorGrid,
				RowSpacing				= dblSpace,
				ColumnSpacing			= dblSpace,
				Padding					= new Thickness(dblPadding, dblPadding, dblPadding, dblPadding)
			};

			// One Auto row per choice row after the 40-unit header and the 2-unit separator; the
			// star footer row is added last.
			for (int i=1; i <= intCount; i++)
			{
				objGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto, });
			}

			intRow						= 0;

			string						strCategory2, strHeader;

			// Parts 4 to 7 carry a '(Bathroom)' suffix. The suffix becomes part of each control's
			// Name, which Item_Tapped matches on, so a choice described 'Grey' is named
			// 'Grey_(Bathroom)' there and 'Grey_' in parts 1 to 3.
			if (intIndex == 4 || intIndex == 5 || intIndex == 6 || intIndex == 7)
			{
				strCategory2			= "(Bathroom)";
			}
			else
			{
				strCategory2			= "";
			}

			strHeader					= "PART " + intIndex.ToString() + " : " + strCategory + " " + strCategory2;

			do
			{
				// The first pass sets lblHeader; the kitchen pass sets lblHeader2, which reaches
				// the caller's 'b' header.
				if (strCategory2 == "(Kitchen)")
				{
					lblHeader2				= UserInterface.CreateLabelHeader(strHeader, true);
					lblHeader2.TextColor	= UserInterface.objColorFgTitle;
					objGrid.Children.Add(lblHeader2, 0, 3, intRow, intRow + 1);
				}
				else
				{
					lblHeader				= UserInterface.CreateLabelHeader(strHeader, true);
					lblHeader.TextColor		= UserInterface.objColorFgTitle;
					objGrid.Children.Add(lblHeader, 0, 3, intRow, intRow + 1);
				}

				intRow++;
				
				objBox						= UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright);
				objGrid.Children.Add(objBox, 0, 4, intRow, intRow + 1);

				intRow++;

				intCol						= 0;

				// Points the working lists at this category's lists so the entries below are
				// appended there. On the kitchen pass they keep growing after the bathroom
				// entries.
				SelectLists(strCategory);

				// Inside this loop objData is the lookup row and hides the page field; after the
				// loop objData again means the page entity.
				foreach (EntityLookupTenantChoiceKB objData in lstChoices)
				{
					strDescription			= objData.Description;
					strFilename				= objData.FileName;

					// A choice counts as having a picture when its asset reads back non-empty.
					bool bFileExists		= (UserInterface.ReadAsset(strFilename).Length > 0);
					if (bFileExists)
					{
						// Create Image

						bytImage			= UserInterface.ReadAssetByteArray(strFilename);
						UserInterface.GetImageSize(ref bytImage, ref intWidth, ref intHeight);

						objImage			= new ImageEx
						{
							Name			= strDescription + "_" + strCategory2,
							Source			= ImageSource.FromFile(strFilename),
							Aspect			= Aspect.AspectFill,
							WidthRequest	= intWidth,
							HeightRequest	= intHeight,
							Description		= strCategory,
							Description2	= strDescription,
							FileName		= strFilename
						};

						objFrame				= UserInterface.CreatePictureFrame(ref objImage, 0);
						objFrame.Name			= strDescription + "_" + strCategory2;
						objFrame.Description	= strCategory;
						objFrame.Description2	= strDescription;
						objFrame.FileName		= strFilename;
						objFrame.Col			= intCol;
						objFrame.Row			= intRow;
						objFrame.HorizontalOptions	= LayoutOptions.FillAndExpand;
						objFrame.VerticalOptions= LayoutOptions.FillAndExpand;
						objFrame.WidthRequest	= intWidth;
						objFrame.HeightRequest	= intHeight;
						objFrame.Padding		= new Thickness(dblPadding, dblPadding, dblPadding, dblPadding);
						objGrid.Children.Add(objFrame, intCol, intRow);
						
						objLabel				= UserInterface.CreateLabelEx(strDescription, true);
						objLabel.Name			= strDescription + "_" + strCategory2;
						objLabel.Description	= strCategory;
						objLabel.Col			= intCol;
						objLabel.Row			= intRow;
						objLabel.FontSize		= dblFontLabel;
						objLabel.FontAttributes	= FontAttributes.Bold;
						objLabel.TextColor		= UserInterface.objColorGrid;
						objLabel.HorizontalTextAlignment	= TextAlignment.Center;
						objLabel.VerticalTextAlignment	= TextAlignment.Center;
						objLabel.WidthRequest	= intWidth;
						objLabel.HeightRequest	= intHeight;

						// This label uses the grid colour and is moved one unit under the front
						// label added next, giving the text a shadow over the picture.
						objLabel.TranslationX	= 1;
						objLabel.TranslationY	= 1;
						objGrid.Children.Add(objLabel, intCol, intRow);

						objLabel2				= UserInterface.CreateLabelEx(strDescription, true);
						objLabel2.Name			= strDescription + "_" + strCategory2;
						objLabel2.Description	= strCategory;
						objLabel2.Col			= intCol;
						objLabel2.Row			= intRow;
						objLabel2.FontSize		= dblFontLabel;
						objLabel2.FontAttributes	= FontAttributes.Bold;
						objLabel2.TextColor		= UserInterface.objColorFgTitle;
						objLabel2.HorizontalTextAlignment	= TextAlignment.Center;
						objLabel2.VerticalTextAlignment	= TextAlignment.Center;
						objLabel2.WidthRequest	= intWidth;
						objLabel2.HeightRequest	= intHeight;
						objGrid.Children.Add(objLabel2, intCol, intRow);
					}
					else
					{
						// Create Placeholder Label

						objLabel2				= UserInterface.CreateLabelEx(strDescription, true);
						objLabel2.Name			= strDescription + "_" + strCategory2;
						objLabel2.Description	= strCategory;
						objLabel2.Col			= intCol;
						objLabel2.Row			= intRow;
						objLabel2.FontSize		= dblFontLabel;
						objLabel2.FontAttributes	= FontAttributes.Bold;
						// Placeholders alternate two backgrounds by position. bBackgroundAlt is
						// not reset between passes, so the kitchen pass continues the pattern.
						if (bBackgroundAlt)
						{
							objLabel2.BackgroundColor = UserInterface.objColorBgRowAlt;
						}
						else
						{
							objLabel2.BackgroundColor = UserInterface.objColorGrid;
						}
						objLabel2.HorizontalTextAlignment	= TextAlignment.Center;
						objLabel2.VerticalTextAlignment	= TextAlignment.Center;
						objLabel2.WidthRequest	= dblRowWidth;
						objLabel2.HeightRequest	= dblRowHeight;

						objFrame				= UserInterface.CreateFrame();
						objFrame.Name			= strDescription + "_" + strCategory2;
						objFrame.Description	= strCategory;
						objFrame.Description2	= strDescription;
						objFrame.FileName		= "";
						objFrame.Col			= intCol;
						objFrame.Row			= intRow;
						objFrame.WidthRequest	= dblRowWidth;
						objFrame.HeightRequest	= dblRowHeight;
						objFrame.Padding		= new Thickness(dblPadding, dblPadding, dblPadding, dblPadding);
						objFrame.Content		= objLabel2;
						objGrid.Children.Add(objFrame, intCol, intRow);

						// This label is never placed in the grid; it keeps lstBackground
						// index-aligned with lstFrame.
						objLabel				= UserInterface.CreateLabelEx(strDescription, true);
					}

					// Picture choices answer taps on the image and the front label; placeholders
					// answer on their label, which fills the frame.
					if (bFileExists)
					{
						objTGR					= new TapGestureRecognizer();
						objTGR.Tapped			+= OnImage2_Tapped;
						objImage.GestureRecognizers.Add(objTGR);
					
						objTGR					= new TapGestureRecognizer();
						objTGR.Tapped			+= OnLabel2_Tapped;
						objLabel2.GestureRecognizers.Add(objTGR);
					}
					else
					{
						objTGR					= new TapGestureRecognizer();
						objTGR.Tapped			+= OnLabel2_Tapped;
						objLabel2.GestureRecognizers.Add(objTGR);
					}
					// The three lists grow together, one entry per choice, so one index addresses
					// a choice's frame, front label and shadow label.
					lstFrame.Add(objFrame);
					lstDescription.Add(objLabel2);
					lstBackground.Add(objLabel);
                    bBackgroundAlt			= !bBackgroundAlt;

					// Wraps after column 2: intMaxCols of 2 gives columns 0, 1 and 2.
					intCol++;
					if (intCol > intMaxCols)
					{
						intRow++;
						intCol				= 0;
					}
				}
				// Ends a partly filled last row so the next section starts on a new one. With 7
				// choices the last one sits at column 0, intCol ends at 1 and the row advances.
				if (intCol > 0)
				{
					intRow++;
				}
				// The second pass runs only for parts 4 to 6; Wet Room Flooring has the bathroom
				// suffix but no kitchen pass. After the kitchen pass strCategory2 is '(Kitchen)',
				// so the test fails and the loop ends.
				if (objData.KitchenRequired && strCategory2 == "(Bathroom)" && (intIndex == 4 || intIndex == 5 || intIndex == 6))
				{
					strCategory2			= "(Kitchen)";

					// Separator between (Bathroom) and (Kitchen)
					// Row Height 2px
					objGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute), });

					// Header
					// Row Height 40px
					objGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute), });

					// Separator Below the Header Field
					// Row Height 2px
					objGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute), });

					// The three fixed rows match, in order, the separator placed just below, the
					// kitchen header and its separator; intCount more rows take the kitchen
					// choices.
					for (int i=1; i <= intCount; i++)
					{
						objGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto, });
					}

					objBox					= UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright);
					objGrid.Children.Add(objBox, 0, 4, intRow, intRow + 1);
					intRow++;

					strHeader				= "PART " + intIndex.ToString() + " : " + strCategory + " " + strCategory2;
				}
				else
				{
					break;
				}
			} while (true);

			// Add Footer
			objGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star), });
			
			// Hide
			if (bInitialized)
			{
				// Appended hidden at the end of the stack; its place among the grids has no
				// visible effect, since navigation shows one grid at a time.
				objGrid.IsVisible		= false;
				objStackLayoutContent.Children.Add(objGrid);
			}
		}

		/// <summary>
		/// Images and front labels carry the category in Description and the description plus
		/// section suffix in Name, which Item_Tapped matches on.
		/// </summary>
		protected void OnImage2_Tapped(object sender, EventArgs e)
		{
			ImageEx objImage = (ImageEx)sender;
			Item_Tapped(objImage.Description, objImage.Name);
		}
		
		protected void OnLabel2_Tapped(object sender, EventArgs e)
		{
			LabelEx objLabel = (LabelEx)sender;
			Item_Tapped(objLabel.Description, objLabel.Name);
		}
		
		/// <summary>
		/// An unknown category gets new empty lists, so anything appended through them is kept
		/// nowhere.
		/// </summary>
		protected void SelectLists(string strCategory)
		{
			if (strCategory == "Facias")
			{
				lstFrame			= lstFrameFacias;
				lstDescription		= lstDescriptionFacias;
				lstBackground		= lstBackgroundFacias;
			}
			else if (strCategory == "Worktops")
			{
				lstFrame			= lstFrameWorktops;
				lstDescription		= lstDescriptionWorktops;
				lstBackground		= lstBackgroundWorktops;
			}
			else if (strCategory == "Handles")
			{
				lstFrame			= lstFrameHandles;
				lstDescription		= lstDescriptionHandles;
				lstBackground		= lstBackgroundHandles;
			}
			else if (strCategory == "Paint")
			{
				lstFrame			= lstFramePaint;
				lstDescription		= lstDescriptionPaint;
				lstBackground		= lstBackgroundPaint;
			}
			else if (strCategory == "Flooring")
			{
				lstFrame			= lstFrameFlooring;
				lstDescription		= lstDescriptionFlooring;
				lstBackground		= lstBackgroundFlooring;
			}
			else if (strCategory == "Tiles")
			{
				lstFrame			= lstFrameTiles;
				lstDescription		= lstDescriptionTiles;
				lstBackground		= lstBackgroundTiles;
			}
			else if (strCategory == "Wet Room Flooring")
			{
				lstFrame			= lstFrameWetRoomFlooring;
				lstDescription		= lstDescriptionWetRoomFlooring;
				lstBackground		= lstBackgroundWetRoomFlooring;
			}
			else
			{
				lstFrame			= new List<FrameEx>();
				lstDescription		= new List<LabelEx>();
				lstBackground		= new List<LabelEx>();
			}
		}
		
		/// <summary>
		/// Selects the tapped choice within its section, repaints the section, stores a 1-based id
		/// in objData and updates the Review row. A bathroom tap in Paint, Flooring or Tiles with a
		/// kitchen required also selects the same position in the kitchen half.
		/// </summary>
		protected void Item_Tapped(string strCategory, string strName)
		{
			FrameEx				objFrame			= null;
			LabelEx				objLabel			= null;
			ImageEx				objImage			= null;
			TapGestureRecognizer	objTGR;
			string				strDescription, strFilename;
			byte[]				bytImage;

			int					intWidth			= 0;
			int					intHeight			= 0;

			int 				intRowCount;
			int					intIndexStart		= 0;
			int					intIndexEnd			= 0;
			int					intIndex			= 0;
			int					intMatchIndex		= 0;
			int					intKitchenIndex		= 0;
			int					intKitchenChoiceId	= 0;
			int					intReviewIndex		= 0;
			int					intCurrentIndex		= 0;
			bool				bBackgroundAlt		= false;
			bool				bKitchen			= false;
			bool				bAutoSelectKitchen	= false;

			SelectLists(strCategory);

			intRowCount			= lstFrame.Count;

			if (strCategory == "Paint" || strCategory == "Flooring" || strCategory == "Tiles")
			{
				// The kitchen section is the second half of the lists: with 8 entries a kitchen
				// tap scans indexes 4 to 7.
				if (strName.EndsWith("(Kitchen)"))
				{
					bKitchen		= true;

					intIndexStart	= intRowCount / 2;
					intIndexEnd		= intRowCount - 1;
				}
				else
				{
					bAutoSelectKitchen		= objData.KitchenRequired;

					// Without a kitchen the list holds the bathroom tiles only.
					intIndexStart	= 0;
					intIndexEnd		= objData.KitchenRequired ? intRowCount / 2 - 1 : intRowCount - 1;
				}
			}
			else
			{
				intIndexStart		= 0;
				intIndexEnd			= intRowCount - 1;
			}

			// intMatchIndex counts from 0 at the start of the scanned section, so ids are relative
			// to it. With 8 entries, a kitchen tap at index 6 has match index 2 and stores id 3,
			// and its bathroom twin at index 2 also gets id 3.
			intIndex = intIndexStart;
			while (intIndex <= intIndexEnd)
			{
				objFrame			= lstFrame[intIndex];
				objLabel			= lstDescription[intIndex];

				// Matching is by Name, description plus section suffix, so an entry with the same
				// description in the other half does not match.
				if (objFrame.Name == strName)
				{
					// Matched
					intCurrentIndex		= intMatchIndex + 1;
					if (bAutoSelectKitchen)
					{
						// The kitchen twin sits half the list further on: 8 / 2 + 2 = 6.
						intKitchenIndex		= intRowCount / 2 + intMatchIndex;
						intKitchenChoiceId	= intCurrentIndex;
					}
					objFrame.BackgroundColor	= UserInterface.objColorFrameSelected;
                    if (string.IsNullOrWhiteSpace(objFrame.FileName))
                    {
						objLabel.BackgroundColor = UserInterface.objColorOverlaySelected;
                    }
                    else
                    {
						objLabel.BackgroundColor = Color.Transparent;
                    }

					strDescription			= objFrame.Description2;
					strFilename				= objFrame.FileName;

					if (!string.IsNullOrWhiteSpace(strFilename))
					{
						bytImage			= UserInterface.ReadAssetByteArray(strFilename);
						UserInterface.GetImageSize(ref bytImage, ref intWidth, ref intHeight);

						objImage			= new ImageEx
						{
							Source			= ImageSource.FromFile(strFilename),
							Aspect			= Aspect.AspectFill,
							WidthRequest	= intWidth,
							HeightRequest	= intHeight,
							Description		= strCategory,
							Description2	= strDescription,
							FileName		= strFilename
						};
						objTGR				= new TapGestureRecognizer();
						objTGR.Tapped		+= OnImageReview_Tapped;
						objImage.GestureRecognizers.Add(objTGR);
					}
					else
					{
						objImage			= null;
					}

					// Split categories write the bathroom or kitchen id depending on which half
					// was tapped; the others have a single id.
					if (strCategory == "Facias")
					{
						objData.FaciasChoiceId					= intCurrentIndex;
					}
					else if (strCategory == "Worktops")
					{
						objData.WorktopsChoiceId				= intCurrentIndex;
					}
					else if (strCategory == "Handles")
					{
						objData.HandlesChoiceId					= intCurrentIndex;
					}
					else if (strCategory == "Paint")
					{
						if (bKitchen)
						{
							objData.PaintKitchenChoiceId		= intCurrentIndex;
						}
						else
						{
							objData.PaintBathroomChoiceId		= intCurrentIndex;
						}
					}
					else if (strCategory == "Flooring")
					{
						if (bKitchen)
						{
							objData.FlooringKitchenChoiceId		= intCurrentIndex;
						}
						else
						{
							objData.FlooringBathroomChoiceId	= intCurrentIndex;
						}
					}
					else if (strCategory == "Tiles")
					{
						if (bKitchen)
						{
							objData.TilesKitchenChoiceId		= intCurrentIndex;
						}
						else
						{
							objData.TilesBathroomChoiceId		= intCurrentIndex;
						}
					}
					else if (strCategory == "Wet Room Flooring")
					{
						objData.WetRoomFlooringBathroomChoiceId	= intCurrentIndex;
					}

					// The updated entity goes to the module at once, before any Save.
					objModule.SetData(objData);

					intReviewIndex				= GetReviewIndex(strCategory, bKitchen);

					if (!string.IsNullOrWhiteSpace(strFilename))
					{
						lstFrameReview[intReviewIndex].Content	= objImage;
					}
					lstDescriptionReview[intReviewIndex].Text	= strDescription;
				}
				else
				{
					// Unmatched
					objFrame.BackgroundColor		= UserInterface.objColorFrame;
                    // Unmatched entries go back to the normal frame colour, and placeholders get
                    // back their alternating background.
                    if (string.IsNullOrWhiteSpace(objFrame.FileName))
                    {
                        if (bBackgroundAlt)
                        {
							objLabel.BackgroundColor	= UserInterface.objColorBgRowAlt;
                        }
                        else
                        {
							objLabel.BackgroundColor	= UserInterface.objColorGrid;
                        }
                    }
                    else
                    {
						objLabel.BackgroundColor	= Color.Transparent;
                    }
				}
				// The alternation restarts from false at the first entry of the scanned section.
				bBackgroundAlt			= !bBackgroundAlt;
				intMatchIndex++;
				intIndex++;
			}

			// Repaints the whole kitchen half as unselected, then selects the twin and writes the
			// kitchen id and its Review row (4, 6 or 8, matching GetReviewIndex for kitchen).
			if (bAutoSelectKitchen)
			{
				intIndexStart			= intRowCount / 2;
				intIndexEnd				= intRowCount - 1;

				intIndex				= intIndexStart;
				while (intIndex <= intIndexEnd)
				{
					objFrame			= lstFrame[intIndex];
					objLabel			= lstDescription[intIndex];

					// Unmatched
					objFrame.BackgroundColor	= UserInterface.objColorFrame;
					if (string.IsNullOrWhiteSpace(objFrame.FileName))
					{
						if (bBackgroundAlt)
						{
							objLabel.BackgroundColor	= UserInterface.objColorBgRowAlt;
						}
						else
						{
							objLabel.BackgroundColor	= UserInterface.objColorGrid;
						}
					}
					else
					{
						objLabel.BackgroundColor	= Color.Transparent;
					}
					bBackgroundAlt			= !bBackgroundAlt;
					intIndex++;
				}
				
				// Continues with the twin found during the bathroom scan.
				objFrame			= lstFrame[intKitchenIndex];
				objLabel			= lstDescription[intKitchenIndex];
				
				objFrame.BackgroundColor	= UserInterface.objColorFrameSelected;
				if (string.IsNullOrWhiteSpace(objFrame.FileName))
				{
					objLabel.BackgroundColor = UserInterface.objColorOverlaySelected;
				}
				else
				{
					objLabel.BackgroundColor = Color.Transparent;
				}

				strDescription			= objFrame.Description2;
				strFilename				= objFrame.FileName;

				if (!string.IsNullOrWhiteSpace(strFilename))
				{
					bytImage			= UserInterface.ReadAssetByteArray(strFilename);
					UserInterface.GetImageSize(ref bytImage, ref intWidth, ref intHeight);

					objImage			= new ImageEx
					{
						Source			= ImageSource.FromFile(strFilename),
						Aspect			= Aspect.AspectFill,
						WidthRequest	= intWidth,
						HeightRequest	= intHeight,
						Description		= strCategory,
						Description2	= strDescription,
						FileName		= strFilename
					};
					objTGR				= new TapGestureRecognizer();
					objTGR.Tapped		+= OnImageReview_Tapped;
					objImage.GestureRecognizers.Add(objTGR);
				}
				else
				{
					objImage			= null;
				}
				
				if (strCategory == "Paint")
				{
					objData.PaintKitchenChoiceId		= intKitchenChoiceId;
					intReviewIndex		= 4;
				}
				else if (strCategory == "Flooring")
				{
					objData.FlooringKitchenChoiceId	= intKitchenChoiceId;
					intReviewIndex		= 6;
				}
				else if (strCategory == "Tiles")
				{
					objData.TilesKitchenChoiceId		= intKitchenChoiceId;
					intReviewIndex		= 8;
				}

				objModule.SetData(objData);

				if (!string.IsNullOrWhiteSpace(strFilename))
				{
					lstFrameReview[intReviewIndex].Content = objImage;
				}
				lstDescriptionReview[intReviewIndex].Text = strDescription;
			}

			// After the selection, a jump that started from a Review picture returns to Review.
			if (bGotoReview)
			{
				bGotoReview						= false;
				btnNavReview_Clicked();
			}
		}
		
		/// <summary>
		/// Maps a category and section to the review row order set in objGridReview_Fill. An
		/// unknown category gives 0, the Facias row.
		/// </summary>
		protected int GetReviewIndex(string strCategory, bool bKitchen)
		{
			int			intReviewIndex			= 0;

			if (strCategory == "Facias")
			{
				intReviewIndex					= 0;
			}
			else if (strCategory == "Worktops")
			{
				intReviewIndex					= 1;
			}
			else if (strCategory == "Handles")
			{
				intReviewIndex					= 2;
			}
			else if (strCategory == "Paint")
			{
				if (bKitchen)
				{
					intReviewIndex				= 4;
				}
				else
				{
					intReviewIndex				= 3;
				}
			}
			else if (strCategory == "Flooring")
			{
				if (bKitchen)
				{
					intReviewIndex				= 6;
				}
				else
				{
					intReviewIndex				= 5;
				}
			}
			else if (strCategory == "Tiles")
			{
				if (bKitchen)
				{
					intReviewIndex				= 8;
				}
				else
				{
					intReviewIndex				= 7;
				}
			}
			else if (strCategory == "Wet Room Flooring")
			{
				intReviewIndex					= 9;
			}

			return intReviewIndex;
		}

		/// <summary>
		/// Flips the saved setting only once construction is done, then applies sizes from the
		/// current setting to the navigation buttons, footer, headers, and the Begin and Finish
		/// fields. Entry and date picker heights use intNavWidth: 46 for large text, 38 for small.
		/// </summary>
		protected void LargeText_Clicked()
		{
			if (bInitialized)
			{
				LargeText	= !LargeText;
			}

			double	dblHeaderHeight, dblLabelHeight, dblNavHeight, dblEntryHeight, dblDatePickerHeight;
			int		intNavWidth;
			
			if (LargeText)
			{
				dblHeaderHeight			= Device.GetNamedSize(NamedSize.Large,  typeof(Label));
				dblLabelHeight			= Device.GetNamedSize(NamedSize.Medium, typeof(Label));
				dblNavHeight			= Device.GetNamedSize(NamedSize.Medium, typeof(Button));
				dblEntryHeight			= Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
				Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
				dblDatePickerHeight		= Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
				intNavWidth				= 46;
			}
			else
			{
				dblHeaderHeight			= Device.GetNamedSize(NamedSize.Medium, typeof(Label));
				dblLabelHeight			= Device.GetNamedSize(NamedSize.Small,  typeof(Label));
				dblNavHeight			= Device.GetNamedSize(NamedSize.Small,  typeof(Button));
				dblEntryHeight			= Device.GetNamedSize(NamedSize.Small,  typeof(Entry));
				Device.GetNamedSize(NamedSize.Small,  typeof(Editor));
				dblDatePickerHeight		= Device.GetNamedSize(NamedSize.Small,  typeof(Editor));
				intNavWidth				= 38;
			}

			btnNavStart.FontSize = dblNavHeight;
			btnNav1.FontSize				= dblNavHeight;
			btnNav2.FontSize				= dblNavHeight;
			btnNav3.FontSize				= dblNavHeight;
			btnNav4.FontSize				= dblNavHeight;
			btnNav5.FontSize				= dblNavHeight;
			btnNav6.FontSize				= dblNavHeight;
			btnNav7.FontSize				= dblNavHeight;
			btnNavEnd.FontSize				= dblNavHeight;

			btnSave.FontSize				= dblNavHeight;
			btnEmail.FontSize				= dblNavHeight;

			lblStatus.FontSize				= dblLabelHeight;

			lblHeaderStart.FontSize			= dblHeaderHeight;
			lblHeader1.FontSize				= dblHeaderHeight;
			lblHeader2.FontSize				= dblHeaderHeight;
			lblHeader3.FontSize				= dblHeaderHeight;
			lblHeader4.FontSize				= dblHeaderHeight;
			lblHeader5.FontSize				= dblHeaderHeight;
			lblHeader6.FontSize				= dblHeaderHeight;
			lblHeader7.FontSize				= dblHeaderHeight;

			lblHeaderEnd.FontSize			= dblHeaderHeight;
			
			// The kitchen headers are created only by a kitchen pass, so they are sized only when
			// a kitchen is required.
			if (objData.KitchenRequired)
			{
				lblHeader4b.FontSize = dblHeaderHeight;
				lblHeader5b.FontSize = dblHeaderHeight;
				lblHeader6b.FontSize = dblHeaderHeight;
			}

			lblSurveyorName.FontSize		= dblLabelHeight;
            lblOrganisationName.FontSize	= dblLabelHeight;
			lblTenantName.FontSize			= dblLabelHeight;
			lblTenantTelephone.FontSize		= dblLabelHeight;
			lblTenantEmail.FontSize			= dblLabelHeight;
			lblKitchenRequired.FontSize		= dblLabelHeight;

			entSurveyorName.FontSize		= dblEntryHeight;
			entOrganisationName.FontSize	= dblEntryHeight;
			entTenantName.FontSize			= dblEntryHeight;
			entTenantTelephone.FontSize		= dblEntryHeight;
			entTenantEmail.FontSize			= dblEntryHeight;
			
			lblNote.FontSize				= dblLabelHeight;
	
			lblTenantSignature.FontSize		= dblLabelHeight;
			lblTenantSignatureDate.FontSize	= dblLabelHeight;
			dpTenantSignatureDate.FontSize	= (float)dblDatePickerHeight;

			entSurveyorName.HeightRequest	= intNavWidth;
			entOrganisationName.HeightRequest	= intNavWidth;
			entTenantName.HeightRequest		= intNavWidth;
			entTenantTelephone.HeightRequest = intNavWidth;
			entTenantEmail.HeightRequest	= intNavWidth;

			dpTenantSignatureDate.HeightRequest	= intNavWidth;
		}
    }
}
