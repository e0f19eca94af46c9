 /*
  * Holds the state and lifecycle hooks of a Xamarin.Forms page whose captions and controls cover
  * property attributes, building component maintenance, photos, a house diagram and a calculator.
  * It has caption constants for filters, attribute groups and diagram views, layout and opacity
  * sizes, and one field per control, each starting null, zero, false or blank. While the page is
  * visible it occupies the shared UserInterface.ModulePage slot: OnAppearing fills it and
  * OnDisappearing clears it, so the two overrides must stay paired. RefreshDetailPage acts only
  * while the shared PhotoListRefresh flag is set. It clears the detail page's photo selection,
  * reruns that page's appearing logic and reports any failure as an alert.
  */
 using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using DralaVio.Access.Entities;
using DralaVio.Common;


using DralaVio.Core;
using DralaVio.Core.Modules;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SignaturePad.Forms;
using DralaVio.ViewModels;

namespace DralaVio.Pages
{
    public partial class ModulePropertyAttributePage : ContentPage
    {
        #region Class: ModulePropertyAttributePage
		/// <summary>
		/// File name passed to error alerts to identify the source of a reported failure. It is
		/// public, so other code may use it as well.
		/// </summary>
		public	const	string	strClassName				    = "ModulePropertyAttributePage.xaml.cs";
        
        /// <summary>
        /// User-facing captions for the attribute filter options. Changing a value changes the text
        /// the surveyor sees.
        /// </summary>
        private const   string  strShowAllAttributes            = "ALL Attributes";
        /// <summary>
        /// Captions appear exactly as written, including case and the bracketed NROSH abbreviation.
        /// Any text compared against them must use the same spelling to match.
        /// </summary>
        private const   string  strShowPropertyAttributes       = "Property Attributes";
        private const   string  strShowMaintenance              = "Building Components";
        private const   string  strShowNROSH                    = "National Register of Social Housing (NROSH)";
        
        /// <summary>
        /// With the four captions above, these make seven filter captions in all. Recorded and
        /// Unrecorded are opposite choices, and Non-Core is a separate choice.
        /// </summary>
        private const   string  strShowRecorded                 = "Recorded Attributes";
        private const   string  strShowNotRecorded              = "Unrecorded Attributes";
        private const   string  strShowNonCore                  = "Non-Core Attributes";

	    /// <summary>
	    /// Captions for the attribute groups.
	    /// </summary>
	    private const   string  strShowGroup_General            = "General Information";
	    /// <summary>
	    /// There are ten group captions: General Information first, then nine in alphabetical order
	    /// from Bathroom/WC to Services.
	    /// </summary>
	    private const   string  strShowGroup_BathroomWC         = "Bathroom/WC";
	    private const   string  strShowGroup_Communal           = "Communal";
	    private const   string  strShowGroup_ExternalFabric     = "External Fabric";
	    private const   string  strShowGroup_ExternalWorks      = "External Works";
 	    private const   string  strShowGroup_InternalFabric     = "Internal Fabric";
	    private const   string  strShowGroup_Kitchen            = "Kitchen";
	    /// <summary>
	    /// Roof Fabric and Roof Space share the word Roof, and External Fabric and External Works
	    /// share External. A match on the first word of a group caption cannot tell either pair
	    /// apart.
	    /// </summary>
	    private const   string  strShowGroup_RoofFabric         = "Roof Fabric";
	    private const   string  strShowGroup_RoofSpace          = "Roof Space";
        private const   string  strShowGroup_Services           = "Services";

        /// <summary>
        /// Captions for the house diagram views and the building component choices.
        /// </summary>
        private const   string  strShowExternalAttributes       = "ALL Exterior Attributes";
        /// <summary>
        /// The two ALL captions name whole diagram views. The twelve component captions that follow
        /// each name a single component choice.
        /// </summary>
        private const   string  strShowInternalAttributes       = "ALL Interior Attributes";
                                                                    
