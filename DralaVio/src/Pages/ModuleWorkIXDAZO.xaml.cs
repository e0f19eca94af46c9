/*
 * Declares the layout constants, control references and working state for one Xamarin.Forms module
 * page that is split across partial class files. The fields group by screen area: a house image
 * with tappable overlays and three category levels, a filterable rate list, an entry form with an
 * on-screen calculator, a property-information form, photo capture, and a summary with an
 * authorisation signature. Only the page lifecycle overrides carry logic here. While the page is
 * on screen it stores itself in the static UserInterface.ModulePage, and it clears that property
 * when it leaves the screen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SignaturePad.Forms;

using DralaVio.ViewModels;
using DralaVio.Access.Entities;
using DralaVio.Common;

namespace DralaVio.Pages
{
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
        #region Constant Values - Module Level
        /// <summary>
        /// As a const false it is fixed at compile time and can only change by editing this
        /// declaration.
        /// </summary>
        private const bool bJL_MODIFIED = false;                            // Mark code which has been modified
        /// <summary>
        /// Being a public const, its text is copied into any assembly that references it at compile
        /// time, so an edit only reaches those assemblies once they are rebuilt.
        /// </summary>
        public const string strClassName = "WorkIXDAZOPage.xaml.cs";          // This class's file name - used in error handling.

        // Category button
        private const string strShowAll1 = "ALL Category (1)";
        /// <summary>
        /// The three "ALL Category" labels are numbered 1 to 3, matching the three frame,
        /// classification and background lists and the three selected-item triplets below.
        /// </summary>
        private const string strShowAll2 = "ALL Category (2)";
        private const string strShowAll3 = "ALL Category (3)";
        /// <summary>
        /// The image-and-text layouts cover 1 to 3 columns and the text-only layouts cover 3 to 5,
        /// which lines up with the photo size constants defined for 1 through 5 columns.
        /// </summary>
        private const string strColumnLayout1I = "1-Column Layout (Image and Text)";
        private const string strColumnLayout2I = "2-Column Layout (Image and Text)";
        private const string strColumnLayout3I = "3-Column Layout (Image and Text)";
        private const string strColumnLayout3T = "3-Column Layout (Text Only)";
        private const string strColumnLayout4T = "4-Column Layout (Text Only)";
        private const string strColumnLayout5T = "5-Column Layout (Text Only)";

        // Summary page
        private const string strRecordedPrefix = "R=";

        // Sizing constant values
        private const double dblWidthHouseLandscape = 730.0;

        /// <summary>
        /// Landscape keeps full size at 1.0, while portrait shrinks to 0.65. Applied to
        /// dblWidthHouseLandscape, that is 730 × 0.65 = 474.5.
        /// </summary>
        private const double dblScaleFactorHouseLandscape = 1.0;
        private const double dblScaleFactorHousePortrait = 0.65;

        // Needs to be smaller than the remaining width in all orientation mode (730 - 275 - 25 - 25 - 200 = 205)
        private const int intWidthNav = 85;
        /// <summary>
        /// The figures 730, 275 and 200 in the arithmetic above equal dblWidthHouseLandscape,
        /// dblWidthListView and intWidthNav4. Changing any of those constants changes the 205
        /// remaining width that intWidthNav must stay under.
        /// </summary>
        private const int intWidthNav4 = 200;
        private const int intWidthNavSummary = 100;
        private const int intWidthCommand = 100;
        private const int intWidthNavPhoto = 50;
        /// <summary>
        /// This is the 275 subtracted in the remaining-width arithmetic above intWidthNav.
        /// </summary>
        private const double dblWidthListView = 275.0;
        private const double dblWidthFilterButton = 75.0;
        /// <summary>
        /// Each entry and label width comes as a landscape/portrait pair, and the portrait value is
        /// always the smaller: long 550 vs 295, short 200 vs 150, label 175 vs 100.
        /// </summary>
        private const double dblWidthEntryLongH = 550.0;                    // Long entry fields in Landscape mode
        private const double dblWidthEntryLongP = 295.0;                    // Long entry fields in Portrait mode
        private const double dblWidthEntryShortL = 200.0;                   // Short entry fields in Landscape mode
        private const double dblWidthEntryShortP = 150.0;                   // Short entry fields in Portrait mode
        private const double dblWidthLabelL = 175.0;                        // Label width in Landscape mode
        private const double dblWidthLabelP = 100.0;                        // Label width in Portrait mode
        /// <summary>
        /// Same value as dblWidthLabelL, but declared separately, so editing one does not change
        /// the other.
        /// </summary>
        private const double dblWidthLabel = 175.0;                         // Label width
        private const double dblWidthDatePicker = 175.0;
        private const double dblWidthSwitch = 50.0;

        private const double dblWidthSummaryButton = 250.0;                 // Width of Summary button
        private const double dblWidthLabelSummary = 120.0;                  // Summary label width
        /// <summary>
        /// The summary photo width follows the same rule, with landscape at 450 and portrait at
        /// 300.
        /// </summary>
        private const double dblWidthPhotoSummaryL = 450.0;                 // Picture size - Summary report, Landscape mode
        private const double dblWidthPhotoSummaryP = 300.0;                 // Picture size - Summary report, Portrait mode


        /// <summary>
        /// These are heights of whole grid rows including borders, not of the bare entry control.
        /// </summary>
        private const double dblHeightEntry = 100.0;                        // Height of grid containing entry field and borders
        private const double dblHeightEntryAlt = 250.0;                     // Height of grid containing entry field and borders (32/100/50/18)
        private const double dblHeightEntrySummary = 120.0;                 // Height of grid containing label and borders for summary
        private const double dblHeightSignature = 250.0;                    // Height of signature image

        // widthPhoto = 732; heightPhoto = 549; For a 4:3 ratio
        private const double dblWidthPhoto_1Col_Landscape = 732.0;
        /// <summary>
        /// Every photo width/height pair keeps 4:3. For example, 732 × 3 = 2196 = 549 × 4, and 480
        /// × 3 = 1440 = 360 × 4.
        /// </summary>
        private const double dblHeightPhoto_1Col_Landscape = 549.0;
        private const double dblWidthPhoto_1Col_Portrait = 480.0;
        private const double dblHeightPhoto_1Col_Portrait = 360.0;

        /// <summary>
        /// Two landscape cells plus one dblColSpacingPhoto gap total 2 × 360 + 5 = 725.
        /// </summary>
        private const double dblWidthPhoto_2Col_Landscape = 360.0;
        private const double dblHeightPhoto_2Col_Landscape = 270.0;
        private const double dblWidthPhoto_2Col_Portrait = 236.0;
        private const double dblHeightPhoto_2Col_Portrait = 177.0;

        /// <summary>
        /// Three landscape cells plus two 5-unit gaps total 3 × 236 + 2 × 5 = 718. The 3-column
        /// landscape size equals the 2-column portrait size (236 × 177).
        /// </summary>
        private const double dblWidthPhoto_3Col_Landscape = 236.0;
        private const double dblHeightPhoto_3Col_Landscape = 177.0;
        private const double dblWidthPhoto_3Col_Portrait = 156.0;
        private const double dblHeightPhoto_3Col_Portrait = 117.0;

        /// <summary>
        /// Four cells plus three gaps total 4 × 176 + 3 × 5 = 719.
        /// </summary>
        private const double dblWidthPhoto_4Col_Landscape = 176.0;
        private const double dblHeightPhoto_4Col_Landscape = 132.0;
        private const double dblWidthPhoto_4Col_Portrait = 116.0;
        private const double dblHeightPhoto_4Col_Portrait = 87.0;

        /// <summary>
        /// Five cells plus four gaps total 5 × 136 + 4 × 5 = 700.
        /// </summary>
        private const double dblWidthPhoto_5Col_Landscape = 136.0;
        private const double dblHeightPhoto_5Col_Landscape = 102.0;
        private const double dblWidthPhoto_5Col_Portrait = 92.0;
        private const double dblHeightPhoto_5Col_Portrait = 69.0;

        /// <summary>
        /// Form pages use 4 between rows, while the photo page uses 6. Column spacing is 5 in both.
        /// </summary>
        private const double dblRowSpacing = 4.0;                           // Vertical space between rows
        private const double dblColSpacing = 5.0;                           // Horizontal space between columns

        private const double dblRowSpacingPhoto = 6.0;                      // Vertical space between rows for Photo page
        private const double dblColSpacingPhoto = 5.0;                      // Horizontal space between columns for Photo page

        // Opacity values
        private const double dblOpacitySemi = 0.25;
        /// <summary>
        /// Xamarin.Forms opacity runs from 0 (fully transparent) to 1 (opaque). An element at 0 is
        /// invisible but still takes up its place in the layout.
        /// </summary>
        private const double dblOpacityNone = 0.0;
        private const double dblOpacitySelected = 0.75;

        // Module data
        private DralaVio.Core.Modules.WorkIXDAZO objModule;              // Current module object
        /// <summary>
        /// These references are null until assigned, so code reading them must run after they are
        /// loaded.
        /// </summary>
        private EntityWorkIXDAZO objData;                                      // Data object for Work IXDAZO
        private EntityPropertyInformationIXDAZO objData_PI;                    // Data object for Property Information IXDAZO

        // Custom lists for manipulation of frame locations in GUI
        private List<FrameEx> lstPictureFrame1;
        /// <summary>
        /// Each category level 1 to 3 has three parallel lists: frames, classification labels and
        /// background labels. An entry at a given position in one list is meant to be read
        /// alongside the same position in the other two.
        /// </summary>
        private List<FrameEx> lstPictureFrame2;
        private List<FrameEx> lstPictureFrame3;

        private List<LabelEx> lstClassification1;
        private List<LabelEx> lstClassification2;
        private List<LabelEx> lstClassification3;

        private List<LabelEx> lstBackground1;
        private List<LabelEx> lstBackground2;
        private List<LabelEx> lstBackground3;
        #endregion

        #region Global Variables - Current Execution
        // Current state values
        private bool bInitialized;                                          // True=Display is initialized

        /// <summary>
        /// Like every bool field here, this starts as false until it is assigned.
        /// </summary>
        private bool bAppend;
        private bool bShowComponentDetails;                                 // Show inspection data (Show/Hide toggle)
        private bool bInsertListViewItem;                                   // Insert list view item
        private bool bChangeSignature;                                      // Change the existing signature

        /// <summary>
        /// Int fields start at 0, so row 0 is the starting value before any selection.
        /// </summary>
        private int intRow;                                                 // Current row - New record will be entered by copying Row (0) from template
        private int intRowListViewSummary;                                  // Row from summary listview

        /// <summary>
        /// The type is an enum nested in the module class, not a plain int, despite the int-style
        /// name and numbering.
        /// </summary>
        private DralaVio.Core.Modules.WorkIXDAZO.PartIndex intPartIndex; // 1=Part 1, 2=Part 2

        // Calculator values
        private string strCalcValue1;                                       // Value 1
        /// <summary>
        /// The calculator operands and operator are kept as text, so any arithmetic first has to
        /// convert them to numbers.
        /// </summary>
        private string strCalcOperator;                                     // Operator
        private string strCalcValue2;                                       // Value 2

        // Content page - components
        private StackLayout objStackLayoutMain;
        private StackLayout objStackLayoutLeft;
        private StackLayout objStackLayoutRight;

        /// <summary>
        /// Each ScrollView field has a StackLayout and a Grid with the same suffix (House, Content1
        /// to Content4, Content4_PI, Photo, Summary, SummaryAuth, SummaryPhoto), giving one set per
        /// screen area.
        /// </summary>
        private ScrollView objScrollViewHouse;
        private ScrollView objScrollViewContent1;
        private ScrollView objScrollViewContent2;
        private ScrollView objScrollViewContent3;
        private ScrollView objScrollViewContent4;
        private ScrollView objScrollViewContent4_PI;
        private ScrollView objScrollViewPhoto;
        private ScrollView objScrollViewSummary;
        private ScrollView objScrollViewSummaryAuth;
        private ScrollView objScrollViewSummaryPhoto;

        private StackLayout objStackLayoutHouse;
        private StackLayout objStackLayoutContent1;
        private StackLayout objStackLayoutContent2;
        private StackLayout objStackLayoutContent3;
        private StackLayout objStackLayoutContent4;
        private StackLayout objStackLayoutContent4_PI;
        private StackLayout objStackLayoutPhoto;
        private StackLayout objStackLayoutSummary;
        private StackLayout objStackLayoutSummaryAuth;
        private StackLayout objStackLayoutSummaryPhoto;

        private ToolbarItem objSettings;
        private ToolbarItem objShowHelp;

        // Grid view components
        private Grid objGridListView;

        // Grid view components
        private Grid objGridNav;
        /// <summary>
        /// Grids exist for the nav and footer bars as well as for each content area.
        /// </summary>
        private Grid objGridHouse;
        private Grid objGridPhoto;
        private Grid objGridContent1;
        private Grid objGridContent2;
        private Grid objGridContent3;
        private Grid objGridContent4;
        private Grid objGridContent4_PI;
        private Grid objGridSummary;
        private Grid objGridSummaryAuth;
        private Grid objGridSummaryPhoto;
        private Grid objGridFooter;

        // List view filter text
        private EntryEx entFilter;
        /// <summary>
        /// There is one general filter button plus three numbered ones, numbered like the three
        /// category levels.
        /// </summary>
        private ButtonEx btnFilter;
        private ButtonEx btnFilter1;
        private ButtonEx btnFilter2;
        private ButtonEx btnFilter3;

        // Nav
        private ListView lvRate;
        /// <summary>
        /// An ObservableCollection raises change notifications on add, remove and clear. A ListView
        /// bound to it therefore updates without its ItemsSource being reassigned.
        /// </summary>
        private ObservableCollection<RateIXDAZOCellData> lstRate;
        private RateIXDAZOCellData objSelectedItem;

        // Record inspection count
        private Label lblCountMatching;
        /// <summary>
        /// These two labels show the matching count and the recorded count for the rate list.
        /// </summary>
        private Label lblCountRecorded;

        // House - selection indicators
        private BoxViewEx objSelectedOverlay;
        /// <summary>
        /// The selection state for each category level is kept as a quartet: frame, label,
        /// background and index. The index starts at 0 like any int field.
        /// </summary>
        private FrameEx objSelectedFrame1;
        private LabelEx objSelectedLabel1;
        private LabelEx objSelectedBackground1;
        private int intSelectedIndex1;                                      // Selected index
        private FrameEx objSelectedFrame2;
        private LabelEx objSelectedLabel2;
        private LabelEx objSelectedBackground2;
        private int intSelectedIndex2;                                      // Selected index
        private FrameEx objSelectedFrame3;
        private LabelEx objSelectedLabel3;
        private LabelEx objSelectedBackground3;
        private int intSelectedIndex3;                                      // Selected index

        // Navigation area
        private ButtonEx btnNavHouse;
        private ButtonEx btnNav2;
        private ButtonEx btnNav3;
        private ButtonEx btnNav4;
        private ButtonEx btnNavPhoto1;
        private ButtonEx btnNavPhoto2;
        private ButtonEx btnNavPhoto3;
        private ButtonEx btnNavPhoto4;
        private ButtonEx btnNavPhoto5;
        private ButtonEx btnNavSummary;

        // Footer bar
        private ButtonEx btnSave;
        private ButtonEx btnDelete;

        // Groups
        private LabelEx lblSurveyMode;
        private LabelEx lblProjectGroup;
        private LabelEx lblProjectName;

        // House area
        private ImageEx imgHouse;
        private FrameEx fraHouse;
        /// <summary>
        /// The overlay boxes for the house image are held in a list, alongside a single
        /// TapGestureRecognizer field and a switch that toggles overlay visibility.
        /// </summary>
        private List<BoxViewEx> lstOverlay;
        private TapGestureRecognizer objTap;
        private LabelEx lblShowHouseOverlays;
        private Switch swShowHouseOverlays;
        #endregion 

        #region Dynamic Names and Grid assignments - Page 1
        // Header
        private Label lblHeader2;
        /// <summary>
        /// The header labels are declared in the order 2, 1, 3, 4. The numbers name the page each
        /// header belongs to, not the declaration order.
        /// </summary>
        private Label lblHeader1;
        private Label lblHeader3;
        private Label lblHeader4;

        // Labels
        private Label lblComponentId;
        private Label lblAssignTo;
        private Label lblDescription;
        private Label lblUOM;
        private Label lblUnitCost;
        private Label lblQuantity;
        private Label lblAdjustedQuantity;
        private Label lblTotalCost;
        private Label lblStatus;
        private Label lblComments;

        // Edit and button fields
        private ButtonEx btnAssignTo;
        private EntryEx entDescription;
        private EntryEx entUOM;
        private EntryEx entUnitCost;
        private EntryEx entQuantity;
        private EntryEx entAdjustedQuantity;
        private EntryEx entTotalCost;
        private ButtonEx btnStatus;
        private EditorEx edComments;
        private ButtonEx btnComments;

        // Calculator
        private BoxView objShadingCalc;

        /// <summary>
        /// The calculator keypad has ten digit buttons, a decimal point, equals, the four operators
        /// and clear. Together they feed strCalcValue1, strCalcOperator and strCalcValue2.
        /// </summary>
        private ButtonEx btnCalc0;
        private ButtonEx btnCalc1;
        private ButtonEx btnCalc2;
        private ButtonEx btnCalc3;
        private ButtonEx btnCalc4;
        private ButtonEx btnCalc5;
        private ButtonEx btnCalc6;
        private ButtonEx btnCalc7;
        private ButtonEx btnCalc8;
        private ButtonEx btnCalc9;
        private ButtonEx btnCalcDecimalPoint;
        private ButtonEx btnCalcEquals;
        private ButtonEx btnCalcPlus;
        private ButtonEx btnCalcMinus;
        private ButtonEx btnCalcMultiply;
        private ButtonEx btnCalcDivide;
        private ButtonEx btnCalcClear;
        #endregion

        #region Dynamic Names and Grid assignments - Page 4 - Property Information
        // Header - top
        private Label lblHeader4_PI;

        // Property Information
        private Label lblComponentId_PI;
        private Label lblQuestion_PI;
        private Label lblAnswer_PI;
        private Label lblComments_PI;

        // Edit and button fields
        private EntryEx entQuestion_PI;
        private EntryEx entAnswer_PI;
        /// <summary>
        /// An answer can be held in one of several controls (text entry, date picker with a Today
        /// button, switch, or button), so the same answer field has more than one possible editor.
        /// </summary>
        private DatePickerEx dpAnswer_PI;
        private ButtonEx btnToday_PI;
        private Switch swAnswer_PI;
        private ButtonEx btnAnswer_PI;
        private EditorEx edComments_PI;
        private ButtonEx btnComments_PI;
        #endregion

        #region Dynamic Names and Grid assignments - Page 5
        // Header
        private Label lblHeaderPhoto;

        // Labels
        private Label lblFileName;
        private EditorEx edFileName;
        private Label lblDescriptionPhoto;

        // Edit and button fields
        private EntryEx entDescriptionPhoto;
        private ButtonEx btnSelectPhoto;
        private ButtonEx btnCamera;

        // Image name/description
        private FrameEx fraPhoto;
        private ImageEx imgPhoto;
        private List<EntityAttachment> lstAttachment;
        /// <summary>
        /// Both photo counters start at 0 until photos are loaded or selected.
        /// </summary>
        private int intSelectedPhotoNumber;
        private int intNumPhotos;
        #endregion

        #region Dynamic Names and Grid assignments - Page 6
        // Header
        private Label lblHeaderSummary;

        // Buttons
        private ButtonEx btnSummaryReview;
        private ButtonEx btnSummaryAuth;

        // Summary List View
        private ListView lvSummary;
        /// <summary>
        /// Like lstRate, this is an ObservableCollection, so adding or removing summary rows
        /// updates a bound ListView in place.
        /// </summary>
        private ObservableCollection<PropertySummaryCellData> lstSummary;
        private PropertySummaryCellData objSelectedItemSummary;
        #endregion

        #region Dynamic Names and Grid assignments - Page 6A
        // Header
        private Label lblHeaderSummaryAuth;

        // Authorisation
        private Label lblSummaryDeclarationTitle;
        private Label lblSummaryDeclaration;
        private Switch swSummaryAuthorised;
        private LabelEx lblSummarySignedBy;
        private LabelEx lblSummarySignedDate;
        private LabelEx lblSummarySignature;
        private EntryEx entSummarySignedBy;
        private DatePickerEx dpSummarySignedDate;
        private ButtonEx btnSummarySignedDate;
        /// <summary>
        /// SignaturePadView captures a drawn signature, and the separate image field and clear
        /// button sit alongside it in the authorisation area.
        /// </summary>
        private SignaturePadView objSummarySignature;
        private ImageEx imgSummarySignature;
        private ButtonEx btnClearSignature;
        private LabelEx lblSignatureFileName;
        private EditorEx edSignatureFileName;
        #endregion

        #region Dynamic Names and Grid assignments - Page 6P
        // Header
        private Label lblHeaderSummaryPhoto;

        // General
        private Label lblSummaryComponentId;
        private Label lblSummaryClassification1;
        private Label lblSummaryClassification2;
        private Label lblSummaryClassification3;
        private Label lblSummaryAssignTo;
        private Label lblSummaryDescription;
        private Label lblSummaryUOM;
        private Label lblSummaryUnitCost;
        private Label lblSummaryQuantity;
        private Label lblSummaryTotalCost;
        private Label lblSummaryComments;

        /// <summary>
        /// These three data labels pair with lblSummaryClassification1 to 3, giving a caption and a
        /// value for each category level.
        /// </summary>
        private Label lblSummaryClassification1Data;
        private Label lblSummaryClassification2Data;
        private Label lblSummaryClassification3Data;

        private ButtonEx btnSummaryAssignTo;
        private EditorEx edSummaryDescription;
        private EntryEx entSummaryUOM;
        private EntryEx entSummaryUnitCost;
        private EntryEx entSummaryQuantity;
        private EntryEx entSummaryTotalCost;
        private EditorEx edSummaryComments;
        private ButtonEx btnSummaryComments;

        // Image name/description
        private FrameEx fraSummaryPhoto;
        private ImageEx imgSummaryPhoto;
        #endregion

        #region List view filter
        /// <summary>
        /// The three filter modes are identified only by their display text.
        /// </summary>
        private const string strFilterCustom = "FILTER BY : Search Text";
        private const string strFilterPrefix = "FILTER BY : Component Prefix";
        private const string strFilterComponentNumber = "FILTER BY : Component Number";

        /// <summary>
        /// Because this is a string and not an enum, nothing ties its value to the three constants
        /// above at compile time. It is null until first set.
        /// </summary>
        private string strFilterType;                                       // Current filter type
        #endregion

        #region Inherited Methods - Overridden methods from the ContentPage class
        #region OnAppearing
        /// <summary>
        /// The base implementation runs first, and only then is this page published as the current
        /// module page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // From here on, any reader of the static UserInterface.ModulePage gets this instance
            // for as long as the page stays on screen.
            UserInterface.ModulePage = this;
        }
        #endregion

        #region OnDisappearing
        /// <summary>
        /// This pairs with OnAppearing, so the static reference exists only while the page is on
        /// screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The assignment is unconditional: it sets the property to null whatever page it holds
            // at that moment.
            UserInterface.ModulePage = null;
        }
        #endregion
        #endregion
    }
}
