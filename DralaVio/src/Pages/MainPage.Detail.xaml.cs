/*
 * Builds and drives the detail screen for one address: a row of module buttons, an address and
 * photo filter bar, a horizontal strip of photographs, a status bar of completion flags, and a
 * built-in help viewer that can replace all of these. The constructor lays out the module, address
 * and status grids, builds one module object per area, and reads permission flags to decide which
 * module buttons are enabled. GridPhotos_Refresh and UpdateStatusBar pull attachments and record
 * counts for the selected property and redraw the photo strip and status labels. InitHelp builds
 * the help grids on first appearance, and QuickStart swaps between help and the normal layout
 * according to the shared ShowQuickStart flag. Module pages are pushed from action sheets;
 * EnableControls greys out this page and the master menu around each push.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

using DralaVio.Common;
using DralaVio.Core;
using DralaVio.Core.Modules;
using Modules = DralaVio.Core.Modules;
using DralaVio.ViewModels;
using DralaVio.Access;
using DralaVio.Access.Entities;


namespace DralaVio.Pages
{
	public partial class Main_Detail : ContentPage
	{
		/// <summary>
		/// Passed to every error alert raised here so the alert names this page as the source.
		/// </summary>
		private const string      strClassName               = "MainPageDetail.xaml.cs";
		
		// -----------------------
		// Device Dimensions
		// -----------------------
		private const double      dblWebViewHeightH          = 485; // Desktop
		/// <summary>
		/// The H pair sizes the help web view when the page is wider than tall and the V pair when
		/// it is taller than wide; InitHelp starts with the H pair and ChangeDimensions switches on
		/// each size change.
		/// </summary>
		private const double      dblWebViewWidthH           = 700;
		private const double      dblWebViewHeightV          = 740; // Tablet
		private const double      dblWebViewWidthV           = 775;
		
		// -----------------------
		// Navigational Display
		// -----------------------
		private const string      strZoom100                 = "100%";
		private const string      strZoom150                 = "150%";
		private const string      strZoom200                 = "200%";
		private const string      strZoom250                 = "250%";
		
		// -----------------------
		// Navigational Display
		// -----------------------
		private const int         intPaddingLeft             = 0;
		private const int         intPaddingRight            = 0;
		private const int         intPaddingTop              = 3;
		private const int         intPaddingBottom           = 0;
		
		/// <summary>
		/// Each pair is chosen through Device.OnPlatform, whose arguments run iOS, Android, then
		/// Windows Phone, so the Android value also serves the third platform.
		/// </summary>
		private const int         intColSpacingNavAndroid    = 3;
		private const int         intRowSpacingNavAndroid    = 3;
		private const int         intColSpacingNavIOS        = 2;
		private const int         intRowSpacingNavIOS        = 2;
		
		private const int         intColSpacingAndroid       = 5;
		private const int         intRowSpacingAndroid       = 5;
		private const int         intColSpacingIOS           = 5;
		private const int         intRowSpacingIOS           = 5;
		
		private const int         intColSpacingPhotoAndroid  = 12;
		private const int         intRowSpacingPhotoAndroid  = 5;
		private const int         intColSpacingPhotoIOS      = 12;
		private const int         intRowSpacingPhotoIOS      = 5;
		
		/// <summary>
		/// Each value is used twice, as the grid column width and as the button's WidthRequest, so
		/// a column and its button stay the same width when one is changed.
		/// </summary>
		private const int         intWidthNavButtonResidence = 100;
		private const int         intWidthNavButtonProgramme = 110;
		private const int         intWidthNavButtonSOR       = 95;
		private const int         intWidthNavButtonQuality   = 80;
		private const int         intWidthNavButtonHS        = 90;
		
		/// <summary>
		/// Android and other platforms use these heights; the iOS values below give a shorter
		/// button and header row.
		/// </summary>
		private const int         intHeightNavButton         = 54;
		private const int         intHeightNavGrid           = 60;
		
		/// <summary>
		/// Selected as the first argument of Device.OnPlatform, so they apply on iOS only, except
		/// where GridAddress passes the same value for all three platforms.
		/// </summary>
		private const int         intHeightNavButtonIOS      = 40;
		private const int         intHeightNavGridIOS        = 54;
		
		private const int         intColSeparator            = 0;
		private const int         intFirstCol                = 0;
		private const int         intLastCol                 = 6;
		
		private const int         intWidthSeparator          = 1;
		
		private const int         intButtonBorderRadius      = 8;
		private const int         intButtonBorderWidth       = 2;
		
		// -----------------------
		// Photograph Display
		// -----------------------
		private const double      dblPhotoWidthH             = 480; // Desktop
		private const double      dblPhotoHeightH            = 360;
		private const double      dblPhotoWidthV             = 830; // Tablet
		private const double      dblPhotoHeightV            = 622.5;
		
		// -----------------------
		// Modules
		// -----------------------
		private const string      strModuleNameResidence     = "RESIDENCE";
		/// <summary>
		/// OnActivateModule upper-cases the tapped button's text before comparing it with these
		/// names, so each must stay in upper case to match.
		/// </summary>
		private const string      strModuleNameProgramme     = "PROGRAMME";
		private const string      strModuleNameSOR           = "SCHEDULE OF RATES";
		private const string      strModuleNameQuality       = "QUALITY";
		private const string      strModuleNameHS            = "HEALTH & SAFETY";
		
		/// <summary>
		/// Each string is both the action-sheet entry shown to the user and the value compared with
		/// the returned choice, so editing one constant keeps display and matching in step.
		/// </summary>
		private const string      strResidence_PreEntry            = "(√) Pre-Entry Assessment";
		private const string      strResidence_TenantProfile       = "(√) Tenant's Profile Assessment";
		private const string      strResidence_TenantChoicesKB     = "(√) Tenant's Preferences (Kitchen and Bathroom)";
		private const string      strResidence_TenantChoicesED     = "(X) Tenant's Preferences (External Decorations)";
		private const string      strResidence_WhiteGoods          = "(√) Tenant's White Appliances Assessment";
		private const string      strResidence_DisabledAdaptations = "(√) Disabled Adaptations Referral";
		private const string      strResidence_Contractor          = "(X) Contractor";
		private const string      strResidence_Staff               = "(X) Staff";
		
		private const string      strProgramme_Programme           = "(X) Programme";
		private const string      strProgramme_Monitoring          = "(X) Monitoring";
		private const string      strProgramme_EOT                 = "(X) Extensions of Time";
		
		/// <summary>
		/// Chosen entries are mapped to a ProjectMode value before the shared schedule-of-rates
		/// page is pushed.
		/// </summary>
		private const string      strSOR_PreStart                  = "(√) STAGE 1";
		private const string      strSOR_Survey                    = "(√) STAGE 2";
		private const string      strSOR_Works                     = "(√) STAGE 3";
		private const string      strSOR_Validation                = "(√) STAGE 4";

		private const string      strQuality_Handover              = "(X) Handover Snagging";
		private const string      strQuality_Defects               = "(X) Making Good Defects";
		
		private const string      strHS_Accidents                  = "(X) Accidents";
		private const string      strHS_Audit                      = "(X) Health and Safety Audit";

		// -----------------------
		// Global variables
		// -----------------------
		private Address           objAddress;
		/// <summary>
		/// False while the constructor runs; QuickStart_Clicked toggles ShowQuickStart only when
		/// this is true, so the constructor's own call leaves the flag as it is.
		/// </summary>
		private bool              bInitialized               = false;
		/// <summary>
		/// Set once InitHelp has built the help controls; every method that touches wvHelp or the
		/// help buttons checks it first, because those controls are null until then.
		/// </summary>
		private bool              bHelpInitialized           = false;
		/// <summary>
		/// Each flag is true when the user holds at least one permission in that area; set once in
		/// the constructor and reapplied by EnableControls when the page is unlocked.
		/// </summary>
		private bool              bResidenceEnabled          = false;
		private bool              bProgrammeEnabled          = false;
		private bool              bSOREnabled                = false;
		private bool              bQualityEnabled            = false;
		private bool              bHSEnabled                 = false;

		/// <summary>
		/// Reset and counted in GridPhotos_Refresh, one per attachment listed, whether or not its
		/// file is on the device.
		/// </summary>
		private int               intImageCount              = 0;
		/// <summary>
		/// Selection state for a photo; UnselectPhoto and the photo filter both clear it to zero
		/// and an empty name.
		/// </summary>
		private int               intSelectedAttachmentId    = 0;
		private string            strSelectedFileName        = "";
		
		private int               intCounter                 = 0;

		/// <summary>
		/// Rebuilt on each photo refresh and holds only the frames of attachments whose files
		/// exist, in strip order.
		/// </summary>
		private List<FrameEx>     lstPictureFrame;
		
		// -----------------------
		// Module Entities
		// -----------------------
		private Modules.PreEntry                    objModule_Residence_PreEntry;
		private Modules.TenantProfile               objModule_Residence_TenantProfile;
		private Modules.TenantChoiceKB              objModule_Residence_TenantChoicesKB;
		private Modules.TenantChoiceKB              objModule_Residence_TenantChoicesED;
		private Modules.WhiteGoods                  objModule_Residence_WhiteGoods;
		private Modules.DisabledAdaptations         objModule_Residence_DisabledAdaptations;
		private Modules.WorkIXDAZO                     objModule_Residence_Contractor;
		private Modules.WorkIXDAZO                     objModule_Residence_Staff;
		
		private Modules.WorkIXDAZO                     objModule_Programme_Programme;
		private Modules.WorkIXDAZO                     objModule_Programme_Monitoring;
		private Modules.WorkIXDAZO                     objModule_Programme_EOT;
	
		private Modules.WorkIXDAZO                     objModule_SOR;
		
		private Modules.WorkIXDAZO                     objModule_Quality_Handover;
		private Modules.WorkIXDAZO                     objModule_Quality_Defects;
		
		private Modules.WorkIXDAZO                     objModule_HS_Accidents;
		private Modules.WorkIXDAZO                     objModule_HS_Audit;
		
		// -----------------------
		// Controls
		// -----------------------
		private ButtonEx  btnSOR;
		private ButtonEx  btnResidence;
		private ButtonEx  btnProgramme;
		private ButtonEx  btnQuality;
		private ButtonEx  btnHS;
		
		private Label     lblStatusPreEntry;
		
		private Label     lblStatusTenantProfile;
		
		private Label     lblStatusTenantChoiceKB;
		
		private Label     lblStatusWhiteGoods;
		
		private Label     lblStatusDisabledAdaptations;
		
		private Label     lblStatusSOR;
		
		private Label     lblStatusSOR_PI;
		
		private Label     lblStatusPhoto;
		
		private Label     lblSafeguard;
		
		private Label     lblUPRN;
		private Label     lblAddress;
		
		private ButtonEx  btnAttachmentsFilter;
		
		private Label     lblPhotoDescription;
		private Label     lblPhotoCategory;
		private Label     lblPhotoNotFound;
		
		/// <summary>
		/// Replaced with a new Grid on each refresh rather than cleared, and added as the only
		/// child of StackLayoutPhotos.
		/// </summary>
		private Grid      GridPhotos;
		
		/// <summary>
		/// Built once in InitHelp; QuickStart adds it to StackLayoutHelpContent when help is shown
		/// and removes it when help is hidden.
		/// </summary>
		private Grid      GridHelpContent;
		private ButtonEx  btnHelpContents;
		private ButtonEx  btnHelpSpeek;
		private ButtonEx  btnHelpSpeekFinish;
		private ButtonEx  btnHelpHome;
		private ButtonEx  btnHelpPrev;
		private ButtonEx  btnHelpNext;
		private Label     lblHelpTitle;
		private WebViewEx wvHelp;
		private LabelEx   lblStatusWeb;
		
		// -----------------------
		// User Interface Styles
		// -----------------------
		private Color  objColorSeparator                     = Color.FromHex("#9c27b0");  // Purple
		private Color  objColorSeparatorAlt                  = Color.FromHex("#837E7C");  // Dark Grey
		private Color  objColorBgHeader                      = Color.FromHex("#E5E4E2");  // Lighter Grey for Header
		private Color  objColorBgRowAlt                      = Color.FromHex("#F9F8F6");  // White Smoke

		private Color  objColorLabelEnabled                  = Color.FromHex("#6D6363");
		
		private Color  objColorButtonBorder                  = Color.FromHex("#9c27b0");
		private Color  objColorButtonText                    = Color.FromHex("#6D6363");
		private Color  objColorButtonBackground              = Color.FromHex("#FFFFFF");
		
		private Color  objColorUPRN                          = Color.FromHex("#E41B17");
		private Color  objColorPass                          = Color.FromHex("#008000");
		private Color  objColorFail                          = Color.FromHex("#E41B17");
		
		/// <summary>
		/// Shared by every navigation button made by CreateButtonNav.
		/// </summary>
		private Font   objFontMedium                         = Font.SystemFontOfSize(NamedSize.Medium);
		
		protected void InitHelp()
		{
			// InitHelp runs from every OnAppearing, so this guard makes the help grids and their
			// event handlers build only on the first appearance.
			if (bHelpInitialized == false)
			{
				int         intRow                       = 0;
				int         intCol                       = 0;
				
				// Set before building so that handlers and QuickStart, which check it, treat help
				// as ready from here on.
				bHelpInitialized = true;
				
				// --------------------------------------------------------
				// Initialise GridHelpTitle
				// --------------------------------------------------------
				GridHelpTitle.ColumnDefinitions.Clear();
				// Clearing definitions first makes sure only the rows and columns added below
				// exist.
				GridHelpTitle.RowDefinitions.Clear();
				
				// Six fixed 90-unit columns hold the six help buttons and the seventh star column
				// takes the remaining width; the separator and title below span all seven.
				GridHelpTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
				
				GridHelpTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
				GridHelpTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
				GridHelpTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
				GridHelpTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
				GridHelpTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });
				GridHelpTitle.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				
				// Row heights follow iOS, Android, Windows Phone order: the button row is 54 on
				// iOS and 60 elsewhere, then a 1-unit separator row, then the title row at 40 on
				// iOS and 54 elsewhere.
				GridHelpTitle.RowDefinitions.Add(new RowDefinition { Height = Device.OnPlatform<int>(intHeightNavButton,intHeightNavGrid,intHeightNavGrid) });
				
				GridHelpTitle.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
				GridHelpTitle.RowDefinitions.Add(new RowDefinition { Height = Device.OnPlatform<int>(intHeightNavButtonIOS,intHeightNavButton,intHeightNavButton) });
				
				GridHelpTitle.BackgroundColor = UserInterface.objColorBgHeader;
				GridHelpTitle.RowSpacing      = 0;
				GridHelpTitle.ColumnSpacing   = Device.OnPlatform<int>(intColSpacingNavIOS,intColSpacingNavAndroid,intColSpacingNavAndroid );
				GridHelpTitle.Padding         = new Thickness(0, 0, 0, 0);
						
				// Row 1 ------------------------------
				intRow = 0;
				intCol = 0;
				
				// Uses the shared UserInterface button factory, not this page's CreateButtonNav,
				// so the help buttons take its styling.
				btnHelpContents = UserInterface.CreateButtonNav("Chapter",true,90);
				btnHelpContents.Clicked += this.btnHelpContents_OnButtonClicked;
				GridHelpTitle.Children.Add(btnHelpContents, intCol, intRow);
				intCol += 1;
				
				btnHelpSpeek  = UserInterface.CreateButtonNav("Speech",false,90);
				// Speech starts enabled; SpeekFinish later sets it from the EnableSpeech setting.
				btnHelpSpeek.BackgroundColor = UserInterface.objColorBgStatus;
				btnHelpSpeek.Clicked+= this.btnHelpSpeek_OnButtonClicked;
				GridHelpTitle.Children.Add(btnHelpSpeek, intCol, intRow);
				intCol += 1;
				
				btnHelpSpeekFinish  = UserInterface.CreateButtonNav("Stop",false,90);
				btnHelpSpeekFinish.BackgroundColor = UserInterface.objColorBgStatus;
				// Stop stays disabled until btnHelpSpeek_OnButtonClicked starts speech, and
				// SpeekFinish disables it again.
				btnHelpSpeekFinish.IsEnabled  = false;
				btnHelpSpeekFinish.Clicked+= this.btnHelpSpeekFinish_OnButtonClicked;
				GridHelpTitle.Children.Add(btnHelpSpeekFinish, intCol, intRow);
				intCol += 1;
				
				btnHelpHome = UserInterface.CreateButtonNav("Home",false,90);
				btnHelpHome.IsEnabled = true;
				btnHelpHome.Clicked += this.btnHelpHome_OnButtonClicked;
				GridHelpTitle.Children.Add(btnHelpHome, intCol, intRow);
				intCol += 1;
				
				btnHelpPrev = UserInterface.CreateButtonNav("< Prev",false,90);
				// Prev and Next start disabled because the help view has no history yet;
				// wvHelp_Navigated and the Prev/Next handlers change them.
				btnHelpPrev.IsEnabled = false;
				btnHelpPrev.Clicked += this.btnHelpPrev_OnButtonClicked;
				GridHelpTitle.Children.Add(btnHelpPrev,intCol, intRow);
				intCol += 1;
				
				btnHelpNext = UserInterface.CreateButtonNav("Next >",false,90);
				btnHelpNext.IsEnabled = false;
				btnHelpNext.Clicked += this.btnHelpNext_OnButtonClicked;
				GridHelpTitle.Children.Add(btnHelpNext,intCol, intRow);
				
				// Row 2 ------------------------------
				intRow +=1;
				intCol = 0;
				
				BoxView  shadeLineToSearch = UserInterface.CreateSeparatorHorizontalNavigationButtons();
				// Spans columns 0 through 6, the full width of the title grid.
				GridHelpTitle.Children.Add(shadeLineToSearch,intCol, intCol + 7, intRow, intRow + 1);
				
				// Row 3 ------------------------------
				intRow +=1;
				intCol = 0;
				// Shows the starting heading; nothing in this page changes the title text later.
				lblHelpTitle = UserInterface.CreateLabelHeader(" Getting Started",true);
				lblHelpTitle.TextColor = UserInterface.objColorFgHeader;
				GridHelpTitle.Children.Add(lblHelpTitle,intCol, intCol +7, intRow,intRow + 1);
				
				// --------------------------------------------------------
				// Initialise GridHelpContent
				// --------------------------------------------------------
				GridHelpContent = new Grid
				{
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions   = LayoutOptions.Start
				};
								
				// A single auto column with an auto row for the web view and a star row below it.
				GridHelpContent.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
				
				GridHelpContent.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
				GridHelpContent.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

				GridHelpContent.BackgroundColor         = UserInterface.objColorBgGeneral;
				StackLayoutHelpContent.BackgroundColor  = UserInterface.objColorBgGeneral;
				GridHelpContent.Padding                 = new Thickness(0,0,0,0);
				
				// Row 1 ------------------------------
				intRow = 0;
				intCol = 0;
				
				// The help page is loaded from an HTML string; the handlers below catch PDF links
				// and track history for Prev and Next.
				wvHelp = UserInterface.CreateWebViewFromString(UserInterface.ReadGettingStarted_HTML());
				wvHelp.HeightRequest              = dblWebViewHeightH;
				wvHelp.WidthRequest               = dblWebViewWidthH;
				wvHelp.Navigating+= this.wvHelp_Navigating;
				wvHelp.Navigated += this.wvHelp_Navigated;
				
				GridHelpContent.Children.Add(wvHelp, intCol, intRow);
				
				// --------------------------------------------------------
				// Initialise GridHelpStatus
				// --------------------------------------------------------
				GridHelpStatus.RowDefinitions.Clear();
				GridHelpStatus.ColumnDefinitions.Clear();
				
				// A 1-unit separator row above a 44-unit row for the navigation status label.
				GridHelpStatus.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
				GridHelpStatus.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
				
				GridHelpStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				
				GridHelpStatus.BackgroundColor = UserInterface.objColorBgRowAlt;
				GridHelpStatus.RowSpacing      = 0;
				GridHelpStatus.ColumnSpacing   = Device.OnPlatform<int>(intColSpacingAndroid,intColSpacingIOS,intColSpacingIOS );
				GridHelpStatus.Padding         = new Thickness(0, 0, 0, 0);
					
				intRow = 0;
				intCol = 0;

				BoxView  objSeparatorHorizontal = CreateSeparatorHorizontalNavigationButtons();
				GridHelpStatus.Children.Add(objSeparatorHorizontal, intCol, intCol + 1, intRow, intRow + 1);
				
				intRow +=1;
				// Hidden until a navigation starts; wvHelp_Navigating fills it with the target
				// URL.
				lblStatusWeb = UserInterface.CreateLabelEx("Local HTML Content",true);
				lblStatusWeb.TextColor = UserInterface.objColorFail;
				lblStatusWeb.FontAttributes = FontAttributes.Bold;
				lblStatusWeb.IsVisible = false;
				GridHelpStatus.Children.Add(lblStatusWeb, intCol, intRow);
				
				// Shows or hides help according to ShowQuickStart, now that the help controls
				// exist.
				QuickStart(); // Display the 'Getting Staryted' content
			}
		}
		
		public void UnselectPhoto()
		{
			// Clears the photo selection in the same way the photo filter does when it is changed.
			intSelectedAttachmentId = 0;
			strSelectedFileName     = "";
		}
		
		public void OnAppearing_Execute()
		{
			// Runs only the base page's appearing logic and skips this page's override, so no
			// photo refresh or help setup happens through this call.
			base.OnAppearing();
		}
		
		protected override void OnAppearing()
		{
			// Order matters: the page registers itself as the current detail page first, then
			// refreshes photos, which only does work when PhotoListRefresh is set, then builds
			// help on first appearance.
			base.OnAppearing();
			
			UserInterface.DetailPage = this;
			// Clearing ModulePage marks that no module page is on top while this page is shown.
			UserInterface.ModulePage = null;
			
			GridPhotos_Refresh();
			
			InitHelp();
		}
		
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Clears the module page reference as this page leaves the screen, then forces a
			// garbage collection.
			UserInterface.ModulePage = null;
			
			System.GC.Collect();
		}
		
		// -----------------------------------------------------------------------------
		// EVENT: Screen Orientation Changed
		// -----------------------------------------------------------------------------
		private void Page_SizeChanged(object sender, EventArgs e)
		{
		    // Fires on every size change, including rotation, and resizes the help view to match.
		    ChangeDimensions();
		}
	
		private void ChangeDimensions()
		{
			// wvHelp exists only after InitHelp, so no resizing happens before help is built.
			// Example: a 1024 by 768 page is wider than tall and gets the 700 by 485 view; at 768
			// by 1024 it gets 775 by 740.
			if (bHelpInitialized)
			{
				// Desktop or Corporate version
				if (Width > Height)
				{
					// Help and Getting Started
					wvHelp.HeightRequest              = dblWebViewHeightH;
					wvHelp.WidthRequest               = dblWebViewWidthH;
				}
				else
				{
					// Help and Getting Started
					wvHelp.HeightRequest              = dblWebViewHeightV;
					wvHelp.WidthRequest               = dblWebViewWidthV;
				}
			}
		}
		// -----------------------------------------------------------------------------
		// EVENT: Screen Orientation Changed
		// -----------------------------------------------------------------------------
	
		public Main_Detail ()
		{
			// Builds only the XAML layout; the module grids, modules and status bar are set up by
			// the address constructor.
			InitializeComponent();
		}

		public Main_Detail(Address address)
		{
			// Main setup path: binds the address summary, builds the modules, lays out the
			// navigation, address and status grids, fills the status bar and photo strip, and
			// hooks size changes.
			int                  intRow               = 0;
			int						intCol					= 0;
			
			InitializeComponent();

			// Held busy for the whole setup and cleared at the end.
			IsBusy = true;
			Padding = new Thickness(0,0,0,0);
			
			BoxView      shadeLine;
			BoxView      shadeLine2;
			
			// The view model built from the address is the page's binding context for any bindings
			// in the XAML layout.
			AddressSummaryViewModel viewModel = new AddressSummaryViewModel(address);
			this.BindingContext = viewModel;

			UserInterface.DetailPage = this;
			UserInterface.ModulePage = null;
			
			// Stored so that each module object below is built for the same address.
			objAddress = address;
			
			// Set User Permissions
			User.LoggedInUser.SetPermissions();

			 // --------------------------------------------------------
			 // Create Module classes
			 // --------------------------------------------------------
			
			objModule_Residence_PreEntry                  = new Modules.PreEntry(objAddress);
			// Each module object is built once per page and passed to its module page on every
			// push, so the same instance serves repeated visits.
			objModule_Residence_TenantProfile             = new Modules.TenantProfile(objAddress);
			objModule_Residence_TenantChoicesKB           = new Modules.TenantChoiceKB(objAddress);
			objModule_Residence_WhiteGoods                = new Modules.WhiteGoods(objAddress);
			objModule_Residence_DisabledAdaptations       = new Modules.DisabledAdaptations(objAddress);
			objModule_SOR                                 = new Modules.WorkIXDAZO(objAddress);
			 
			 // --------------------------------------------------------
			 // Create Navigation
			 // --------------------------------------------------------
			 GridModules.RowDefinitions.Add(new RowDefinition { Height = Device.OnPlatform<int>(intHeightNavButton,intHeightNavGrid,intHeightNavGrid) });
			 GridModules.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			
			 // Five fixed columns of 100, 110, 95, 80 and 90 units, 475 in total, with a star
			 // column taking any remaining width.
			 GridModules.ColumnDefinitions.Add(new ColumnDefinition { Width = intWidthNavButtonResidence });
			 GridModules.ColumnDefinitions.Add(new ColumnDefinition { Width = intWidthNavButtonProgramme });
			 GridModules.ColumnDefinitions.Add(new ColumnDefinition { Width = intWidthNavButtonSOR });
			 GridModules.ColumnDefinitions.Add(new ColumnDefinition { Width = intWidthNavButtonQuality });
			 GridModules.ColumnDefinitions.Add(new ColumnDefinition { Width = intWidthNavButtonHS });
			 GridModules.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			
			 GridModules.BackgroundColor = objColorBgHeader;
			 GridModules.RowSpacing      = 0;
			 GridModules.ColumnSpacing   = Device.OnPlatform<int>(intColSpacingNavIOS,intColSpacingNavAndroid,intColSpacingNavAndroid );
			 GridModules.Padding         = new Thickness(0, 0, 3, 0);
			
			 // These flags are read after SetPermissions has run on the logged-in user. An area's
			 // button is enabled when any one of its sub-permissions is granted; for example,
			 // holding only the white goods permission enables RESIDENCE.
			 bResidenceEnabled = (Modules.General.Permission_Residence_PreEntry            ||
			                      Modules.General.Permission_Residence_TenantProfile       ||
			                      Modules.General.Permission_Residence_TenantChoicesKB     ||
			                      Modules.General.Permission_Residence_TenantChoicesED     ||
			                      Modules.General.Permission_Residence_WhiteGoods          ||
			                      Modules.General.Permission_Residence_DisabledAdaptations ||
			                      Modules.General.Permission_Residence_Contractor          ||
			                      Modules.General.Permission_Residence_Staff);
			 
			 bProgrammeEnabled = (Modules.General.Permission_Programme_Programme           ||
			                      Modules.General.Permission_Programme_Monitoring          ||
			                      Modules.General.Permission_Programme_EOT);

			 bSOREnabled       =  (Modules.General.Permission_SOR_PreStart                 ||
			                      Modules.General.Permission_SOR_Survey                    ||
			                      Modules.General.Permission_SOR_Works                     ||
			                      Modules.General.Permission_SOR_Validation);
			
			 bQualityEnabled   = (Modules.General.Permission_Quality_Handover              ||
			                      Modules.General.Permission_Quality_Defects);
			
			 bHSEnabled        = (Modules.General.Permission_HS_Accidents                  ||
			                      Modules.General.Permission_HS_Audit);

			 // Row 1
			 intRow      = 0;
			 intCol      = 0;

			 // Each button is created in its selected colours, gets its area's enabled flag, and
			 // shares OnActivateModule, which tells the buttons apart by their text.
			 btnResidence = CreateButtonNav(strModuleNameResidence,true,intWidthNavButtonResidence);
			 btnResidence.IsEnabled     = bResidenceEnabled;
			 btnResidence.Clicked      += this.OnActivateModule;
			 GridModules.Children.Add(btnResidence, 0, intRow);

			 btnProgramme = CreateButtonNav(strModuleNameProgramme,true,intWidthNavButtonProgramme);
			 btnProgramme.IsEnabled     = bProgrammeEnabled;
			 btnProgramme.Clicked      += this.OnActivateModule;
			 GridModules.Children.Add(btnProgramme, 1, intRow);
			
			 btnSOR = CreateButtonNav(strModuleNameSOR,true,intWidthNavButtonSOR);
			 btnSOR.IsEnabled           = bSOREnabled;
			 btnSOR.Clicked            += this.OnActivateModule;
			 GridModules.Children.Add(btnSOR, 2, intRow);
				
			 btnQuality  = CreateButtonNav(strModuleNameQuality,true,intWidthNavButtonQuality);
			 btnQuality.IsEnabled       = bQualityEnabled;
			 btnQuality.Clicked        += this.OnActivateModule;
			 GridModules.Children.Add(btnQuality, 3, intRow);
				
			 btnHS = CreateButtonNav(strModuleNameHS,true,intWidthNavButtonHS);
			 btnHS.IsEnabled            = bHSEnabled;
			 btnHS.Clicked             += this.OnActivateModule;
			 GridModules.Children.Add(btnHS, 4, intRow);

			 // Separator
			 intCol      = 0;
			 intRow      +=1;
			 shadeLine = CreateSeparatorHorizontalNavigationButtons();
			 // The separator is placed from column 0 in row 1 and spans seven columns, running
			 // under the whole button row.
			 GridModules.Children.Add(shadeLine, intCol, intCol  +7, intRow, intRow + 1 );
			
			// --------------------------------------------------------
			// Create a Grid to contain GridPropertyInfo
			// --------------------------------------------------------
			GridAddress.RowDefinitions.Add(new RowDefinition { Height = Device.OnPlatform<int>(intHeightNavButtonIOS,intHeightNavButtonIOS,intHeightNavButtonIOS) });
			GridAddress.RowDefinitions.Add(new RowDefinition { Height = new GridLength(46) });
			
			// Star column for the address, a 1-unit column for the vertical divider, and an auto
			// column sized to the UPRN.
			GridAddress.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			GridAddress.ColumnDefinitions.Add(new ColumnDefinition { Width = 1 });
			GridAddress.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			
			GridAddress.RowSpacing      = Device.OnPlatform<int>(intRowSpacingIOS,intRowSpacingAndroid,intRowSpacingAndroid      );
			GridAddress.ColumnSpacing   = Device.OnPlatform<int>(intColSpacingIOS,intColSpacingAndroid,intColSpacingAndroid );
			GridAddress.Padding         = new Thickness(0, 0, 3, 0);
			
			// Display Address
			intRow             = 0;
			intCol             = 0;
			
			// Shows the address as given; UpdateStatusBar later overwrites this text from the
			// property record when one is found.
			lblAddress = CreateLabelTitle(address.FormattedAddress);
			GridAddress.Children.Add(lblAddress, intCol, intRow);
			intCol += 1;
			
			BoxView  shadeLine4 = CreateSeparatorVerticalNavigationButtons();
			GridAddress.Children.Add(shadeLine4, intCol, intCol + 1, intRow, intRow + 1);
			intCol += 1;
			
			lblUPRN = CreateLabelTitle(address.UPRN);
			// The UPRN is drawn in this page's UPRN colour to set it apart from the address.
			lblUPRN.TextColor = objColorUPRN;
			GridAddress.Children.Add(lblUPRN, intCol, intRow);
			intRow += 1;
			
			// Row 2
			intCol = 0;
			
			// Shading behind the second row spans all three columns so the filter button sits on a
			// full-width band.
			BoxView  shadeLine2z = CreateShading(UserInterface.objColorBgRowAltListView);
			GridAddress.Children.Add(shadeLine2z, intCol, intCol + 3, intRow, intRow + 1);
			
			// Row 2
			intCol = 0;
			
				// Update & Sync Buttons
				 btnAttachmentsFilter   = UserInterface.CreateButtonActionList(Modules.General.AttachmentType,true,0);
				 btnAttachmentsFilter.FontAttributes   = FontAttributes.Bold;
				 btnAttachmentsFilter.HorizontalOptions = LayoutOptions.FillAndExpand;
				 btnAttachmentsFilter.Clicked += this.btnAttachmentsFilter_Clicked;
				 GridAddress.Children.Add(btnAttachmentsFilter, intCol, intCol + 3, intRow, intRow + 1);
			
			// --------------------------------------------------------
			// Create a Grid to contain GridStatus
			// --------------------------------------------------------
			GridStatus.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
			GridStatus.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
			
			// Seventeen columns in total: status labels in auto columns 0, 2, 4 up to 14, 1-unit
			// dividers in the odd columns 1 to 15, and a star column 16 that holds the safeguard
			// warning.
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 0
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 2
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 4
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 6
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 8
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 10
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 12
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); // 14
			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });

			GridStatus.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }); // 16

			GridStatus.BackgroundColor = objColorBgHeader;
			GridStatus.RowSpacing      = 0;
			GridStatus.ColumnSpacing   = Device.OnPlatform<int>(intColSpacingIOS,intColSpacingAndroid,intColSpacingAndroid );
			GridStatus.Padding         = new Thickness(0, 0, 3, 0);

			intRow = 0;
			intCol = 0;
			
			// Separator
			shadeLine = CreateSeparatorHorizontalNavigationButtons();
			// The top separator spans all 17 columns while the white shading below spans columns 0
			// to 15 only.
			GridStatus.Children.Add(shadeLine, intCol, intCol + 17, intRow, intRow + 1);
			intRow +=1;
				
			shadeLine2 = CreateShading(Color.White);
			GridStatus.Children.Add(shadeLine2, intCol, intCol + 16, intRow, intRow + 1);

			
			
					// Every status label starts in the fail colour; UpdateStatusBar recolours each
					// one to pass when matching records exist.
					lblStatusPreEntry   = CreateLabel("PE");
					lblStatusPreEntry.FontAttributes  = FontAttributes.Bold;
					lblStatusPreEntry.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusPreEntry, intCol, intRow);
					intCol +=1;
					
					BoxView  shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					lblStatusTenantProfile   = CreateLabel("TP");
					lblStatusTenantProfile.FontAttributes  = FontAttributes.Bold;
					lblStatusTenantProfile.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusTenantProfile, intCol, intRow);
					intCol +=1;
					
					shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					lblStatusTenantChoiceKB   = CreateLabel("KB");
					lblStatusTenantChoiceKB.FontAttributes  = FontAttributes.Bold;
					lblStatusTenantChoiceKB.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusTenantChoiceKB, intCol, intRow);
					intCol +=1;
					
					shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					lblStatusWhiteGoods   = CreateLabel("WA");
					lblStatusWhiteGoods.FontAttributes  = FontAttributes.Bold;
					lblStatusWhiteGoods.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusWhiteGoods, intCol, intRow);
					intCol +=1;
					
					shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					lblStatusDisabledAdaptations   = CreateLabel("DA");
					lblStatusDisabledAdaptations.FontAttributes  = FontAttributes.Bold;
					lblStatusDisabledAdaptations.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusDisabledAdaptations, intCol, intRow);
					intCol +=1;
					
					shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					lblStatusSOR   = CreateLabel("BC");
					lblStatusSOR.FontAttributes  = FontAttributes.Bold;
					lblStatusSOR.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusSOR, intCol, intRow);
					intCol +=1;
					
					shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					lblStatusSOR_PI   = CreateLabel("PI");
					lblStatusSOR_PI.FontAttributes  = FontAttributes.Bold;
					lblStatusSOR_PI.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusSOR_PI, intCol, intRow);
					intCol +=1;
					
					shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					lblStatusPhoto   = CreateLabel("Photos");
					lblStatusPhoto.FontAttributes  = FontAttributes.Bold;
					lblStatusPhoto.TextColor = UserInterface.objColorFail;
					GridStatus.Children.Add(lblStatusPhoto, intCol, intRow);
					intCol +=1;
					
					shadeLine3 = CreateSeparatorVerticalNavigationButtons();
					GridStatus.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);
					intCol +=1;
					
					// Hidden until UpdateStatusBar finds the property flagged for safeguarding; it
					// pushes itself to the right end of the last column.
					lblSafeguard   = CreateLabel("  Do Not Visit Alone  ");
					lblSafeguard.FontAttributes  = FontAttributes.Bold;
					lblSafeguard.TextColor = UserInterface.objColorBgGeneral;
					lblSafeguard.BackgroundColor = UserInterface.objColorFail;
					lblSafeguard.HorizontalOptions = LayoutOptions.EndAndExpand;
					lblSafeguard.IsVisible = false;
					GridStatus.Children.Add(lblSafeguard, intCol, intRow);
					
			// Fills the status labels now that all of them exist.
			UpdateStatusBar();

			// Forcing the refresh flag makes the first GridPhotos_Refresh build the strip whatever
			// the flag was before.
			Modules.General.PhotoListRefresh   = true;
			GridPhotos_Refresh();
				
			// Finally Set variable to true to indicate FORM is fully loaded
			bInitialized = false;
			// bInitialized is false for this call, so ShowQuickStart is not toggled, and the call
			// takes effect only once help has been built.
			QuickStart_Clicked();
			// From here on, QuickStart_Clicked flips ShowQuickStart each time it is called.
			bInitialized = true;

			// ---------------------------------
			// Initialise EVENT ChangeDimensions
			// ---------------------------------
			this.SizeChanged += Page_SizeChanged;
			
			// Setup is complete, so the busy indicator is cleared.
			IsBusy = false;
		}
		
		// -----------------------------
		// MODULE: Refresh Photos
		// -----------------------------
		protected void GridPhotos_Refresh()
		{
			try
			{
				// Work is skipped unless the shared PhotoListRefresh flag is set; the constructor
				// and the filter set it, and it is cleared at the end of a successful rebuild.
				if (Modules.General.PhotoListRefresh)
				{
					// Each photo column is 400 units wide; the 50 is passed to ResizeImageSource
					// together with the width.
					int    intPhotoWidth  = 400;
					int    intPhotoHeight = 50;
					
					IsBusy = true;
	
					intImageCount = 0;
					// Removes the previous grid before a new one is built, so repeated refreshes
					// never stack strips.
					StackLayoutPhotos.Children.Clear();
					
					GridPhotos = new Grid
					{
						HorizontalOptions = LayoutOptions.Start,
						VerticalOptions   = LayoutOptions.FillAndExpand
					};
					
					// Photo grids use 12 units between columns and 5 between rows on both
					// platforms.
					GridPhotos.RowSpacing      = Device.OnPlatform<int>(intRowSpacingPhotoIOS,intRowSpacingPhotoAndroid,intRowSpacingPhotoAndroid );
					GridPhotos.ColumnSpacing   = Device.OnPlatform<int>(intColSpacingPhotoIOS,intColSpacingPhotoAndroid,intColSpacingPhotoAndroid );
					GridPhotos.Padding         = new Thickness(10, 0, 5, 5);
					
					// The attachments come from the schedule-of-rates module object built for this
					// address.
					IList<EntityAttachment> lstAttachments = objModule_SOR.FindAttachments();
					
					// With no attachments the grid becomes one star cell stretched across the
					// scroll view on the image background colour, and the frame list is left
					// empty.
					if (lstAttachments.Count == 0)
					{
						ScrollViewPhotos.HorizontalOptions       = LayoutOptions.FillAndExpand;
						GridPhotos.HorizontalOptions             = LayoutOptions.FillAndExpand;
						
						GridPhotos.BackgroundColor               = UserInterface.objColorImageBackground;
						
						GridPhotos.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
						GridPhotos.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
						
						lstPictureFrame = new List<FrameEx>();
					}
					else
					{
						// With attachments, the strip hugs its content from the start edge on a
						// transparent background so it can scroll sideways.
						intCounter    = 0;
						
						ScrollViewPhotos.HorizontalOptions       = LayoutOptions.Start;
						GridPhotos.HorizontalOptions             = LayoutOptions.Start;
						
						GridPhotos.BackgroundColor               = Color.Transparent;
						
						// Three rows per column: 18 units for the category, 90 for the
						// description, and the rest for the picture.
						GridPhotos.RowDefinitions.Add(new RowDefinition { Height = new GridLength((double)18) });
						GridPhotos.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90) });
						GridPhotos.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
						
						lstPictureFrame = new List<FrameEx>();
						
						int intRow    = 0;
						int intCol    = 0;
						// Forces a collection before loading the images.
						System.GC.Collect();
						foreach (EntityAttachment objAttachment in lstAttachments)
						{
						    // One auto column is added per attachment, so the strip grows one
						    // column at a time from left to right.
						    GridPhotos.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
						    
						    intRow = 0;
							BoxView  shadeLine2 = UserInterface.CreateShading(UserInterface.objColorBgRowAltListView);
							// Shading covers rows 0 and 1, behind the category and description but
							// not the picture.
							GridPhotos.Children.Add(shadeLine2, intCol, intCol + 1, intRow, intRow + 2);
							
							intRow = 0;
							// Known attachment types map to readable category names; any other
							// type, including a null one, is shown as UNKNOWN.
							if (objAttachment.AttachmentType == "Project - Building Components")
							{
								lblPhotoCategory          = CreateLabel("Schedule of Rates (Building Component)");
							}
							else if (objAttachment.AttachmentType == "Project - Property Information")
							{
								lblPhotoCategory          = CreateLabel("Schedule of Rates (Property Information)");
							}
							else if (objAttachment.AttachmentType == "Project - White Goods")
							{
								lblPhotoCategory          = CreateLabel("White Goods");
							}
							else if (objAttachment.AttachmentType == "Project - General Information")
							{
								lblPhotoCategory          = CreateLabel("General Information");
							}
							else
							{
								lblPhotoCategory          = CreateLabel("UNKNOWN");
							}
							lblPhotoCategory.FontAttributes  = FontAttributes.Bold;
							lblPhotoCategory.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
							// Category, description and picture are all 400 units wide, so each
							// column lines up.
							lblPhotoCategory.WidthRequest = intPhotoWidth;
							GridPhotos.Children.Add(lblPhotoCategory, intCol, intRow);
							intRow +=1;
							
							lblPhotoDescription          = CreateLabel(objAttachment.Description);
							lblPhotoDescription.WidthRequest = intPhotoWidth;
							lblPhotoDescription.VerticalOptions           = LayoutOptions.StartAndExpand;
							lblPhotoDescription.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
							GridPhotos.Children.Add(lblPhotoDescription, intCol, intRow);
							intRow +=1;
							
							// Only files present on the device get an image and a frame; a missing
							// file gets a placeholder instead.
							if (UserInterface.FileExists(objAttachment.FileName))
							{
				    			// Display ImageEx
				    			ImageEx imgPhotos = new ImageEx
				    			{
				    				HorizontalOptions = LayoutOptions.Start,
				    				VerticalOptions   = LayoutOptions.Start,
				    				Aspect            = Aspect.AspectFit
				    			};
				    			imgPhotos.WidthRequest            = intPhotoWidth;
				    			// The height is three quarters of the width, so a 400-unit photo
				    			// gets 300 units, a 4:3 box.
				    			imgPhotos.HeightRequest           = intPhotoWidth * 0.75;
				    			
				    			// The image carries its attachment id and file name so that a
				    			// handler can tell which attachment a picture shows.
				    			imgPhotos.AttachmentId            = objAttachment.AttachmentId;
				    			imgPhotos.Description             = objAttachment.FileName;
				    			imgPhotos.FileName                = objAttachment.FileName;
				    			imgPhotos.Source                  = UserInterface.ResizeImageSource(objAttachment.FileName,intPhotoHeight,intPhotoWidth,0);
				    			
			    				// The image is passed by reference to the frame factory, and the
			    				// frame is tagged with the same attachment id as its image.
			    				FrameEx pictureFrame = UserInterface.CreatePictureFrame(ref imgPhotos, 0);
				    			pictureFrame.VerticalOptions      = LayoutOptions.Start;
				    			pictureFrame.HorizontalOptions      = LayoutOptions.Start;
			    				pictureFrame.AttachmentId = objAttachment.AttachmentId;
			    				
								GridPhotos.Children.Add(pictureFrame, intCol, intRow);
								lstPictureFrame.Add(pictureFrame);
							}
							else
							{
							    // A frame-coloured block with a centred bold message takes the
							    // picture's place when the file is missing.
							    BoxView  shadeLine3 = UserInterface.CreateShading(UserInterface.objColorFrame);
							    GridPhotos.Children.Add(shadeLine3, intCol, intCol + 1, intRow, intRow + 1);

							    lblPhotoNotFound          = CreateLabel("Photograph NOT Found");
							    lblPhotoNotFound.FontAttributes = FontAttributes.Bold;
							    lblPhotoNotFound.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
							    lblPhotoNotFound.HorizontalTextAlignment = TextAlignment.Center;
							    lblPhotoNotFound.WidthRequest = intPhotoWidth;
							    GridPhotos.Children.Add(lblPhotoNotFound, intCol, intRow);
							}
								
							// Moves to the next column; the image count rises for found and
							// missing files alike.
							intCol += 1;
							intImageCount +=1;
						}
						System.GC.Collect();
					}
					
					// The grid is added back only after it is fully built.
					StackLayoutPhotos.Children.Add(GridPhotos);
					
					// Refreshing the status bar keeps its photo count in step with the strip.
					UpdateStatusBar();
					
					// Cleared only after a full rebuild, so if an exception stops the rebuild the
					// flag stays set and the next refresh tries again.
					Modules.General.PhotoListRefresh   = false;
					IsBusy = false;
				}
			}
			catch (Exception ex)
			{
				// Any failure while building the strip is shown as an error alert naming this
				// method and page.
				UserInterface.Alert_ErrorMessage("GridPhotos_Refresh()",strClassName,ex.Message,ex.StackTrace);
			}
		}
		
		
		// -----------------------------
		// MODULE: Enable Controls
		// -----------------------------
		protected  void EnableControls(bool bEnabled)
		{
			// Locks and Unlocks Menu
			UserInterface.MasterPage.EnableControls(bEnabled);
			
			// The master menu is locked with this page, and the page fades to 60% opacity while
			// locked.
			if (bEnabled)
			{
				Opacity = 1.0;
			}
			else
			{
				Opacity = 0.6;
			}

			// Each button is checked for null because it exists only after the address
			// constructor. Disabling forces every button off; enabling restores each one to its
			// permission flag rather than turning it on, so a button without permission stays
			// disabled.
			if (btnResidence != null)
			{
				if (bEnabled == false)
				{
					btnResidence.IsEnabled = false;
				}
				else
				{
				    btnResidence.IsEnabled     = bResidenceEnabled;
				}
			}
			
			if (btnProgramme != null)
			{
				if (bEnabled == false)
				{
					btnProgramme.IsEnabled = false;
				}
				else
				{
				    btnProgramme.IsEnabled     = bProgrammeEnabled;
				}
			}
			
			if (btnSOR != null)
			{
				if (bEnabled == false)
				{
					btnSOR.IsEnabled = bEnabled;
				}
				else
				{
				    btnSOR.IsEnabled           = bSOREnabled;
				}
			}
			
			
			if (btnQuality != null)
			{
				if (bEnabled == false)
				{
					btnQuality.IsEnabled = bEnabled;
				}
				else
				{
				    btnQuality.IsEnabled       = bQualityEnabled;
				}
			}
			
			if (btnHS != null)
			{
				if (bEnabled == false)
				{
					btnHS.IsEnabled = bEnabled;
				}
				else
				{
				    btnHS.IsEnabled            = bHSEnabled;
				}
			}
			
			// The filter button has no permission flag and simply follows the requested state.
			btnAttachmentsFilter.IsEnabled = bEnabled;
			
		}
		
		// --------------------------------------------
		// EVENT - Activate select module from navbar
		// --------------------------------------------
		protected async void OnActivateModule(object sender, EventArgs e)
		{
			try
			{
				// The tapped button's text is upper-cased before it is compared with the module
				// names. Each branch builds an action sheet listing only the entries the user is
				// permitted, then acts on the returned choice.
				string        strSelection       = ((ButtonEx)sender).Text.ToUpper();
				List<string>  modules            = new List<string>();
				String[]      arr;
				
				string        strAction          = "";

				if (strSelection == strModuleNameResidence)
				{
					if (Modules.General.Permission_Residence_PreEntry)            {modules.Add(strResidence_PreEntry);           }
					if (Modules.General.Permission_Residence_TenantProfile)       {modules.Add(strResidence_TenantProfile);      }
					if (Modules.General.Permission_Residence_TenantChoicesKB)     {modules.Add(strResidence_TenantChoicesKB);    }
					if (Modules.General.Permission_Residence_TenantChoicesED)     {modules.Add(strResidence_TenantChoicesED); }
					if (Modules.General.Permission_Residence_WhiteGoods)          {modules.Add(strResidence_WhiteGoods);         }
					if (Modules.General.Permission_Residence_DisabledAdaptations) {modules.Add(strResidence_DisabledAdaptations);}
					// A divider line is always added between the assessment entries and the
					// contractor and staff entries; picking it matches no branch and does nothing.
					modules.Add("────────────────────────────");
					if (Modules.General.Permission_Residence_Contractor)          {modules.Add(strResidence_Contractor);         }
					if (Modules.General.Permission_Residence_Staff)               {modules.Add(strResidence_Staff);              }
				
					arr = modules.ToArray();
					// A cancelled sheet or the divider returns a value that matches no constant,
					// so nothing happens.
					strAction = await UserInterface.ActionSheet_Select(strSelection, arr);
					
					if (strAction == strResidence_PreEntry)
					{
						// Controls are locked while the module page is pushed and unlocked once
						// PushAsync completes; each page is given this page's module object for
						// the address.
						EnableControls(false);
						//Pushing Module Classs as parameter to the given form.
						await Navigation.PushAsync(new Pages.ModulePreEntry(objModule_Residence_PreEntry));
						EnableControls(true);
					}
					else if (strAction == strResidence_TenantProfile)
					{
						EnableControls(false);
						//Pushing Module Classs as parameter to the given form.
						await Navigation.PushAsync(new Pages.ModuleTenantProfile(objModule_Residence_TenantProfile));
						EnableControls(true);
					}
					else if (strAction == strResidence_TenantChoicesKB)
					{
						EnableControls(false);
						//Pushing Module Classs as parameter to the given form.
						await Navigation.PushAsync(new Pages.ModuleTenantChoiceKB(objModule_Residence_TenantChoicesKB));
						EnableControls(true);
					}
					else if (strAction == strResidence_TenantChoicesED)
					{
						// Entries marked with an X show a work-in-progress alert instead of
						// opening a page.
						UserInterface.Alert_WorkInProgress();
					}
					else if (strAction == strResidence_WhiteGoods)
					{
						EnableControls(false);
						//Pushing Module Classs as parameter to the given form.
						await Navigation.PushAsync(new Pages.ModuleWhiteGoods(objModule_Residence_WhiteGoods));
						EnableControls(true);
					}
					else if (strAction == strResidence_DisabledAdaptations)
					{
						EnableControls(false);
						//Pushing Module Classs as parameter to the given form.
						await Navigation.PushAsync(new Pages.ModuleDisabledAdaptations(objModule_Residence_DisabledAdaptations));
						EnableControls(true);
					}
					else if (strAction == strResidence_Contractor)
					{
						UserInterface.Alert_WorkInProgress();
					}
					else if (strAction == strResidence_Staff)
					{
						UserInterface.Alert_WorkInProgress();
					}
				}
				else if (strSelection == strModuleNameProgramme)
				{
					// Every Programme entry ends in a work-in-progress alert.
					if (Modules.General.Permission_Programme_Programme)  {modules.Add(strProgramme_Programme);   }
					if (Modules.General.Permission_Programme_Monitoring) {modules.Add(strProgramme_Monitoring);  }
					if (Modules.General.Permission_Programme_EOT)        {modules.Add(strProgramme_EOT);         }

					arr = modules.ToArray();
					strAction = await UserInterface.ActionSheet_Select(strSelection, arr);
					
					if (strAction == strProgramme_Programme)
					{
						UserInterface.Alert_WorkInProgress();
					}
					else if (strAction == strProgramme_Monitoring)
					{
						UserInterface.Alert_WorkInProgress();
					}
					else if (strAction == strProgramme_EOT)
					{
						UserInterface.Alert_WorkInProgress();
					}
				}
				else if (strSelection == strModuleNameSOR)
				{
					if (Modules.General.Permission_SOR_PreStart) {modules.Add(strSOR_PreStart);}
					if (Modules.General.Permission_SOR_Survey)   {modules.Add(strSOR_Survey);}
					if (Modules.General.Permission_SOR_Works)    {modules.Add(strSOR_Works);}
					if (Modules.General.Permission_SOR_Validation) {modules.Add(strSOR_Validation);}

					arr = modules.ToArray();
					strAction = await UserInterface.ActionSheet_Select(strSelection, arr);
					
					// Every stage opens the same schedule-of-rates page; only the shared
					// ProjectMode value set here differs between them.
					if (UserInterface.IsActionValid(strAction))
					{
						if (strAction == strSOR_PreStart)
						{
							// For example, picking the STAGE 1 entry sets ProjectMode to STAGE 1
							// before the page is pushed.
							Modules.General.ProjectMode = "STAGE 1";
						}
						else if (strAction == strSOR_Survey)
						{
							Modules.General.ProjectMode = "STAGE 2";
						}
						else if (strAction == strSOR_Works)
						{
							Modules.General.ProjectMode = "STAGE 3";
						}
						else if (strAction == strSOR_Validation)
						{
							Modules.General.ProjectMode = "STAGE 4";
						}

						// The same module object is passed for every stage, so the pushed page
						// reads the stage from ProjectMode.
						EnableControls(false);
						await Navigation.PushAsync(new Pages.ModuleWorkIXDAZOPage(objModule_SOR));
						EnableControls(true);
					}
				}
				else if (strSelection == strModuleNameQuality)
				{
					if (Modules.General.Permission_Quality_Handover)      {modules.Add(strQuality_Handover); }
					if (Modules.General.Permission_Quality_Defects)       {modules.Add(strQuality_Defects);  }

					arr = modules.ToArray();
					strAction = await UserInterface.ActionSheet_Select(strSelection, arr);
					
					// Quality and Health and Safety entries show a work-in-progress alert.
					if (strAction == strQuality_Handover)
					{
						UserInterface.Alert_WorkInProgress();
					}
					else if (strAction == strQuality_Defects)
					{
						UserInterface.Alert_WorkInProgress();
					}
				}
				else if (strSelection == strModuleNameHS)
				{
					if (Modules.General.Permission_HS_Accidents) {modules.Add(strHS_Accidents); }
					if (Modules.General.Permission_HS_Audit)     {modules.Add(strHS_Audit);     }

					arr = modules.ToArray();
					strAction = await UserInterface.ActionSheet_Select(strSelection, arr);
					
					if (strAction == strHS_Accidents)
					{
						UserInterface.Alert_WorkInProgress();
					}
					else if (strAction == strHS_Audit)
					{
						UserInterface.Alert_WorkInProgress();
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure while showing sheets or pushing pages is shown as an error alert
				// naming this method.
				UserInterface.Alert_ErrorMessage("OnActivateModule()",strClassName,ex.Message,ex.StackTrace);
			}
		}
		
		// --------------------------------------------
		// EVENT - Photo related
		// --------------------------------------------
		protected async void btnAttachmentsFilter_Clicked(object sender, EventArgs e)
		{
			string strAction              = "";
		    // The count is taken before the sheet opens so the first entry can show it; with five
		    // photos it reads Show ALL Photos (5).
		    int    intCount               = objModule_SOR.CountAttachments("Show ALL Photos");
		    string strPhotoFilter_None    = "Hide ALL Photos";
            // The entry text carries the count, so after the choice it has to be mapped back to
            // the plain filter value.
            string strPhotoFilter_All     = "Show ALL Photos (" + intCount + ")";

			strAction = await UserInterface.ActionSheet_Select("PHOTOGRAPHIC RECORDS FILTER", new String[] {strPhotoFilter_All,strPhotoFilter_None});
			
			// A cancelled or otherwise invalid choice leaves the filter, selection and strip
			// untouched.
			if (UserInterface.IsActionValid(strAction))
			{
		        // The counted label maps back to Show ALL Photos so the button text and the shared
		        // filter hold the plain value that CountAttachments is called with.
		        if (strAction == strPhotoFilter_All)
		        {
		            strAction = "Show ALL Photos";
		        }
		        else if (strAction == strPhotoFilter_None)
		        {
		            strAction = "Hide ALL Photos";
		        }

                // Update the Filter value
                btnAttachmentsFilter.Text       = strAction;
                // The shared filter value is stored for the module code that lists attachments.
                Modules.General.AttachmentType  = strAction;

                // Revert back to false so that the frames are no longer highlighted
                intSelectedAttachmentId         = 0;
                // Clears the selected file name together with the attachment id cleared just
                // before it.
                strSelectedFileName             = "";
			    
			    // Setting the flag makes the refresh rebuild the strip under the new filter.
			    Modules.General.PhotoListRefresh   = true;
				GridPhotos_Refresh();
			}
		}
		
		// --------------------------------------------
		// EVENT - Quickstart
		// --------------------------------------------
		protected void QuickStart_Clicked()
		{
		    // Nothing happens until help is built. Once the page has finished loading, each call
		    // flips ShowQuickStart before redrawing; during construction the flag is only applied.
		    if (bHelpInitialized)
			{
    			// if first time visiting the screen, auto-start the Quickstart.
    			if (bInitialized)
    			{
    				Modules.General.ShowQuickStart = !Modules.General.ShowQuickStart;
				}
				
				QuickStart();
			}
		}
	
		public void QuickStart_Clicked_Master()
		{
			// Used when help is opened from outside this page; it resets the help buttons to their
			// idle state, then flips ShowQuickStart and redraws.
			if (bHelpInitialized)
			{
				// Help is called from outside of this page, therefore reset the help buttons
				btnHelpContents.IsEnabled = true;
				btnHelpSpeek.IsEnabled    = Modules.General.EnableSpeech;
				btnHelpSpeekFinish.IsEnabled  = false;
			
				// Clearing the clipboard makes a later Speech press read the getting-started text,
				// because the speech handler reads the clipboard first.
				UserInterface.ClearClipboardText();
				
				Modules.General.ShowQuickStart = !Modules.General.ShowQuickStart;
    			QuickStart();
			}
		}
			
		public void QuickStart_Hide()
		{
			// Acts only when help is built and currently shown, so calling it while help is hidden
			// does nothing.
			if (bHelpInitialized && Modules.General.ShowQuickStart)
			{
				Modules.General.ShowQuickStart = false;
				QuickStart();
			}
		}
		
		protected void QuickStart()
		{
		    // Help and the normal layout are shown as alternatives: one set becomes visible while
		    // the other is hidden.
		    if (Modules.General.ShowQuickStart)
			{
				GridHelpTitle.IsVisible        = true;
				
				// The content grid is added each time help is shown and removed by the Clear below
				// when it is hidden.
				StackLayoutHelpContent.Children.Add(GridHelpContent);
				StackLayoutHelpContent.IsVisible          = true;
				GridHelpStatus.IsVisible      = true;
				
				GridModules.IsVisible              = false;
				GridAddress.IsVisible				= false;
				ScrollViewPhotos.IsVisible				= false;
				StackLayoutPhotos.IsVisible      = false;
				GridStatus.IsVisible                 = false;
			}
			else
			{
				GridHelpTitle.IsVisible        = false;
			
				StackLayoutHelpContent.IsVisible              = false;
				// Clearing the children detaches GridHelpContent so the next show can add it
				// again.
				StackLayoutHelpContent.Children.Clear();
				GridHelpStatus.IsVisible     = false;

				GridModules.IsVisible              = true;
				GridAddress.IsVisible				= true;
				ScrollViewPhotos.IsVisible				= true;
				StackLayoutPhotos.IsVisible      = true;
				GridStatus.IsVisible                 = true;
			}
		}

		protected void wvHelp_Navigating(object sender, WebNavigatingEventArgs e)
		{
			var strURL = e.Url;
			// Links whose lower-cased URL ends in .pdf are cancelled in the view and opened
			// outside it; for example, Guide.PDF is lowered to guide.pdf, its last four characters
			// are .pdf, and it goes to OpenURL.
			if (Modules.General.Right(strURL.ToLower(),4) == ".pdf")
			{
				e.Cancel = true;
				
				// Open as external website (e.g. Browser)
				UserInterface.OpenURL(strURL);
			}
			else
			{
				// Every other link loads in the view, and its URL is shown in the status bar below
				// it.
				lblStatusWeb.Text = strURL;
				lblStatusWeb.IsVisible = true;
			}
		}
	
		protected void wvHelp_Navigated(object sender, WebNavigatedEventArgs e)
		{
			// Each completed navigation enables Prev and disables Next; Prev and Next themselves
			// set both buttons from the view's real history.
			btnHelpPrev.IsEnabled   = true;
			btnHelpNext.IsEnabled = false;
		}
	
		protected async void btnHelpContents_OnButtonClicked(object sender, EventArgs e)
		{
			// The third chapter title includes the device name, so it is built here and matched
			// against the same variable.
			string strChapter3 = "3. " + UserInterface.GetDeviceName() + " Orientation";
			string strChapter = "";
			
			// Any speech in progress stops before the sheet opens.
			SpeekFinish();
			
			string strAction = await UserInterface.ActionSheet_Select("SELECT A CHAPTER", new String[] {"1. Introduction",
																										"2. Prerequisites",
																										strChapter3,
																										"────────────────────────────",
																										"4. Work Preparation",
																										"5. Creating, Editing and Deleting Properties",
																										"6. Creating, Editing and Deleting Property Attributes",
																										"7. Creating and Editing Decent Homes Standard (DHS) Assessments",
																										"8. Creating and Editing Welsh Housing Quality Standard (WHQS) Assessments",
																										"9. Creating and Editing Scottish Housing Quality Standard (SHQS) Assessments",
																										"10. Creating and Editing Energy (RdSAP 2012 (9.92)) Assessments",
																										"11. Creating and Editing Fire Risk Assessments",
																										"12. Creating and Editing Asbestos Risk Assessments",
																										"13. Creating, Editing and Deleting Photographic Records",
																										"14. Work Completion",
																										"────────────────────────────",
																										"15. Further Help",
																									});
			// Each title maps to a chapter code from C01 to C15; the divider lines match no title,
			// which leaves the code empty.
			if (UserInterface.IsActionValid(strAction))
			{
				if (strAction == "1. Introduction")                                                 {strChapter = "C01";}
				else if (strAction == "2. Prerequisites")                                           {strChapter = "C02";}
				else if (strAction == strChapter3)                                                  {strChapter = "C03";}
				else if (strAction == "4. Work Preparation")                                        {strChapter = "C04";}
				else if (strAction == "5. Creating, Editing and Deleting Properties")               {strChapter = "C05";}
				else if (strAction == "6. Creating, Editing and Deleting Property Attributes")      {strChapter = "C06";}
				else if (strAction == "7. Creating and Editing Decent Homes Standard (DHS) Assessments"){strChapter = "C07";}
				else if (strAction == "8. Creating and Editing Welsh Housing Quality Standard (WHQS) Assessments"){strChapter = "C08";}
				else if (strAction == "9. Creating and Editing Scottish Housing Quality Standard (SHQS) Assessments"){strChapter = "C09";}
				else if (strAction == "10. Creating and Editing Energy (RdSAP 2012 (9.92)) Assessments"){strChapter = "C10";}
				else if (strAction == "11. Creating and Editing Fire Risk Assessments")             {strChapter = "C11";}
				else if (strAction == "12. Creating and Editing Asbestos Risk Assessments")         {strChapter = "C12";}
				else if (strAction == "13. Creating, Editing and Deleting Photographic Records")    {strChapter = "C13";}
				else if (strAction == "14. Work Completion")                                        {strChapter = "C14";}
				else if (strAction == "15. Further Help")                                           {strChapter = "C15";}
				
				// The chapter code is stored in the shared setting before the HTML is read again,
				// and the history buttons and URL label are reset.
				Modules.General.QuickStartChapter = strChapter;
				wvHelp.Source = new HtmlWebViewSource{ Html           = UserInterface.ReadGettingStarted_HTML() };
				lblStatusWeb.IsVisible = false;
				btnHelpPrev.IsEnabled = false;
				btnHelpNext.IsEnabled = false;
			}
		}
		
		protected void btnHelpSpeek_OnButtonClicked(object sender, EventArgs e)
		{
			// Text the user has copied is spoken if present; a null, empty or blank clipboard
			// falls back to the getting-started text.
			string   strClipboardText = UserInterface.GetClipboardText();
			
			if (string.IsNullOrWhiteSpace(strClipboardText))
			{
				strClipboardText = UserInterface.ReadGettingStarted_Text();
			}
			
			// Stopping first means a new read never overlaps one already playing.
			SpeekFinish();
			
			UserInterface.Speek(strClipboardText);
			
			// While speaking, only Stop is enabled; SpeekFinish reverses this.
			btnHelpSpeek.IsEnabled        = false;
			btnHelpSpeekFinish.IsEnabled  = true;
		}
		
		protected void btnHelpSpeekFinish_OnButtonClicked(object sender, EventArgs e)
		{
			SpeekFinish();
		}

		protected void btnHelpHome_OnButtonClicked(object sender, EventArgs e)
		{
			SpeekFinish();
			// The chapter value ALL reloads the full getting-started content.
			Modules.General.QuickStartChapter = "ALL";
			wvHelp.Source = new HtmlWebViewSource{ Html           = UserInterface.ReadGettingStarted_HTML() };
			lblStatusWeb.IsVisible = false;
			btnHelpPrev.IsEnabled = false;
			btnHelpNext.IsEnabled = false;
		}
		
		protected void btnHelpPrev_OnButtonClicked(object sender, EventArgs e)
		{
			SpeekFinish();
			// After going back, each history button is set from what the view reports it can still
			// do.
			wvHelp.GoBack();
			lblStatusWeb.IsVisible = false;
			btnHelpPrev.IsEnabled = wvHelp.CanGoBack;
			btnHelpNext.IsEnabled = wvHelp.CanGoForward;
		}
		
		protected void btnHelpNext_OnButtonClicked(object sender, EventArgs e)
		{
			SpeekFinish();
			wvHelp.GoForward();
			// Going forward shows the URL label, while going back hides it.
			lblStatusWeb.IsVisible = true;
			btnHelpPrev.IsEnabled = wvHelp.CanGoBack;
			btnHelpNext.IsEnabled = wvHelp.CanGoForward;
		}
		
		protected void SpeekFinish()
		{
			// Stops speech, re-enables Speech only when the EnableSpeech setting allows it, and
			// disables Stop; every help button handler calls this first.
			UserInterface.Speek_Finish();
			btnHelpSpeek.IsEnabled        = Modules.General.EnableSpeech;
			btnHelpSpeekFinish.IsEnabled  = false;
		}
		
		// --------------------------------------------
		// EVENT - Browse WHQS Website
		// --------------------------------------------
		protected void btnWHQSsite_OnButtonClicked(object sender, EventArgs e)
		{
			UserInterface.NetworkConnection result;
			
			// A missing network connection and an invalid URL each get their own alert; any other
			// result shows nothing.
			result = UserInterface.OpenURL_WHQS();
			
			if (result == UserInterface.NetworkConnection.InvalidNetworkConnection)
			{
				UserInterface.Alert_InvalidNetworkConnection();
			}
			else if (result == UserInterface.NetworkConnection.InvalidURL)
			{
				UserInterface.Alert_InvalidURL();
			}
		}
		
		// --------------------------------------------
		// EVENT - Browse Housing Website
		// --------------------------------------------
		protected void btnAldaVia_OnButtonClicked(object sender, EventArgs e)
		{
			UserInterface.NetworkConnection result;
			
			// Same result handling as the other site button: one alert per failure kind, none
			// otherwise.
			result = UserInterface.OpenURL_QuanoVio_Housing();
			
			if (result == UserInterface.NetworkConnection.InvalidNetworkConnection)
			{
				UserInterface.Alert_InvalidNetworkConnection();
			}
			else if (result == UserInterface.NetworkConnection.InvalidURL)
			{
				UserInterface.Alert_InvalidURL();
			}
		}
		
		// --------------------------------------------
		// LOGIC - Update Status bar with latest info
		// --------------------------------------------
		public void UpdateStatusBar()
		{
			// Records are matched by the selected property's id, for example PropertyId = 42,
			// while the schedule-of-rates counts below are matched by UPRN.
			int            intPropertyId           = UserInterface.SelectedPropertyId;
			string         strWhere                = "PropertyId = " + intPropertyId;

			string         strUPRN                 = "";
			
			int            intCount                = 0;
			string         strText                 = "";
			string         strText_PI              = "";
			string         strText_Photo           = "";
			
			bool           bSafeguard              = false;

			Color          objColor_PreEntry       = UserInterface.objColorFail;
			Color          objColor_TenantProfile  = UserInterface.objColorFail;
			Color          objColor_TenantChoiceKB = UserInterface.objColorFail;
			Color          objColor_WhiteGoods     = UserInterface.objColorFail;
			Color          objColor_DisabledAdapt  = UserInterface.objColorFail;
			
			Color          objColor_SOR            = UserInterface.objColorFail;
			Color          objColor_PI             = UserInterface.objColorFail;
			Color          objColor_Photo          = UserInterface.objColorFail;
			
			// ==========================================================================
			// COMMON - Show ALL Property Information, PREV, NEXT, etc.
			// ==========================================================================
			var objQuanoLin     = LifespanTableAccess<EntityAddress>.Create();
			// When the property record is missing, the UPRN stays empty, the address labels keep
			// their text and the safeguard warning stays hidden.
			var objProperty           = objQuanoLin.Get(intPropertyId);
			
			if (objProperty != null)
			{
    			bSafeguard            = objProperty.Safeguard;
    			strUPRN               = objProperty.UPRN;
    			lblUPRN.Text          = objProperty.UPRN;
    			lblAddress.Text       = Modules.General.FormatAddress(objProperty.Address1,
    		    														  objProperty.Address2,
    		    														  objProperty.Address3,
    		    														  objProperty.Address4,
    		    														  objProperty.Postcode);
			}       
			
			// -------------------------
			// PRE ENTRY
			// -------------------------
			var objQuanoLin_PreEntry   = LifespanTableAccess<EntityPreEntry>.Create();
			// Each completion label turns to the pass colour when its table holds at least one
			// record for the property, and stays in the fail colour at zero.
			intCount                         = objQuanoLin_PreEntry.Count("PreEntry",strWhere);
			
			if (intCount > 0)
			{
			    objColor_PreEntry     = UserInterface.objColorPass;
			}

			// -------------------------
			// TENANT PROFILE
			// -------------------------
			var objQuanoLin_TenantProfile   = LifespanTableAccess<EntityTenantProfile>.Create();
			intCount                              = objQuanoLin_TenantProfile.Count("TenantDetails",strWhere);
			
			if (intCount > 0)
			{
			    objColor_TenantProfile     = UserInterface.objColorPass;
			}
			
			// ----------------------------
			// TENANT CHOICE KB
			// ----------------------------
			intCount                              = objQuanoLin_TenantProfile.Count("TenantChoiceKB",strWhere);
			
			// The kitchen and bathroom choices are counted through the tenant profile access
			// object, using the TenantChoiceKB table name.
			if (intCount > 0)
			{
			    objColor_TenantChoiceKB     = UserInterface.objColorPass;
			}
			
			
			// ----------------------------
			// WHITE GOODS
			// ----------------------------
			var objQuanoLin_WhiteGoods      = LifespanTableAccess<EntityWhiteGoods>.Create();
			intCount                              = objQuanoLin_WhiteGoods.Count("WhiteGoods",strWhere);
			
			if (intCount > 0)
			{
			    objColor_WhiteGoods     = UserInterface.objColorPass;
			}
			
			// ----------------------------
			// DISABLED ADAPTATIONS
			// ----------------------------
			var objQuanoLin_DisabledAdaptations   = LifespanTableAccess<EntityDisabledAdaptations>.Create();
			intCount                                    = objQuanoLin_DisabledAdaptations.Count("DisabledAdaptations",strWhere);
			
			if (intCount > 0)
			{
			    objColor_DisabledAdapt    = UserInterface.objColorPass;
			}
			
			// -------------------------
			// WORK IXDAZO
			// -------------------------
			var objQuanoLin_WorkIXDAZO   = LifespanTableAccess<EntityWorkIXDAZO>.Create();
			
			// The UPRN is passed through sqlText before being placed in the filter.
			intCount        = objQuanoLin_WorkIXDAZO.Count("WorkIXDAZO","UPRN = " + Modules.General.sqlText(strUPRN));
			
			if (intCount > 0)
			{
				// A count is shown in the label text, so three records give BC(3); with none the
				// label reads BC.
				strText           = "BC(" + intCount.ToString() + ")";
			    objColor_SOR      = UserInterface.objColorPass;
			}
			else
			{
				strText           = "BC";
			}
			
			// ---------------------------------
			// SCHEDULE OF RATES PROPERTY INFO
			// ---------------------------------
			var objQuanoLin_PropInfoIXDAZO   = LifespanTableAccess<EntityPropertyInformationIXDAZO>.Create();
			// Property information is counted in the same way, giving for example PI(2), or just
			// PI when there are none.
			intCount  = objQuanoLin_PropInfoIXDAZO.Count("PropertyInformationIXDAZO","UPRN = " + Modules.General.sqlText(strUPRN));
			
			if (intCount > 0)
			{
				strText_PI       = "PI(" + intCount.ToString() + ")";
			    objColor_PI      = UserInterface.objColorPass;
			}
			else
			{
				strText_PI       = "PI";
			}
			
			// Count Attachmenet Photo
			intCount = objModule_SOR.CountAttachments("Show ALL Photos");
			// Uses the Show ALL Photos filter, so the status count covers every photo whatever
			// filter the strip currently uses.
			if (intCount > 0)
			{
				strText_Photo    = "Photos(" + intCount.ToString() + ")";
			    objColor_Photo   = UserInterface.objColorPass;
			}
			else
			{
				strText_Photo    = "Photos";
			}
			
			// Labels are written only after every count is taken, so the whole bar updates in one
			// pass.
			lblStatusSOR.Text          = strText;
			lblStatusSOR_PI.Text       = strText_PI;
			lblStatusPhoto.Text        = strText_Photo;

			lblStatusPreEntry.TextColor  = objColor_PreEntry;
			
			lblStatusTenantProfile.TextColor  = objColor_TenantProfile;
			
			lblStatusTenantChoiceKB.TextColor  = objColor_TenantChoiceKB;
			
			lblStatusWhiteGoods.TextColor  = objColor_WhiteGoods;
			
			lblStatusDisabledAdaptations.TextColor = objColor_DisabledAdapt;

			lblStatusSOR.TextColor     = objColor_SOR;
			lblStatusSOR_PI.TextColor  = objColor_PI;
			lblStatusPhoto.TextColor   = objColor_Photo;
			
			// Visible only when the property record exists and is flagged for safeguarding.
			lblSafeguard.IsVisible     = bSafeguard;
		}
		
		// --------------------------------------
		// Create a thin HORIZONTAL separator FOR NAVIGATIONAL BUTTONS
		// --------------------------------------
		protected BoxView CreateSeparatorHorizontalNavigationButtons()
		{
			// Navigation separators use the main separator colour at a thickness of 1.
			return CreateSeparatorHorizontal(objColorSeparator,1);
		}
		
		// --------------------------------------
		// Create a thin VERTICAL separator FOR NAVIGATIONAL BUTTONS
		// --------------------------------------
		protected BoxView CreateSeparatorVerticalNavigationButtons()
		{
			// Vertical navigation dividers are 1 unit wide in the main separator colour.
			return CreateSeparatorVertical(1);
		}
		
		// --------------------------------------
		// Create a thin HORIZONTAL separator
		// --------------------------------------
		protected BoxView CreateSeparatorHorizontal()
		{
			// Plain separators use the alternate colour.
			return CreateSeparatorHorizontal(objColorSeparatorAlt,1);
		}
		
		// --------------------------------------
		// Create a thin HORIZONTAL separator
		// --------------------------------------
		protected BoxView CreateSeparatorHorizontal(Color objColor, double dblThickness)
		{
			// Width is set to 100 and opacity to one half; separators placed across several grid
			// columns are spanned by the grid.
			BoxView objSeparator = new BoxView
			{
				Color           = objColor
			};
			objSeparator.HeightRequest           = dblThickness;
			objSeparator.WidthRequest            = 100;
			objSeparator.Opacity                 = 0.5;
			
			return objSeparator;
		}
		

		// --------------------------------------
		// Create a thin VERTICAL separator
		// --------------------------------------
		protected BoxView CreateSeparatorVertical(double dblThickness)
		{
			BoxView objSeparator = new BoxView
			{
				Color           = objColorSeparator
			};
			// Only the width is set; the height comes from the grid cell the divider is placed in.
			objSeparator.WidthRequest            = dblThickness;
			objSeparator.Opacity                 = 0.5;
			
			return objSeparator;
		}
		

		// --------------------------------------
		// Creates a Shading which would eventually adjust depending the page.
		// --------------------------------------
		protected BoxView CreateShading()
		{
			// Uses the alternate row background colour when no colour is given.
			return CreateShading(objColorBgRowAlt);
		}
		

		// --------------------------------------
		// Creates a Shading which would eventually adjust depending the page.
		// --------------------------------------
		protected BoxView CreateShading(Color objColor)
		{
			BoxView shading = new BoxView
			{
				Color           = objColor
			};
			// Requesting zero height means the shading does not push its row taller; it takes its
			// size from the grid cell instead.
			shading.HeightRequest            = 0;
			
			return shading;
		}

		
		// --------------------------------------
		// CREATE LABELS
		// --------------------------------------
		protected Label CreateLabelTitle(string strText, bool bSpeak=true)
		{
			// Titles use the large named size in bold, and labels use the medium size without
			// bold.
			double      dblFontSize     = Device.GetNamedSize(NamedSize.Large,  typeof(Label));

			Label label;
			
			label        = new Label
			{
				Text                 = strText,
				FontSize             = dblFontSize,
				FontAttributes       = FontAttributes.Bold,
				TextColor            = objColorLabelEnabled,
				BackgroundColor      = Color.Transparent,
				HorizontalOptions    = LayoutOptions.StartAndExpand,
				VerticalOptions      = LayoutOptions.CenterAndExpand
			};
			
			// Speech is attached to the label by reference unless the caller passes false.
			if (bSpeak) {UserInterface.Label_EnableSpeech(ref label);}
			
			return label;
		}
		
		// --------------------------------------
		// CREATE LABELS
		// --------------------------------------
		protected Label CreateLabel(string strText, bool bSpeak=true)
		{
			double      dblFontSize     = Device.GetNamedSize(NamedSize.Medium,  typeof(Label));

			Label label;
			
			label        = new Label
			{
				Text                 = strText,
				FontSize             = dblFontSize,
				TextColor            = objColorLabelEnabled,
				BackgroundColor      = Color.Transparent,
				HorizontalOptions    = LayoutOptions.StartAndExpand,
				VerticalOptions      = LayoutOptions.CenterAndExpand
			};
			
			// Same speech hook as titles; every label created on this page keeps the default and
			// can be spoken.
			if (bSpeak) {UserInterface.Label_EnableSpeech(ref label);}
			
			return label;
		}

		// --------------------------------------
		// Create BUTTONS
		// --------------------------------------
		protected ButtonEx CreateButtonNav(string strText, bool bSelected, double dblWidth)
		{
			// Unselected buttons use the standard button colours; selected ones switch to the
			// selected text colour on the dark background.
			Color       objTextColor  = UserInterface.objColorFgButton;
			Color       objColor      = UserInterface.objColorBgButton;
			
			if (bSelected)
			{
				objTextColor  = UserInterface.objColorFgSelected;
				objColor      = UserInterface.objColorDralaVioDark;
			}
		
			// Buttons are 40 units tall on iOS and 54 elsewhere, with the shared border, radius
			// and medium font.
			ButtonEx btn = new ButtonEx
			{
				Text             = strText,
				TextColor        = objTextColor,
				BackgroundColor  = objColor,
				BorderColor      = objColorButtonBorder,
				Font             = objFontMedium,
				FontAttributes   = FontAttributes.None,
				BorderWidth      = intButtonBorderWidth,
				BorderRadius     = intButtonBorderRadius,
				WidthRequest     = dblWidth,
				HeightRequest    = Device.OnPlatform<int>(intHeightNavButtonIOS,intHeightNavButton,intHeightNavButton),
				HorizontalOptions  = LayoutOptions.CenterAndExpand,
		    	VerticalOptions    = LayoutOptions.CenterAndExpand
			};
			return btn;
		}
		
	}

}