        /// <summary>
        /// Component captions mix plural and singular forms, such as Walls beside Chimney and WC.
        /// Text built from them cannot assume a trailing s.
        /// </summary>
        private const   string  strShowComponent_Wall           = "Walls";
        private const   string  strShowComponent_Door           = "Doors";
        private const   string  strShowComponent_Window         = "Windows";
        private const   string  strShowComponent_Chimney        = "Chimney";
        private const   string  strShowComponent_Ceiling        = "Ceilings";
        private const   string  strShowComponent_Floor          = "Floors";
        private const   string  strShowComponent_Security       = "Security";
        private const   string  strShowComponent_Lifts          = "Lifts";
        private const   string  strShowComponent_Electrical     = "Electrical";
        private const   string  strShowComponent_HeatingSystem  = "Heating System";
        private const   string  strShowComponent_Shower         = "Showers";
        /// <summary>
        /// This caption, WC, is also the last part of the Bathroom/WC group caption, so a search of
        /// displayed text for WC matches both.
        /// </summary>
        private const   string  strShowComponent_WC             = "WC";

        /// <summary>
        /// Layout sizes, in device-independent units.
        /// </summary>
        private const   double  dblWidthListView                = 275.0;
        /// <summary>
        /// Worked example: a 175-unit label beside a 200-unit short entry, with one 5-unit column
        /// gap, takes 175 + 5 + 200 = 380 units. Beside the 550-unit long entry the total is 730,
        /// and beside the 295-unit one it is 475.
        /// </summary>
        private const   double  dblWidthLabel                   = 175.0;
        private const   double  dblWidthEntryLongH              = 550.0;
        private const   double  dblWidthEntryLongP              = 295.0;
        private const   double  dblWidthEntryShort              = 200.0;
        /// <summary>
        /// At 150 units this is the only height among these sizes besides the 20-unit location
        /// height below. It is three quarters of the short entry width.
        /// </summary>
        private const   double  dblHeightEntry                  = 150.0;
        
        /// <summary>
        /// If the alpha and filter controls sit side by side with one 5-unit gap, they take 26 + 5
        /// + 240 = 271 units, just under the 275-unit list view width.
        /// </summary>
        private const   double  dblWidthAlpha                   = 26.0;
        private const   double  dblWidthFilter                  = 240.0;
        
        private const   double  dblLocationHeight               = 20.0;
        
        /// <summary>
        /// These are the general grid gaps: 4 units between rows and 5 between columns.
        /// </summary>
        private const   double  dblRowSpacing                   = 4.0;
        private const   double  dblColSpacing                   = 5.0;

        /// <summary>
        /// The photo grid's row gap of 6 is 2 units wider than the general 4, while its column gap
        /// of 5 matches the general one.
        /// </summary>
        private const   double  dblRowSpacingPhoto              = 6.0;
        private const   double  dblColSpacingPhoto              = 5.0;

        /// <summary>
        /// Opacity values range from 0.0, fully transparent, to 1.0, fully opaque. Selected items
        /// use 0.75, semi-shaded items use 0.25, and 0.00 hides the shading.
        /// </summary>
        private const   double  dblOpacitySemi                  = 0.25;
        /// <summary>
        /// At 0.75 a shading box lets a quarter of what lies beneath show through. At 0.25 three
        /// quarters shows through, and at 0.00 the box draws nothing, though it stays in the
        /// layout.
        /// </summary>
        private const   double  dblOpacityNone                  = 0.00;
        private const   double  dblOpacitySelected              = 0.75;
        
        /// <summary>
        /// Calculator buttons are dimmed to 0.25 when not selected and drawn fully opaque when
        /// selected.
        /// </summary>
        private const   double  dblCalcOpacityUnselected        = 0.25;
        /// <summary>
        /// Selected calculator buttons are four times as opaque as unselected ones, 1.00 against
        /// 0.25. The unselected value equals dblOpacitySemi.
        /// </summary>
        private const   double  dblCalcOpacitySelected          = 1.00;

