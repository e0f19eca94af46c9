/*
 * Declares the state of one part of a Xamarin.Forms ContentPage that collects a form with a start
 * section, six appliance sections, an end section with a tenant signature and a separate view for
 * one selected photo. Most fields hold references to controls and grids, grouped section by
 * section. Each appliance block has the same shape: a presence switch, detail entries and pickers,
 * helper buttons, and three photo slots. The shown methods are the page lifecycle overrides. They
 * register the page in UserInterface.ModulePage when it appears and clear that reference when it
 * disappears, so the value is non-null only while the page is on screen.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using DralaVio.Core;
using DralaVio.Core.Modules;
using DralaVio.Common;
using DralaVio.Access;
using DralaVio.Access.Entities;
using VariableRow = DralaVio.Access.Entities.EntityWhiteGoods;

namespace DralaVio.Pages
{
    public partial class ModuleWhiteGoods : ContentPage
    {
        /// <summary>
        /// Holds the file's own name as text; as a public const its value is compiled into any code
        /// that reads it.
        /// </summary>
        public const string strClassName = "ModuleWhiteGoods.xaml.cs";
        /// <summary>
        /// 0.125 is one eighth, and eight steps take a value from 0 to 1.0, the top of a
        /// Xamarin.Forms ProgressBar range; 0.125 is exact in binary floating point, so adding it
        /// eight times gives exactly 1.0 with no rounding drift.
        /// </summary>
        private const double dblProgressStep = 0.125;
        /// <summary>
        /// Spacing and padding are in Xamarin.Forms device-independent units, not physical pixels.
        /// </summary>
        private const double dblRowSpacing = 5d;
        private const double dblColSpacing = 5d;
        private const double dblPadding = 10d;
        /// <summary>
        /// These five widths are ints, while the widths that follow are doubles; both are
        /// device-independent units.
        /// </summary>
        private const int intWidthNav = 90;
        private const int intWidthSelect = 75;
        private const int intWidthCamera = 100;
        private const int intWidthCommand = 100;
        private const int intWidthStatus = 180;
        /// <summary>
        /// Fixed widths for labels and input controls; the picker and the long entry share the same
        /// 550 value.
        /// </summary>
        private const double dblWidthLabel = 200d;
        private const double dblWidthPicker = 550d;
        private const double dblWidthEntryLong = 550d;
        private const double dblWidthEntryShort = 175d;
        private const double dblWidthEntryTelephone = 275d;
        private const double dblWidthDatePicker = 175d;
        private const double dblWidthPhoto = 180d;
        private const double dblHeightEditor = 150d;
        /// <summary>
        /// Has the same value as dblHeightEditor but is a separate constant, so changing one height
        /// leaves the other as it is.
        /// </summary>
        private const double dblHeightEditor_FileName = 150d;
        /// <summary>
        /// Eighteen photo description texts follow, three per appliance for six appliances,
        /// numbered (1) to (3) like the three photo slots in each appliance block below.
        /// </summary>
        private const string strPhotoDescription_Cooker1 = "Cooker (1)";
        private const string strPhotoDescription_Cooker2 = "Cooker (2)";
        private const string strPhotoDescription_Cooker3 = "Cooker (3)";
        private const string strPhotoDescription_DishWasher1 = "Dish Washer (1)";
        private const string strPhotoDescription_DishWasher2 = "Dish Washer (2)";
        private const string strPhotoDescription_DishWasher3 = "Dish Washer (3)";
        private const string strPhotoDescription_FridgeFreezer1 = "Fridge Freezer (1)";
        private const string strPhotoDescription_FridgeFreezer2 = "Fridge Freezer (2)";
        private const string strPhotoDescription_FridgeFreezer3 = "Fridge Freezer (3)";
        private const string strPhotoDescription_SeparateFreezer1 = "Separate Freezer (1)";
        private const string strPhotoDescription_SeparateFreezer2 = "Separate Freezer (2)";
        private const string strPhotoDescription_SeparateFreezer3 = "Separate Freezer (3)";
        private const string strPhotoDescription_WashingMachine1 = "Washing Machine (1)";
        private const string strPhotoDescription_WashingMachine2 = "Washing Machine (2)";
        private const string strPhotoDescription_WashingMachine3 = "Washing Machine (3)";
        private const string strPhotoDescription_TumbleDryer1 = "Tumble Dryer (1)";
        private const string strPhotoDescription_TumbleDryer2 = "Tumble Dryer (2)";
        private const string strPhotoDescription_TumbleDryer3 = "Tumble Dryer (3)";
        /// <summary>
        /// Module object whose nested PartIndex type is also the type of intPartIndex.
        /// </summary>
        private WhiteGoods objModule;
        /// <summary>
        /// Typed through the VariableRow alias for EntityWhiteGoods, so the entity type behind this
        /// field is set only in that using line.
        /// </summary>
        private VariableRow objData;
        /// <summary>
        /// Holds attachment entities as an IList, so any list implementation can be assigned; it
        /// stays null until assigned.
        /// </summary>
        private IList<EntityAttachment> lstAttachment;
        /// <summary>
        /// C# sets these flags to false and intRow to 0 when the page object is created, until code
        /// assigns them.
        /// </summary>
        private bool bInitialized;
        private bool bEditMode;
        private bool bChangeSignature;
        private int intRow;
        /// <summary>
        /// Starts at the default value of WhiteGoods.PartIndex until it is assigned.
        /// </summary>
        private WhiteGoods.PartIndex intPartIndex;



        /// <summary>
        /// Three layout containers: two stack layouts and a scroll view. A ScrollView takes one
        /// Content child, so a stack layout is the usual way to let several sections scroll
        /// together.
        /// </summary>
        private StackLayout objStackLayoutContent;
        private ScrollView objScrollViewContent;
        private StackLayout objStackLayoutMain;

        /// <summary>
        /// Toolbar entries for settings and help; they appear only after they are added to the
        /// page's ToolbarItems collection.
        /// </summary>
        private ToolbarItem objSettings;
        private ToolbarItem objShowHelp;

        /// <summary>
        /// Grid for the navigation row; eight navigation buttons are declared below, from
        /// btnNavStart through btnNav1 to btnNav6 to btnNavEnd.
        /// </summary>
        private Grid objGridNav;

        /// <summary>
        /// Grid for the start section, whose labels and entries are declared from lblHeaderStart
        /// on.
        /// </summary>
        private Grid objGridStart;

        /// <summary>
        /// Six main grids numbered like lblHeader1 to lblHeader6. The appliance blocks below run in
        /// this order: Cooker, Dish Washer, Fridge Freezer, Separate Freezer, Washing Machine,
        /// Tumble Dryer.
        /// </summary>
        private Grid objGridMain1;
        private Grid objGridMain2;
        private Grid objGridMain3;
        private Grid objGridMain4;
        private Grid objGridMain5;
        private Grid objGridMain6;

        /// <summary>
        /// Six appliance grids, numbered the same way as the main grids above.
        /// </summary>
        private Grid objGridAppliance1;
        private Grid objGridAppliance2;
        private Grid objGridAppliance3;
        private Grid objGridAppliance4;
        private Grid objGridAppliance5;
        private Grid objGridAppliance6;

        /// <summary>
        /// Six photo grids, one number per appliance. Each matching block declares three photo
        /// slots.
        /// </summary>
        private Grid objGridPhoto1;
        private Grid objGridPhoto2;
        private Grid objGridPhoto3;
        private Grid objGridPhoto4;
        private Grid objGridPhoto5;
        private Grid objGridPhoto6;

        /// <summary>
        /// Grid for the end section with disclaimer and signature controls.
        /// </summary>
        private Grid objGridEnd;

        /// <summary>
        /// Grid for the single selected-photo view, declared from lblHeaderPhotoSelected on.
        /// </summary>
        private Grid objGridPhotoSelected;

        /// <summary>
        /// Footer grid; the save and email buttons and the status controls are declared alongside
        /// it.
        /// </summary>
        private Grid objGridFooter;

        /// <summary>
        /// Eight navigation buttons, one for each section grid: start, six appliances, end.
        /// </summary>
        private ButtonEx btnNavStart;
        private ButtonEx btnNav1;
        private ButtonEx btnNav2;
        private ButtonEx btnNav3;
        private ButtonEx btnNav4;
        private ButtonEx btnNav5;
        private ButtonEx btnNav6;
        private ButtonEx btnNavEnd;
        /// <summary>
        /// Command buttons sized by intWidthCommand, one for save and one for email.
        /// </summary>
        private ButtonEx btnSave;
        private ButtonEx btnEmail;

        /// <summary>
        /// Status controls. A ProgressBar value runs from 0 to 1, which eight dblProgressStep
        /// increments fill exactly.
        /// </summary>
        private ProgressBarEx pbStatus;
        private Label lblStatus;

        /// <summary>
        /// Start section: one heading and five label-and-entry pairs, for surveyor, organisation
        /// and three tenant contact fields.
        /// </summary>
        private Label lblHeaderStart;
        private Label lblSurveyorName;
        private Label lblOrganisationName;
        private Label lblTenantName;
        private Label lblTenantTelephone;
        private Label lblTenantEmail;
        private EntryEx entSurveyorName;
        private EntryEx entOrganisationName;
        private EntryEx entTenantName;
        private EntryEx entTenantTelephone;
        private EntryEx entTenantEmail;

        /// <summary>
        /// Cooker block. Each of the six appliance blocks declares the same set of fields in the
        /// same order, so a field added to one block needs a counterpart in each of the others.
        /// </summary>
        private Label lblHeader1;
        private Label lblCooker_Present;
        private Label lblCooker_Manufacturer;
        private Label lblCooker_Model;
        private Label lblCooker_PurchaseDate;
        private Label lblCooker_WarrantyPeriod;
        private Label lblCooker_ExtendedWarrantyPeriod;
        private Label lblCooker_RepairsDuringLastYear;
        private Label lblCooker_DentsAndScratches;
        private Label lblCooker_MovingArrangements;
        /// <summary>
        /// A plain Xamarin.Forms Switch rather than an extended control; its IsToggled value is a
        /// bool.
        /// </summary>
        private Switch swCooker_Present;
        private EntryEx entCooker_Manufacturer;
        private EntryEx entCooker_Model;
        /// <summary>
        /// The purchase date is a date picker. A Xamarin.Forms DatePicker always holds a date value
        /// and has no empty state.
        /// </summary>
        private DatePickerEx dpCooker_PurchaseDate;
        /// <summary>
        /// Both warranty periods are buttons instead of entries, unlike the other text fields in
        /// the block.
        /// </summary>
        private ButtonEx btnCooker_WarrantyPeriod;
        private ButtonEx btnCooker_ExtendedWarrantyPeriod;
        private EntryEx entCooker_RepairsDuringLastYear;
        private EntryEx entCooker_DentsAndScratches;
        private EntryEx entCooker_MovingArrangements;
        /// <summary>
        /// Five more buttons, each named after a field above: manufacturer, purchase date, repairs,
        /// dents and scratches, and moving arrangements.
        /// </summary>
        private ButtonEx btnCooker_Manufacturer;
        private ButtonEx btnCooker_PurchaseDate;
        private ButtonEx btnCooker_RepairsDuringLastYear;
        private ButtonEx btnCooker_DentsAndScratches;
        private ButtonEx btnCooker_MovingArrangements;
        /// <summary>
        /// Four column headings for the photo area: header, file name, description and image.
        /// </summary>
        private Label lblCooker_PhotoHeader;
        private Label lblCooker_PhotoFileName;
        private Label lblCooker_PhotoDescription;
        private Label lblCooker_PhotoImage;
        /// <summary>
        /// Photo slot 1: a select button, a camera button, a file-name editor, a description entry
        /// and an image inside a frame; slots 2 and 3 repeat this set of six controls.
        /// </summary>
        private ButtonEx btnCooker_SelectPhoto1;
        private ButtonEx btnCooker_Camera1;
        /// <summary>
        /// An editor, sized by dblHeightEditor_FileName, holds the file name; editors show several
        /// lines of text.
        /// </summary>
        private EditorEx edCooker_PhotoFileName1;
        private EntryEx entCooker_PhotoDescription1;
        private FrameEx fraCooker_Photo1;
        private ImageEx imgCooker_Photo1;
        /// <summary>
        /// Photo slot 2, same six controls as slot 1.
        /// </summary>
        private ButtonEx btnCooker_SelectPhoto2;
        private ButtonEx btnCooker_Camera2;
        private EditorEx edCooker_PhotoFileName2;
        private EntryEx entCooker_PhotoDescription2;
        private FrameEx fraCooker_Photo2;
        private ImageEx imgCooker_Photo2;
        /// <summary>
        /// Photo slot 3, the last of the three.
        /// </summary>
        private ButtonEx btnCooker_SelectPhoto3;
        private ButtonEx btnCooker_Camera3;
        private EditorEx edCooker_PhotoFileName3;
        private EntryEx entCooker_PhotoDescription3;
        private FrameEx fraCooker_Photo3;
        private ImageEx imgCooker_Photo3;

        /// <summary>
        /// Dish Washer block, the same shape as the Cooker block, numbered 2.
        /// </summary>
        private Label lblHeader2;
        private Label lblDishWasher_Present;
        private Label lblDishWasher_Manufacturer;
        private Label lblDishWasher_Model;
        private Label lblDishWasher_PurchaseDate;
        private Label lblDishWasher_WarrantyPeriod;
        private Label lblDishWasher_ExtendedWarrantyPeriod;
        private Label lblDishWasher_RepairsDuringLastYear;
        private Label lblDishWasher_DentsAndScratches;
        private Label lblDishWasher_MovingArrangements;
        private Switch swDishWasher_Present;
        private EntryEx entDishWasher_Manufacturer;
        private EntryEx entDishWasher_Model;
        private DatePickerEx dpDishWasher_PurchaseDate;
        private ButtonEx btnDishWasher_WarrantyPeriod;
        private ButtonEx btnDishWasher_ExtendedWarrantyPeriod;
        private EntryEx entDishWasher_RepairsDuringLastYear;
        private EntryEx entDishWasher_DentsAndScratches;
        private EntryEx entDishWasher_MovingArrangements;
        private ButtonEx btnDishWasher_Manufacturer;
        private ButtonEx btnDishWasher_PurchaseDate;
        private ButtonEx btnDishWasher_RepairsDuringLastYear;
        private ButtonEx btnDishWasher_DentsAndScratches;
        private ButtonEx btnDishWasher_MovingArrangements;
        private Label lblDishWasher_PhotoHeader;
        private Label lblDishWasher_PhotoFileName;
        private Label lblDishWasher_PhotoDescription;
        private Label lblDishWasher_PhotoImage;
        /// <summary>
        /// Dish Washer photo slots 1 to 3, each with six controls.
        /// </summary>
        private ButtonEx btnDishWasher_SelectPhoto1;
        private ButtonEx btnDishWasher_Camera1;
        private EditorEx edDishWasher_PhotoFileName1;
        private EntryEx entDishWasher_PhotoDescription1;
        private FrameEx fraDishWasher_Photo1;
        private ImageEx imgDishWasher_Photo1;
        private ButtonEx btnDishWasher_SelectPhoto2;
        private ButtonEx btnDishWasher_Camera2;
        private EditorEx edDishWasher_PhotoFileName2;
        private EntryEx entDishWasher_PhotoDescription2;
        private FrameEx fraDishWasher_Photo2;
        private ImageEx imgDishWasher_Photo2;
        private ButtonEx btnDishWasher_SelectPhoto3;
        private ButtonEx btnDishWasher_Camera3;
        private EditorEx edDishWasher_PhotoFileName3;
        private EntryEx entDishWasher_PhotoDescription3;
        private FrameEx fraDishWasher_Photo3;
        private ImageEx imgDishWasher_Photo3;

        /// <summary>
        /// Fridge Freezer block, numbered 3, the same shape as the Cooker block.
        /// </summary>
        private Label lblHeader3;
        private Label lblFridgeFreezer_Present;
        private Label lblFridgeFreezer_Manufacturer;
        private Label lblFridgeFreezer_Model;
        private Label lblFridgeFreezer_PurchaseDate;
        private Label lblFridgeFreezer_WarrantyPeriod;
        private Label lblFridgeFreezer_ExtendedWarrantyPeriod;
        private Label lblFridgeFreezer_RepairsDuringLastYear;
        private Label lblFridgeFreezer_DentsAndScratches;
        private Label lblFridgeFreezer_MovingArrangements;
        private Switch swFridgeFreezer_Present;
        private EntryEx entFridgeFreezer_Manufacturer;
        private EntryEx entFridgeFreezer_Model;
        private DatePickerEx dpFridgeFreezer_PurchaseDate;
        private ButtonEx btnFridgeFreezer_WarrantyPeriod;
        private ButtonEx btnFridgeFreezer_ExtendedWarrantyPeriod;
        private EntryEx entFridgeFreezer_RepairsDuringLastYear;
        private EntryEx entFridgeFreezer_DentsAndScratches;
        private EntryEx entFridgeFreezer_MovingArrangements;
        private ButtonEx btnFridgeFreezer_Manufacturer;
        private ButtonEx btnFridgeFreezer_PurchaseDate;
        private ButtonEx btnFridgeFreezer_RepairsDuringLastYear;
        private ButtonEx btnFridgeFreezer_DentsAndScratches;
        private ButtonEx btnFridgeFreezer_MovingArrangements;
        private Label lblFridgeFreezer_PhotoHeader;
        private Label lblFridgeFreezer_PhotoFileName;
        private Label lblFridgeFreezer_PhotoDescription;
        private Label lblFridgeFreezer_PhotoImage;
        /// <summary>
        /// Fridge Freezer photo slots, matching the three Fridge Freezer description constants.
        /// </summary>
        private ButtonEx btnFridgeFreezer_SelectPhoto1;
        private ButtonEx btnFridgeFreezer_Camera1;
        private EditorEx edFridgeFreezer_PhotoFileName1;
        private EntryEx entFridgeFreezer_PhotoDescription1;
        private FrameEx fraFridgeFreezer_Photo1;
        private ImageEx imgFridgeFreezer_Photo1;
        private ButtonEx btnFridgeFreezer_SelectPhoto2;
        private ButtonEx btnFridgeFreezer_Camera2;
        private EditorEx edFridgeFreezer_PhotoFileName2;
        private EntryEx entFridgeFreezer_PhotoDescription2;
        private FrameEx fraFridgeFreezer_Photo2;
        private ImageEx imgFridgeFreezer_Photo2;
        private ButtonEx btnFridgeFreezer_SelectPhoto3;
        private ButtonEx btnFridgeFreezer_Camera3;
        private EditorEx edFridgeFreezer_PhotoFileName3;
        private EntryEx entFridgeFreezer_PhotoDescription3;
        private FrameEx fraFridgeFreezer_Photo3;
        private ImageEx imgFridgeFreezer_Photo3;

        /// <summary>
        /// Separate Freezer block, numbered 4, the same shape as the Cooker block.
        /// </summary>
        private Label lblHeader4;
        private Label lblSeparateFreezer_Present;
        private Label lblSeparateFreezer_Manufacturer;
        private Label lblSeparateFreezer_Model;
        private Label lblSeparateFreezer_PurchaseDate;
        private Label lblSeparateFreezer_WarrantyPeriod;
        private Label lblSeparateFreezer_ExtendedWarrantyPeriod;
        private Label lblSeparateFreezer_RepairsDuringLastYear;
        private Label lblSeparateFreezer_DentsAndScratches;
        private Label lblSeparateFreezer_MovingArrangements;
        private Switch swSeparateFreezer_Present;
        private EntryEx entSeparateFreezer_Manufacturer;
        private EntryEx entSeparateFreezer_Model;
        private DatePickerEx dpSeparateFreezer_PurchaseDate;
        private ButtonEx btnSeparateFreezer_WarrantyPeriod;
        private ButtonEx btnSeparateFreezer_ExtendedWarrantyPeriod;
        private EntryEx entSeparateFreezer_RepairsDuringLastYear;
        private EntryEx entSeparateFreezer_DentsAndScratches;
        private EntryEx entSeparateFreezer_MovingArrangements;
        private ButtonEx btnSeparateFreezer_Manufacturer;
        private ButtonEx btnSeparateFreezer_PurchaseDate;
        private ButtonEx btnSeparateFreezer_RepairsDuringLastYear;
        private ButtonEx btnSeparateFreezer_DentsAndScratches;
        private ButtonEx btnSeparateFreezer_MovingArrangements;
        private Label lblSeparateFreezer_PhotoHeader;
        private Label lblSeparateFreezer_PhotoFileName;
        private Label lblSeparateFreezer_PhotoDescription;
        private Label lblSeparateFreezer_PhotoImage;
        /// <summary>
        /// Separate Freezer photo slots 1 to 3.
        /// </summary>
        private ButtonEx btnSeparateFreezer_SelectPhoto1;
        private ButtonEx btnSeparateFreezer_Camera1;
        private EditorEx edSeparateFreezer_PhotoFileName1;
        private EntryEx entSeparateFreezer_PhotoDescription1;
        private FrameEx fraSeparateFreezer_Photo1;
        private ImageEx imgSeparateFreezer_Photo1;
        private ButtonEx btnSeparateFreezer_SelectPhoto2;
        private ButtonEx btnSeparateFreezer_Camera2;
        private EditorEx edSeparateFreezer_PhotoFileName2;
        private EntryEx entSeparateFreezer_PhotoDescription2;
        private FrameEx fraSeparateFreezer_Photo2;
        private ImageEx imgSeparateFreezer_Photo2;
        private ButtonEx btnSeparateFreezer_SelectPhoto3;
        private ButtonEx btnSeparateFreezer_Camera3;
        private EditorEx edSeparateFreezer_PhotoFileName3;
        private EntryEx entSeparateFreezer_PhotoDescription3;
        private FrameEx fraSeparateFreezer_Photo3;
        private ImageEx imgSeparateFreezer_Photo3;

        /// <summary>
        /// Washing Machine block, numbered 5, the same shape as the Cooker block.
        /// </summary>
        private Label lblHeader5;
        private Label lblWashingMachine_Present;
        private Label lblWashingMachine_Manufacturer;
        private Label lblWashingMachine_Model;
        private Label lblWashingMachine_PurchaseDate;
        private Label lblWashingMachine_WarrantyPeriod;
        private Label lblWashingMachine_ExtendedWarrantyPeriod;
        private Label lblWashingMachine_RepairsDuringLastYear;
        private Label lblWashingMachine_DentsAndScratches;
        private Label lblWashingMachine_MovingArrangements;
        private Switch swWashingMachine_Present;
        private EntryEx entWashingMachine_Manufacturer;
        private EntryEx entWashingMachine_Model;
        private DatePickerEx dpWashingMachine_PurchaseDate;
        private ButtonEx btnWashingMachine_WarrantyPeriod;
        private ButtonEx btnWashingMachine_ExtendedWarrantyPeriod;
        private EntryEx entWashingMachine_RepairsDuringLastYear;
        private EntryEx entWashingMachine_DentsAndScratches;
        private EntryEx entWashingMachine_MovingArrangements;
        private ButtonEx btnWashingMachine_Manufacturer;
        private ButtonEx btnWashingMachine_PurchaseDate;
        private ButtonEx btnWashingMachine_RepairsDuringLastYear;
        private ButtonEx btnWashingMachine_DentsAndScratches;
        private ButtonEx btnWashingMachine_MovingArrangements;
        private Label lblWashingMachine_PhotoHeader;
        private Label lblWashingMachine_PhotoFileName;
        private Label lblWashingMachine_PhotoDescription;
        private Label lblWashingMachine_PhotoImage;
        /// <summary>
        /// Washing Machine photo slots 1 to 3.
        /// </summary>
        private ButtonEx btnWashingMachine_SelectPhoto1;
        private ButtonEx btnWashingMachine_Camera1;
        private EditorEx edWashingMachine_PhotoFileName1;
        private EntryEx entWashingMachine_PhotoDescription1;
        private FrameEx fraWashingMachine_Photo1;
        private ImageEx imgWashingMachine_Photo1;
        private ButtonEx btnWashingMachine_SelectPhoto2;
        private ButtonEx btnWashingMachine_Camera2;
        private EditorEx edWashingMachine_PhotoFileName2;
        private EntryEx entWashingMachine_PhotoDescription2;
        private FrameEx fraWashingMachine_Photo2;
        private ImageEx imgWashingMachine_Photo2;
        private ButtonEx btnWashingMachine_SelectPhoto3;
        private ButtonEx btnWashingMachine_Camera3;
        private EditorEx edWashingMachine_PhotoFileName3;
        private EntryEx entWashingMachine_PhotoDescription3;
        private FrameEx fraWashingMachine_Photo3;
        private ImageEx imgWashingMachine_Photo3;

        /// <summary>
        /// Tumble Dryer block, numbered 6, the last of the six appliance blocks.
        /// </summary>
        private Label lblHeader6;
        private Label lblTumbleDryer_Present;
        private Label lblTumbleDryer_Manufacturer;
        private Label lblTumbleDryer_Model;
        private Label lblTumbleDryer_PurchaseDate;
        private Label lblTumbleDryer_WarrantyPeriod;
        private Label lblTumbleDryer_ExtendedWarrantyPeriod;
        private Label lblTumbleDryer_RepairsDuringLastYear;
        private Label lblTumbleDryer_DentsAndScratches;
        private Label lblTumbleDryer_MovingArrangements;
        private Switch swTumbleDryer_Present;
        private EntryEx entTumbleDryer_Manufacturer;
        private EntryEx entTumbleDryer_Model;
        private DatePickerEx dpTumbleDryer_PurchaseDate;
        private ButtonEx btnTumbleDryer_WarrantyPeriod;
        private ButtonEx btnTumbleDryer_ExtendedWarrantyPeriod;
        private EntryEx entTumbleDryer_RepairsDuringLastYear;
        private EntryEx entTumbleDryer_DentsAndScratches;
        private EntryEx entTumbleDryer_MovingArrangements;
        private ButtonEx btnTumbleDryer_Manufacturer;
        private ButtonEx btnTumbleDryer_PurchaseDate;
        private ButtonEx btnTumbleDryer_RepairsDuringLastYear;
        private ButtonEx btnTumbleDryer_DentsAndScratches;
        private ButtonEx btnTumbleDryer_MovingArrangements;
        private Label lblTumbleDryer_PhotoHeader;
        private Label lblTumbleDryer_PhotoFileName;
        private Label lblTumbleDryer_PhotoDescription;
        private Label lblTumbleDryer_PhotoImage;
        /// <summary>
        /// Tumble Dryer photo slots 1 to 3, ending the eighteen appliance photo slots (six
        /// appliances times three).
        /// </summary>
        private ButtonEx btnTumbleDryer_SelectPhoto1;
        private ButtonEx btnTumbleDryer_Camera1;
        private EditorEx edTumbleDryer_PhotoFileName1;
        private EntryEx entTumbleDryer_PhotoDescription1;
        private FrameEx fraTumbleDryer_Photo1;
        private ImageEx imgTumbleDryer_Photo1;
        private ButtonEx btnTumbleDryer_SelectPhoto2;
        private ButtonEx btnTumbleDryer_Camera2;
        private EditorEx edTumbleDryer_PhotoFileName2;
        private EntryEx entTumbleDryer_PhotoDescription2;
        private FrameEx fraTumbleDryer_Photo2;
        private ImageEx imgTumbleDryer_Photo2;
        private ButtonEx btnTumbleDryer_SelectPhoto3;
        private ButtonEx btnTumbleDryer_Camera3;
        private EditorEx edTumbleDryer_PhotoFileName3;
        private EntryEx entTumbleDryer_PhotoDescription3;
        private FrameEx fraTumbleDryer_Photo3;
        private ImageEx imgTumbleDryer_Photo3;

        /// <summary>
        /// End section: headings, two disclaimer labels, and signature and signature-date labels.
        /// </summary>
        private Label lblHeaderEnd;
        private Label lblDisclaimerHeader;
        private Label lblDisclaimer1;
        private Label lblDisclaimer2;
        private Label lblTenantSignature;
        private Label lblTenantSignatureDate;
        /// <summary>
        /// Signature capture control from the SignaturePad.Forms library, which records strokes
        /// drawn on screen.
        /// </summary>
        private SignaturePad.Forms.SignaturePadView objTenantSignature;
        /// <summary>
        /// An image control held next to the signature pad, so a signature can be shown as a
        /// picture as well as drawn.
        /// </summary>
        private ImageEx imgTenantSignature;
        /// <summary>
        /// Clear button placed next to the pad; bChangeSignature above is the related flag for
        /// signature state.
        /// </summary>
        private ButtonEx btnClearSignature;
        /// <summary>
        /// Signature date picker; like the purchase date pickers it always holds a date.
        /// </summary>
        private DatePickerEx dpTenantSignatureDate;

        /// <summary>
        /// Selected-photo view: the same file name, description, frame and image controls as one
        /// photo slot, but a single set rather than one per slot.
        /// </summary>
        private Label lblHeaderPhotoSelected;
        private Label lblPhotoFileNameSelected;
        private Label lblPhotoDescriptionSelected;
        private EditorEx edPhotoFileNameSelected;
        private EntryEx entPhotoDescriptionSelected;
        private FrameEx fraPhotoSelected;
        private ImageEx imgPhotoSelected;
        /// <summary>
        /// Runs each time the page comes on screen. The base call runs first, then the page stores
        /// itself in UserInterface.ModulePage, so that value refers to this page while it is
        /// visible.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Assigned on every appearance, not only the first, so the reference is restored after
            // the page is covered and shown again.
            UserInterface.ModulePage = this;
        }
        /// <summary>
        /// Runs when the page leaves the screen. It calls the base method, then clears
        /// UserInterface.ModulePage.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // After this the value is null, so any code that reads UserInterface.ModulePage must
            // handle null once this page is hidden.
            UserInterface.ModulePage = null;
        }
    }
}