        /// <summary>
        /// These strings match the identifiers of the quantity, cost and life entry fields declared
        /// below. Keep them in step if those fields are renamed.
        /// </summary>
        private const   string  strFieldNameQuantity            = "entQuantity";
        /// <summary>
        /// These strings match only on exact text, so a different case or a trailing space fails.
        /// They name the three entries that each have a calculator image declared beside them:
        /// quantity, cost and life.
        /// </summary>
        private const   string  strFieldNameCost                = "entCost";
        private const   string  strFieldNameLife                = "entLife";        

        /// <summary>
        /// Starts null, so any member access on it needs an assignment first or a
        /// NullReferenceException follows.
        /// </summary>
        private DralaVio.Core.Modules.PropertyAttribute               objModule                   = null;

        /// <summary>
        /// The EntityPropertyAttribute and EntityWork records both start null. Neither is created
        /// by its declaration.
        /// </summary>
        private EntityPropertyAttribute                                     objDataPropertyAttribute    = null;
        private EntityWork                                                  objDataWork                 = null;

        /// <summary>
        /// Both flags start false each time a page instance is created.
        /// </summary>
        private bool                                                        bInitialized                = false;
        private bool                                                        bPageSizeChanged            = false;

        /// <summary>
        /// Starts from the enum member whose value is 0, whatever that member is named.
        /// </summary>
        private PropertyAttribute.InputType                                 intInputType                = 0;

        /// <summary>
        /// Starts at 0, which is the first row index if used with a Xamarin.Forms Grid, since Grid
        /// rows are numbered from zero.
        /// </summary>
        private int                                                         intRow                      = 0;
        /// <summary>
        /// Both counts start at zero, the value they hold before anything is counted.
        /// </summary>
        private int                                                         intCountMatching            = 0;
        private int                                                         intCountRecorded            = 0;

        /// <summary>
        /// Holds a list of ButtonEx controls and starts null. Adding to it before a list is
        /// assigned throws a NullReferenceException.
        /// </summary>
        private List<ButtonEx>                                              lstFind                     = null;

        /// <summary>
        /// The selected list cell starts null, so code that reads its members must check for null
        /// while nothing is selected.
        /// </summary>
        private PropertyAttributeCellData                                   objSelectedItem             = null;
        /// <summary>
        /// Selection and photo counters start at zero, meaning nothing is selected and there are no
        /// photos.
        /// </summary>
        private int                                                         intSelectedItemNumber       = 0;
        private int                                                         intSelectedPhotoNumber      = 0;
        private int                                                         intNumPhotos                = 0;

        /// <summary>
        /// Unit cost starts at zero until a rate is applied.
        /// </summary>
        private double                                                      dblUnitCost                 = 0.0;

        /// <summary>
        /// Calculator state. It holds the field being calculated, the first operand, the pending
        /// operator and the second operand, all kept as text. It starts with no field and blank
        /// operands, which is the idle state.
        /// </summary>
        private PropertyAttribute.CalculatedField                           intCalculatedField          = PropertyAttribute.CalculatedField.None;
        private string                                                      strCalcValue1               = General.strBlank;
        private string                                                      strCalcOperator             = General.strBlank;        
        private string                                                      strCalcValue2               = General.strBlank;

        /// <summary>
        /// Last action and rate type start blank.
        /// </summary>
        private string                                                      strLastAction               = General.strBlank;
        private string                                                      strRateType                 = General.strBlank;        
        #region Class  Properties
            
        #region Class Properties for StackLayout
        /// <summary>
        /// The layout containers start null. objScrollViewContent is the only scrolling container
        /// among them, because a StackLayout does not scroll by itself.
        /// </summary>
        private StackLayout                             objStackLayoutMain                              = null;
        private StackLayout                             objStackLayoutLeft                              = null;
        private ScrollView                              objScrollViewContent                            = null;
        private StackLayout                             objStackLayoutContent                           = null;
        private StackLayout                             objStackLayoutRight                             = null;
        #endregion

        #region Class Properties for ToolBar  
        /// <summary>
        /// Toolbar items come as separator and item pairs for the external view, internal view,
        /// previous and next. Settings and help follow without separator fields, making ten
        /// ToolbarItem fields in all.
        /// </summary>
        private ToolbarItem                             objShowHouseExternalSeparator                   = null;
        private ToolbarItem                             objShowHouseExternal                            = null;
        private ToolbarItem                             objShowHouseInternalSeparator                   = null;
        private ToolbarItem                             objShowHouseInternal                            = null;        

        private ToolbarItem                             objGotoPrevSeparator                            = null;
        private ToolbarItem                             objGotoPrev                                     = null;        
        private ToolbarItem                             objGotoNextSeparator                            = null;
        private ToolbarItem                             objGotoNext                                     = null;        
        private ToolbarItem                             objSettings                                     = null;
        private ToolbarItem                             objShowHelp                                     = null;
        #endregion

        #region Class Properties for Grid
        /// <summary>
        /// There are eight grids, one per area of the page. Four of them, property attribute,
        /// maintenance, photo and blank, share their names with the four bool flags at the end of
        /// the field list.
        /// </summary>
        private Grid                                    objGridListView                                 = null;
        private Grid                                    objGridHeader                                   = null;
        private Grid                                    objGridPropertyAttribute                        = null;        
        private Grid                                    objGridMaintenance                              = null;        
        private Grid                                    objGridPhoto                                    = null;
        private Grid                                    objGridHouse                                    = null;
        private Grid                                    objGridBlank                                    = null;
        private Grid                                    objGridFooter                                   = null;
        #endregion

        #region Class Properties for Buttons etc.
        private ButtonEx                                btnFilter                                       = null;
        /// <summary>
        /// An ObservableCollection raises change notifications on add, remove and clear. A ListView
        /// that uses it as ItemsSource therefore shows those changes without a new assignment.
        /// </summary>
        private ListView                                lvAttributes                                    = null;
        private ObservableCollection<PropertyAttributeGroupData> lstGroupsLV                           = null;
        private Label                                   lblCountMatching                                = null;
        private Label                                   lblCountRecorded                                = null;
        /// <summary>
        /// Update mode and copy mode both start false.
        /// </summary>
        private             bool                        bModeUpdate                                     = false;
        private             bool                        bModeCopy                                       = false;

        /* Grid: Property Attribute */
        private Label                                   lblHeaderPropertyAttribute                      = null;

        private LabelEx                                 lblLocation                                     = null;
        private ButtonEx                                btnLocation                                     = null;

        private LabelEx                                 lblAttribute                                    = null;
        private EntryEx                                 entAttribute                                    = null;

        /// <summary>
        /// Four controls of different kinds can hold a value: a single-line EntryEx, a multi-line
        /// EditorEx, a DatePickerEx and a ButtonEx. btnValueVR sits beside them, and the
        /// intInputType field holds a PropertyAttribute.InputType value next to these controls.
        /// </summary>
        private LabelEx                                 lblValue                                        = null;
        private ButtonEx                                btnValueVR                                      = null;
        private EntryEx                                 entValue                                        = null;
        private EditorEx                                edValue                                         = null;
        private DatePickerEx                            dpValue                                         = null;
        private ButtonEx                                btnValue                                        = null;

        /// <summary>
        /// Comments fields appear twice, suffixed PA here and PM in the maintenance grid. Each set
        /// has its own button and editor, so text in one editor is not in the other unless it is
        /// copied across.
        /// </summary>
        private LabelEx                                 lblCommentsPA                                   = null;
        private ButtonEx                                btnCommentsPAVR                                 = null;
        private EditorEx                                edCommentsPA                                    = null;

        /* Grid: Maintenance */
        private LabelEx                                 lblValueNew                                     = null;
        /// <summary>
        /// New value, condition and priority are held by buttons, not entries, while action and the
        /// unit field use EntryEx controls.
        /// </summary>
        private ButtonEx                                btnValueNew                                     = null;

        private LabelEx                                 lblAction                                       = null;
        private EntryEx                                 entAction                                       = null;

        private LabelEx                                 lblCondition                                    = null;
        private ButtonEx                                btnCondition                                    = null;

        private LabelEx                                 lblPriority                                     = null;
        private ButtonEx                                btnPriority                                     = null;

        private LabelEx                                 lblUOM                                          = null;
        private EntryEx                                 entUOM                                          = null;

        /// <summary>
        /// Quantity, cost and life each have the same four-part set: a label, a VR button, an entry
        /// and a calculator image.
        /// </summary>
        private LabelEx                                 lblQuantity                                     = null;
        private ButtonEx                                btnQuantityVR                                   = null;
        private EntryEx                                 entQuantity                                     = null;
        private ImageEx                                 imgQuantityCalc                                 = null;

        private LabelEx                                 lblCost                                         = null;
        private ButtonEx                                btnCostVR                                       = null;
        private EntryEx                                 entCost                                         = null;
        private ImageEx                                 imgCostCalc                                     = null;
        
        private LabelEx                                 lblLife                                         = null;
        private ButtonEx                                btnLifeVR                                       = null;
        private EntryEx                                 entLife                                         = null;
        private ImageEx                                 imgLifeCalc                                     = null;
        
        /// <summary>
        /// The action date has its own DatePickerEx, separate from dpValue above, so each date is
        /// held independently.
        /// </summary>
        private LabelEx                                 lblActionDate                                   = null;
        private DatePickerEx                            dpActionDate                                    = null;

        private LabelEx                                 lblCommentsPM                                   = null;
        private ButtonEx                                btnCommentsPMVR                                 = null;
        private EditorEx                                edCommentsPM                                    = null;

        private LabelEx                                 lblCompleted                                    = null;
        /// <summary>
        /// A Xamarin.Forms Switch starts with IsToggled false unless it is set.
        /// </summary>
        private Switch                                  swCompleted                                     = null;

        #region Calculator
        /// <summary>
        /// One BoxView for calculator shading, plus seventeen buttons: ten digits, the decimal
        /// point, equals, four operators and clear.
        /// </summary>
        private BoxView                                 objShadingCalc                                  = null;
        
        private ButtonEx                                btnCalc0                                        = null;
        private ButtonEx                                btnCalc1                                        = null;
        private ButtonEx                                btnCalc2                                        = null;
        private ButtonEx                                btnCalc3                                        = null;
        private ButtonEx                                btnCalc4                                        = null;
        private ButtonEx                                btnCalc5                                        = null;
        private ButtonEx                                btnCalc6                                        = null;
        private ButtonEx                                btnCalc7                                        = null;
        private ButtonEx                                btnCalc8                                        = null;
        private ButtonEx                                btnCalc9                                        = null;
        private ButtonEx                                btnCalcDecimalPoint                             = null;
        private ButtonEx                                btnCalcEquals                                   = null;
        private ButtonEx                                btnCalcPlus                                     = null;
        private ButtonEx                                btnCalcMinus                                    = null;
        private ButtonEx                                btnCalcMultiply                                 = null;
        private ButtonEx                                btnCalcDivide                                   = null;
        private ButtonEx                                btnCalcClear                                    = null;
        #endregion

        /* Grid: Photo */
        private Label                                   lblHeaderPhoto                                  = null;

        /// <summary>
        /// The photo grid has a file name entry and a description entry, with two buttons for
        /// getting an image: btnCamera and btnSelectPhoto.
        /// </summary>
        private Label                                   lblFileName                                     = null;
        private EntryEx                                 entFileName                                     = null;        

        private Label                                   lblDescription                                  = null;        
        private EntryEx                                 entDescription                                  = null;

        private ButtonEx                                btnCamera                                       = null;        
        private ButtonEx                                btnSelectPhoto                                  = null;

        /// <summary>
        /// The frame wraps the photo image. The attachment list starts null, so its Count cannot be
        /// read until a list is assigned.
        /// </summary>
        private FrameEx                                 fraPhoto                                        = null;
        private ImageEx                                 imgPhoto                                        = null;
        private List<EntityAttachment>                  lstAttachment                                   = null;

        /* Grid: House */
        private FrameEx                                 fraHouseExternal                                = null;
        /// <summary>
        /// The external and internal diagrams each have a frame, an image and a list of BoxViewEx
        /// overlays. Because the lists are separate, changing one leaves the other as it was.
        /// </summary>
        private ImageEx                                 imgHouseExternal                                = null;
        private List<BoxViewEx>                         lstOverlayExternal                              = null;

        private FrameEx                                 fraHouseInternal                                = null;
        private ImageEx                                 imgHouseInternal                                = null;
        private List<BoxViewEx>                         lstOverlayInternal                              = null;

        /// <summary>
        /// The page has one tap recognizer field, not one per overlay.
        /// </summary>
        private TapGestureRecognizer                    objTap                                          = null;


        /// <summary>
        /// bShowExternal starts false. The overlay switch below is a Switch, whose IsToggled also
        /// starts false unless it is set.
        /// </summary>
        private bool                                    bShowExternal                                   = false;
        private LabelEx                                 lblShowHouseOverlays                            = null;
        private Switch                                  swShowHouseOverlays                             = null;

        /* Grid: Blank */
        private ButtonEx                                btnGeneralInfo                                  = null;
        /// <summary>
        /// Together with btnGeneralInfo above, ten buttons here carry filter and selection names,
        /// and three more carry save, new and delete.
        /// </summary>
        private ButtonEx                                btnNROSH                                        = null;

        private ButtonEx                                btnAllAttributes                                = null;
        private ButtonEx                                btnPropertyAttributes                           = null;
        private ButtonEx                                btnMaintenance                                  = null;

        private ButtonEx                                btnRecorded                                     = null;
        private ButtonEx                                btnNotRecorded                                  = null;
        private ButtonEx                                btnNonCore                                      = null;

        private ButtonEx                                btnSelectAll                                    = null;
        private ButtonEx                                btnUnselectAll                                  = null;

        private ButtonEx                                btnSave                                         = null;
        private ButtonEx                                btnNew                                          = null;
        private ButtonEx                                btnDelete                                       = null;

        /* Grid: Footer */
        private ActivityIndicator                       objIndicator                                    = null;
        /// <summary>
        /// The footer pairs an ActivityIndicator with a status label. An ActivityIndicator shows
        /// its spinner only while IsRunning is true.
        /// </summary>
        private Label                                   lblStatus                                       = null;
        #endregion
        
        #region Class Properties for Debug 'Overlay' 
        /// <summary>
        /// The debug overlay has one model box and nine labels for its size, translation, rotation
        /// and anchor values. In Xamarin.Forms, Rotation is in degrees, and AnchorX and AnchorY run
        /// from 0 to 1, with 0.5, the centre, as the default pivot.
        /// </summary>
        private BoxViewEx                               objOverlayModel                                 = null;
        
        private LabelEx                                 lblWidth                                        = null;
        private LabelEx                                 lblHeight                                       = null;

        private LabelEx                                 lblTranslationX                                 = null;
        private LabelEx                                 lblTranslationY                                 = null;

        private LabelEx                                 lblRotation                                     = null;

        private LabelEx                                 lblRotationX                                    = null;
        private LabelEx                                 lblAnchorX                                      = null;

        private LabelEx                                 lblRotationY                                    = null;
        private LabelEx                                 lblAnchorY                                      = null;

        /// <summary>
        /// A Xamarin.Forms Slider defaults to a Minimum of 0 and a Maximum of 1. Raising both above
        /// 1 needs Maximum set first, because a Minimum above Maximum throws.
        /// </summary>
        private Slider                                  slModel                                         = null;
        private EntryEx                                 entModel                                        = null;

        /// <summary>
        /// The adjustment type is a plain int, not an enum, so it can hold any integer.
        /// </summary>
        private	int                                     intAdjustmentType                               = 0;
        private bool                                    bEntModelUpdate                                 = false;

        /// <summary>
        /// The four visibility flags start false, one for each grid of the same name: property
        /// attribute, maintenance, photo and blank.
        /// </summary>
        private bool                                    bPropertyAttributeVisible                       = false;
        private bool                                    bMaintenanceVisible                             = false;
        private bool                                    bPhotoVisible                                   = false;
        private bool                                    bBlankVisible                                   = false;
        #endregion
        #endregion
        #region Class  Methods
        #region Class Methods for DeBug
       
        #endregion
        #region Class Methods for Appearing/Disappearing
        /// <summary>
        /// Xamarin.Forms calls OnAppearing each time the page comes into view, including a return
        /// from a page pushed over it. The registration is therefore renewed on every return.
        /// </summary>
        protected override void OnAppearing()
        {           
            // The base implementation is called before the page registers itself.
            base.OnAppearing();

            // Registers this page as the current module page while it is on screen, so shared
            // user-interface code can reach it. It is cleared again in OnDisappearing.
            DralaVio.Common.UserInterface.ModulePage  = this;            
        }
        /// <summary>
        /// OnDisappearing also runs when another page is pushed on top. ModulePage stays null for
        /// as long as that page covers this one.
        /// </summary>
        protected override void OnDisappearing()
        {
            // The base implementation is called before the shared reference is cleared.
            base.OnDisappearing();

            // Clears the shared reference so nothing reaches this page through it while the page
            // is not shown. If another page has registered itself in the meantime, this also
            // clears that page's registration.
            DralaVio.Common.UserInterface.ModulePage  = null;
        }
        //==========================================================
        protected void RefreshDetailPage()
        {
            // While PhotoListRefresh is false the method does nothing and raises no alert. The
            // flag is read but not reset here, so each call made while it stays true refreshes the
            // detail page again.
            if (DralaVio.Core.Modules.General.PhotoListRefresh == true)
            {
                // Any failure is reported to the user through the error alert and is not rethrown.
                // This includes a NullReferenceException when no detail page is registered. A
                // failed refresh therefore never takes down this page.
                try
                {
                    // Removes the photo selection before the detail view runs its appearing logic.
                    // That logic then rebuilds from an unselected state and does not keep a
                    // selection that points into the old photo list.
                    DralaVio.Common.UserInterface.DetailPage.UnselectPhoto();
                    // This runs only after UnselectPhoto returns. If UnselectPhoto throws, the
                    // catch is entered and the appearing logic is skipped for that call.
                    DralaVio.Common.UserInterface.DetailPage.OnAppearing_Execute();
                }
                catch (Exception objException)
                {
                    // Reports the method name and this file's name along with the exception
                    // details, so the alert shows where the failure came from.
                    DralaVio.Common.UserInterface.Alert_ErrorMessage("RefreshDetailPage()", strClassName, objException.Message, objException.StackTrace);
                }
            }
        }
        #endregion
        #region Class Methods for ListView Events
       
        #endregion
        #region Class Methods for Fill Attribute Grid
  
        #endregion
        #region Class Methods for Events

        #endregion
        #region Class Methods for Image Events
       
        #endregion

        #region Class Methods for Save etc.
 
        #endregion
        #endregion
        #endregion
    }
}
