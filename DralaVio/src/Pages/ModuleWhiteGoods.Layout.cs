/*
 * Builds the whole tenant white-appliances assessment screen inside one constructor. It first
 * creates every control field for six appliance groups, then lays out the pieces: a navigation
 * bar, a Begin grid for assessor and tenant details, one CreateGrid call per appliance, a Finish
 * grid with disclaimer and signature, a selected-photograph grid and a footer. Each grid uses the
 * shared intRow field as its row cursor, which is reset to 0 before each one. The section grids
 * are stacked in a scroll view that sits between the fixed navigation bar and the footer. Only
 * after the content is attached does the constructor load data, run the initial navigation and
 * text-size calls with bInitialized false, and then hook up resizing.
 */
using System;
using Xamarin.Forms;
using DralaVio.Core.Modules;
using DralaVio.Common;

namespace DralaVio.Pages
{
    public partial class ModuleWhiteGoods : ContentPage
    {
        /// <summary>
        /// Takes the white-goods module, which supplies both the binding context and the page data.
        /// All controls, layouts and event hookups are made here in a single pass, and the page
        /// reports busy until the last statement.
        /// </summary>
        public ModuleWhiteGoods(WhiteGoods module)
        {
            // Set before any control exists, and set to true once more just before the signature
            // row is built; no line of this constructor sets it to false.
            bChangeSignature = true;

            // One Main grid per appliance part, numbered 1 to 6. The constructor adds no children
            // to these grids itself; it only places each one in the scrolling stack, followed by
            // the Appliance and Photo grids that share its number.
            objGridMain1 = new Grid();
            objGridMain2 = new Grid();
            objGridMain3 = new Grid();
            objGridMain4 = new Grid();
            objGridMain5 = new Grid();
            objGridMain6 = new Grid();

            // Second grid of each part. In the stack it sits between the Main and Photo grids with
            // the same number, so the three together form one appliance section on screen.
            objGridAppliance1 = new Grid();
            objGridAppliance2 = new Grid();
            objGridAppliance3 = new Grid();
            objGridAppliance4 = new Grid();
            objGridAppliance5 = new Grid();
            objGridAppliance6 = new Grid();
            
            // Third grid of each part. All eighteen part grids are created up front so that the
            // stack layout built later holds real grids rather than null entries.
            objGridPhoto1 = new Grid();
            objGridPhoto2 = new Grid();
            objGridPhoto3 = new Grid();
            objGridPhoto4 = new Grid();
            objGridPhoto5 = new Grid();
            objGridPhoto6 = new Grid();

            //  Cooker

            lblHeader1 = new Label();
            // Cooker controls start here: one label per question plus the labels for the photo
            // area. The same set of labels, a switch, entries, buttons, three photo slots and
            // three images is created below for each of the other five appliances, with only the
            // name prefix changed.
            lblCooker_Present = new Label();
            lblCooker_Manufacturer = new Label();
            lblCooker_Model = new Label();
            lblCooker_PurchaseDate = new Label();
            lblCooker_WarrantyPeriod = new Label();
            lblCooker_ExtendedWarrantyPeriod = new Label();
            lblCooker_RepairsDuringLastYear = new Label();
            lblCooker_DentsAndScratches = new Label();
            lblCooker_MovingArrangements = new Label();
            lblCooker_PhotoHeader = new Label();
            lblCooker_PhotoFileName = new Label();
            lblCooker_PhotoDescription = new Label();
            lblCooker_PhotoImage = new Label();

            // Each appliance group gets exactly one Switch, named for the Present question.
            swCooker_Present = new Switch();

            // Manufacturer, model and the free-text answers use EntryEx and the purchase date uses
            // DatePickerEx. The two warranty questions get only a ButtonEx and no entry of their
            // own.
            entCooker_Manufacturer = new EntryEx();
            entCooker_Model = new EntryEx();
            dpCooker_PurchaseDate = new DatePickerEx();
            btnCooker_WarrantyPeriod = new ButtonEx();
            btnCooker_ExtendedWarrantyPeriod = new ButtonEx();
            entCooker_RepairsDuringLastYear = new EntryEx();
            entCooker_DentsAndScratches = new EntryEx();
            entCooker_MovingArrangements = new EntryEx();
            // These buttons share names with the Manufacturer, PurchaseDate,
            // RepairsDuringLastYear, DentsAndScratches and MovingArrangements inputs; the Model
            // input has no matching button.
            btnCooker_Manufacturer = new ButtonEx();
            btnCooker_PurchaseDate = new ButtonEx();
            btnCooker_RepairsDuringLastYear = new ButtonEx();
            btnCooker_DentsAndScratches = new ButtonEx();
            btnCooker_MovingArrangements = new ButtonEx();
            // Photo slots 1 to 3 each get a select button and a camera button. Each shares its
            // number with the filename editor, description entry, frame and image of the same
            // slot.
            btnCooker_SelectPhoto1 = new ButtonEx();
            btnCooker_SelectPhoto2 = new ButtonEx();
            btnCooker_SelectPhoto3 = new ButtonEx();
            btnCooker_Camera1 = new ButtonEx();
            btnCooker_Camera2 = new ButtonEx();
            btnCooker_Camera3 = new ButtonEx();
            // Each slot keeps its filename in an EditorEx and its description in an EntryEx.
            edCooker_PhotoFileName1 = new EditorEx();
            edCooker_PhotoFileName2 = new EditorEx();
            edCooker_PhotoFileName3 = new EditorEx();
            entCooker_PhotoDescription1 = new EntryEx();
            entCooker_PhotoDescription2 = new EntryEx();
            entCooker_PhotoDescription3 = new EntryEx();
            // Frames and images are created as separate objects here; this constructor never
            // places an appliance image inside its frame.
            fraCooker_Photo1 = new FrameEx();
            fraCooker_Photo2 = new FrameEx();
            fraCooker_Photo3 = new FrameEx();

            imgCooker_Photo1 = new ImageEx();
            imgCooker_Photo2 = new ImageEx();
            imgCooker_Photo3 = new ImageEx();

            //  Dish Washer

            lblHeader2 = new Label();
            // The dish washer group has the same shape as the cooker group. A question added to
            // one appliance has to be added to all six groups to keep them in step.
            lblDishWasher_Present = new Label();
            lblDishWasher_Manufacturer = new Label();
            lblDishWasher_Model = new Label();
            lblDishWasher_PurchaseDate = new Label();
            lblDishWasher_WarrantyPeriod = new Label();
            lblDishWasher_ExtendedWarrantyPeriod = new Label();
            lblDishWasher_RepairsDuringLastYear = new Label();
            lblDishWasher_DentsAndScratches = new Label();
            lblDishWasher_MovingArrangements = new Label();
            lblDishWasher_PhotoHeader = new Label();
            lblDishWasher_PhotoFileName = new Label();
            lblDishWasher_PhotoDescription = new Label();
            lblDishWasher_PhotoImage = new Label();

            // As in every group, the presence switch is created apart from the entries and buttons
            // that follow.
            swDishWasher_Present = new Switch();

            entDishWasher_Manufacturer = new EntryEx();
            entDishWasher_Model = new EntryEx();
            dpDishWasher_PurchaseDate = new DatePickerEx();
            btnDishWasher_WarrantyPeriod = new ButtonEx();
            btnDishWasher_ExtendedWarrantyPeriod = new ButtonEx();
            entDishWasher_RepairsDuringLastYear = new EntryEx();
            entDishWasher_DentsAndScratches = new EntryEx();
            entDishWasher_MovingArrangements = new EntryEx();
            btnDishWasher_Manufacturer = new ButtonEx();
            btnDishWasher_PurchaseDate = new ButtonEx();
            btnDishWasher_RepairsDuringLastYear = new ButtonEx();
            btnDishWasher_DentsAndScratches = new ButtonEx();
            btnDishWasher_MovingArrangements = new ButtonEx();
            btnDishWasher_SelectPhoto1 = new ButtonEx();
            btnDishWasher_SelectPhoto2 = new ButtonEx();
            btnDishWasher_SelectPhoto3 = new ButtonEx();
            btnDishWasher_Camera1 = new ButtonEx();
            btnDishWasher_Camera2 = new ButtonEx();
            btnDishWasher_Camera3 = new ButtonEx();
            edDishWasher_PhotoFileName1 = new EditorEx();
            edDishWasher_PhotoFileName2 = new EditorEx();
            edDishWasher_PhotoFileName3 = new EditorEx();
            entDishWasher_PhotoDescription1 = new EntryEx();
            entDishWasher_PhotoDescription2 = new EntryEx();
            entDishWasher_PhotoDescription3 = new EntryEx();
            fraDishWasher_Photo1 = new FrameEx();
            fraDishWasher_Photo2 = new FrameEx();
            fraDishWasher_Photo3 = new FrameEx();

            imgDishWasher_Photo1 = new ImageEx();
            imgDishWasher_Photo2 = new ImageEx();
            imgDishWasher_Photo3 = new ImageEx();

            //  Fridge Freezer

            lblHeader3 = new Label();
            // Fridge freezer group, the third in creation order, created alongside lblHeader3.
            lblFridgeFreezer_Present = new Label();
            lblFridgeFreezer_Manufacturer = new Label();
            lblFridgeFreezer_Model = new Label();
            lblFridgeFreezer_PurchaseDate = new Label();
            lblFridgeFreezer_WarrantyPeriod = new Label();
            lblFridgeFreezer_ExtendedWarrantyPeriod = new Label();
            lblFridgeFreezer_RepairsDuringLastYear = new Label();
            lblFridgeFreezer_DentsAndScratches = new Label();
            lblFridgeFreezer_MovingArrangements = new Label();
            lblFridgeFreezer_PhotoHeader = new Label();
            lblFridgeFreezer_PhotoFileName = new Label();
            lblFridgeFreezer_PhotoDescription = new Label();
            lblFridgeFreezer_PhotoImage = new Label();

            swFridgeFreezer_Present = new Switch();

            entFridgeFreezer_Manufacturer = new EntryEx();
            entFridgeFreezer_Model = new EntryEx();
            dpFridgeFreezer_PurchaseDate = new DatePickerEx();
            btnFridgeFreezer_WarrantyPeriod = new ButtonEx();
            btnFridgeFreezer_ExtendedWarrantyPeriod = new ButtonEx();
            entFridgeFreezer_RepairsDuringLastYear = new EntryEx();
            entFridgeFreezer_DentsAndScratches = new EntryEx();
            entFridgeFreezer_MovingArrangements = new EntryEx();
            btnFridgeFreezer_Manufacturer = new ButtonEx();
            btnFridgeFreezer_PurchaseDate = new ButtonEx();
            btnFridgeFreezer_RepairsDuringLastYear = new ButtonEx();
            btnFridgeFreezer_DentsAndScratches = new ButtonEx();
            btnFridgeFreezer_MovingArrangements = new ButtonEx();
            btnFridgeFreezer_SelectPhoto1 = new ButtonEx();
            btnFridgeFreezer_SelectPhoto2 = new ButtonEx();
            btnFridgeFreezer_SelectPhoto3 = new ButtonEx();
            btnFridgeFreezer_Camera1 = new ButtonEx();
            btnFridgeFreezer_Camera2 = new ButtonEx();
            btnFridgeFreezer_Camera3 = new ButtonEx();
            edFridgeFreezer_PhotoFileName1 = new EditorEx();
            edFridgeFreezer_PhotoFileName2 = new EditorEx();
            edFridgeFreezer_PhotoFileName3 = new EditorEx();
            entFridgeFreezer_PhotoDescription1 = new EntryEx();
            entFridgeFreezer_PhotoDescription2 = new EntryEx();
            entFridgeFreezer_PhotoDescription3 = new EntryEx();
            fraFridgeFreezer_Photo1 = new FrameEx();
            fraFridgeFreezer_Photo2 = new FrameEx();
            fraFridgeFreezer_Photo3 = new FrameEx();

            imgFridgeFreezer_Photo1 = new ImageEx();
            imgFridgeFreezer_Photo2 = new ImageEx();
            imgFridgeFreezer_Photo3 = new ImageEx();

            //  Separate Freezer

            lblHeader4 = new Label();
            // Separate freezer group, created alongside lblHeader4. Its photo controls are again
            // numbered 1 to 3 within the group rather than continuing from the earlier groups.
            lblSeparateFreezer_Present = new Label();
            lblSeparateFreezer_Manufacturer = new Label();
            lblSeparateFreezer_Model = new Label();
            lblSeparateFreezer_PurchaseDate = new Label();
            lblSeparateFreezer_WarrantyPeriod = new Label();
            lblSeparateFreezer_ExtendedWarrantyPeriod = new Label();
            lblSeparateFreezer_RepairsDuringLastYear = new Label();
            lblSeparateFreezer_DentsAndScratches = new Label();
            lblSeparateFreezer_MovingArrangements = new Label();
            lblSeparateFreezer_PhotoHeader = new Label();
            lblSeparateFreezer_PhotoFileName = new Label();
            lblSeparateFreezer_PhotoDescription = new Label();
            lblSeparateFreezer_PhotoImage = new Label();

            swSeparateFreezer_Present = new Switch();

            entSeparateFreezer_Manufacturer = new EntryEx();
            entSeparateFreezer_Model = new EntryEx();
            dpSeparateFreezer_PurchaseDate = new DatePickerEx();
            btnSeparateFreezer_WarrantyPeriod = new ButtonEx();
            btnSeparateFreezer_ExtendedWarrantyPeriod = new ButtonEx();
            entSeparateFreezer_RepairsDuringLastYear = new EntryEx();
            entSeparateFreezer_DentsAndScratches = new EntryEx();
            entSeparateFreezer_MovingArrangements = new EntryEx();
            btnSeparateFreezer_Manufacturer = new ButtonEx();
            btnSeparateFreezer_PurchaseDate = new ButtonEx();
            btnSeparateFreezer_RepairsDuringLastYear = new ButtonEx();
            btnSeparateFreezer_DentsAndScratches = new ButtonEx();
            btnSeparateFreezer_MovingArrangements = new ButtonEx();
            btnSeparateFreezer_SelectPhoto1 = new ButtonEx();
            btnSeparateFreezer_SelectPhoto2 = new ButtonEx();
            btnSeparateFreezer_SelectPhoto3 = new ButtonEx();
            btnSeparateFreezer_Camera1 = new ButtonEx();
            btnSeparateFreezer_Camera2 = new ButtonEx();
            btnSeparateFreezer_Camera3 = new ButtonEx();
            edSeparateFreezer_PhotoFileName1 = new EditorEx();
            edSeparateFreezer_PhotoFileName2 = new EditorEx();
            edSeparateFreezer_PhotoFileName3 = new EditorEx();
            entSeparateFreezer_PhotoDescription1 = new EntryEx();
            entSeparateFreezer_PhotoDescription2 = new EntryEx();
            entSeparateFreezer_PhotoDescription3 = new EntryEx();
            fraSeparateFreezer_Photo1 = new FrameEx();
            fraSeparateFreezer_Photo2 = new FrameEx();
            fraSeparateFreezer_Photo3 = new FrameEx();

            imgSeparateFreezer_Photo1 = new ImageEx();
            imgSeparateFreezer_Photo2 = new ImageEx();
            imgSeparateFreezer_Photo3 = new ImageEx();

            //  Washing Machine

            lblHeader5 = new Label();
            // Washing machine group, created alongside lblHeader5.
            lblWashingMachine_Present = new Label();
            lblWashingMachine_Manufacturer = new Label();
            lblWashingMachine_Model = new Label();
            lblWashingMachine_PurchaseDate = new Label();
            lblWashingMachine_WarrantyPeriod = new Label();
            lblWashingMachine_ExtendedWarrantyPeriod = new Label();
            lblWashingMachine_RepairsDuringLastYear = new Label();
            lblWashingMachine_DentsAndScratches = new Label();
            lblWashingMachine_MovingArrangements = new Label();
            lblWashingMachine_PhotoHeader = new Label();
            lblWashingMachine_PhotoFileName = new Label();
            lblWashingMachine_PhotoDescription = new Label();
            lblWashingMachine_PhotoImage = new Label();

            swWashingMachine_Present = new Switch();

            entWashingMachine_Manufacturer = new EntryEx();
            entWashingMachine_Model = new EntryEx();
            dpWashingMachine_PurchaseDate = new DatePickerEx();
            btnWashingMachine_WarrantyPeriod = new ButtonEx();
            btnWashingMachine_ExtendedWarrantyPeriod = new ButtonEx();
            entWashingMachine_RepairsDuringLastYear = new EntryEx();
            entWashingMachine_DentsAndScratches = new EntryEx();
            entWashingMachine_MovingArrangements = new EntryEx();
            btnWashingMachine_Manufacturer = new ButtonEx();
            btnWashingMachine_PurchaseDate = new ButtonEx();
            btnWashingMachine_RepairsDuringLastYear = new ButtonEx();
            btnWashingMachine_DentsAndScratches = new ButtonEx();
            btnWashingMachine_MovingArrangements = new ButtonEx();
            btnWashingMachine_SelectPhoto1 = new ButtonEx();
            btnWashingMachine_SelectPhoto2 = new ButtonEx();
            btnWashingMachine_SelectPhoto3 = new ButtonEx();
            btnWashingMachine_Camera1 = new ButtonEx();
            btnWashingMachine_Camera2 = new ButtonEx();
            btnWashingMachine_Camera3 = new ButtonEx();
            edWashingMachine_PhotoFileName1 = new EditorEx();
            edWashingMachine_PhotoFileName2 = new EditorEx();
            edWashingMachine_PhotoFileName3 = new EditorEx();
            entWashingMachine_PhotoDescription1 = new EntryEx();
            entWashingMachine_PhotoDescription2 = new EntryEx();
            entWashingMachine_PhotoDescription3 = new EntryEx();
            fraWashingMachine_Photo1 = new FrameEx();
            fraWashingMachine_Photo2 = new FrameEx();
            fraWashingMachine_Photo3 = new FrameEx();

            imgWashingMachine_Photo1 = new ImageEx();
            imgWashingMachine_Photo2 = new ImageEx();
            imgWashingMachine_Photo3 = new ImageEx();

            //  Tumble Dryer

            lblHeader6 = new Label();
            // Tumble dryer group, the last of the six, created alongside lblHeader6.
            lblTumbleDryer_Present = new Label();
            lblTumbleDryer_Manufacturer = new Label();
            lblTumbleDryer_Model = new Label();
            lblTumbleDryer_PurchaseDate = new Label();
            lblTumbleDryer_WarrantyPeriod = new Label();
            lblTumbleDryer_ExtendedWarrantyPeriod = new Label();
            lblTumbleDryer_RepairsDuringLastYear = new Label();
            lblTumbleDryer_DentsAndScratches = new Label();
            lblTumbleDryer_MovingArrangements = new Label();
            lblTumbleDryer_PhotoHeader = new Label();
            lblTumbleDryer_PhotoFileName = new Label();
            lblTumbleDryer_PhotoDescription = new Label();
            lblTumbleDryer_PhotoImage = new Label();

            swTumbleDryer_Present = new Switch();

            entTumbleDryer_Manufacturer = new EntryEx();
            entTumbleDryer_Model = new EntryEx();
            dpTumbleDryer_PurchaseDate = new DatePickerEx();
            btnTumbleDryer_WarrantyPeriod = new ButtonEx();
            btnTumbleDryer_ExtendedWarrantyPeriod = new ButtonEx();
            entTumbleDryer_RepairsDuringLastYear = new EntryEx();
            entTumbleDryer_DentsAndScratches = new EntryEx();
            entTumbleDryer_MovingArrangements = new EntryEx();
            btnTumbleDryer_Manufacturer = new ButtonEx();
            btnTumbleDryer_PurchaseDate = new ButtonEx();
            btnTumbleDryer_RepairsDuringLastYear = new ButtonEx();
            btnTumbleDryer_DentsAndScratches = new ButtonEx();
            btnTumbleDryer_MovingArrangements = new ButtonEx();
            btnTumbleDryer_SelectPhoto1 = new ButtonEx();
            btnTumbleDryer_SelectPhoto2 = new ButtonEx();
            btnTumbleDryer_SelectPhoto3 = new ButtonEx();
            btnTumbleDryer_Camera1 = new ButtonEx();
            btnTumbleDryer_Camera2 = new ButtonEx();
            btnTumbleDryer_Camera3 = new ButtonEx();
            edTumbleDryer_PhotoFileName1 = new EditorEx();
            edTumbleDryer_PhotoFileName2 = new EditorEx();
            edTumbleDryer_PhotoFileName3 = new EditorEx();
            entTumbleDryer_PhotoDescription1 = new EntryEx();
            entTumbleDryer_PhotoDescription2 = new EntryEx();
            entTumbleDryer_PhotoDescription3 = new EntryEx();
            fraTumbleDryer_Photo1 = new FrameEx();
            fraTumbleDryer_Photo2 = new FrameEx();
            fraTumbleDryer_Photo3 = new FrameEx();

            imgTumbleDryer_Photo1 = new ImageEx();
            imgTumbleDryer_Photo2 = new ImageEx();
            imgTumbleDryer_Photo3 = new ImageEx();

            // Runs only after every control field above exists, and before the binding context,
            // data and layout are set up.
            InitializeComponent();

            // Xamarin.Forms takes the first value on iOS, the second on Android and the third on
            // Windows Phone, so this is 44 on iOS and 54 elsewhere. It sets only the height of the
            // navigation bar's button row.
            double dblSeparatorTopBottomHeight = Device.OnPlatform<int>(44, 54, 54);

            // The label column width is reused as a height: the Finish grid's signature row and
            // the signature pad both take this value, so the signature area is as tall as the
            // label column is wide.
            double dblWidthGridLabel = dblWidthLabel;

            // The page stays marked busy for the rest of construction and is cleared only by the
            // final statement.
            IsBusy = true;

            // The module is kept both as the binding context and in objModule; the InitData and
            // Property calls below go through objModule.
            BindingContext = module;
            objModule = module;

            // Registered with UserInterface before InitData runs, so anything reached from
            // InitData that reads UserInterface.ModulePage already sees this page.
            UserInterface.ModulePage = this;

            // The result of InitData is kept in objData for other members of the page; it is
            // fetched before any layout exists.
            objData = objModule.InitData();

            // Only the fixed text is upper-cased. The formatted address is appended in its own
            // case inside brackets, giving "TENANT'S WHITE APPLIANCES ASSESSMENT (" + address +
            // ")".
            Title = "Tenant's White Appliances Assessment".ToUpper() + " (" + objModule.Property.FormattedAddress + ")";

            //  Top Right Toolbar

            #region TOP_RIGHT_TOOLBAR

            objSettings = new ToolbarItem() { Text = "Settings" };

            // The async lambda awaits Settings_Clicked. Command runs it as a void delegate, so the
            // toolbar tap returns before the settings work finishes.
            objSettings.Command = new Command(async () =>
            {
                await Settings_Clicked();
            });

            objShowHelp = new ToolbarItem { Text = "Help" };

            // Help is bound directly to ShowHelp_Clicked as a synchronous command.
            objShowHelp.Command = new Command(ShowHelp_Clicked);

            // The separator item shows a text bar on iOS and Windows Phone and an icon image on
            // Android. Items are added as separator, Settings, separator, Help, and that is the
            // order they take in the toolbar.
            ToolbarItems.Add(new ToolbarItem() { Text = Device.OnPlatform<string>("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) });
            ToolbarItems.Add(objSettings);
            ToolbarItems.Add(new ToolbarItem() { Text = Device.OnPlatform<string>("|", null, "|"), Icon = Device.OnPlatform<string>(null, "VerticalSeparator.png", null) });
            ToolbarItems.Add(objShowHelp);

            #endregion

            //  Navigation Buttons

            #region TOP_NAVIGATION_BUTTONS

            objGridNav = new Grid()
            {
                VerticalOptions = LayoutOptions.Start,

                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(dblSeparatorTopBottomHeight, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(UserInterface.intWidthSeparator, GridUnitType.Absolute) }
                },

                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  1
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  2
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  3
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  4
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  5
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  6
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  7
                    new ColumnDefinition { Width = new GridLength(90, GridUnitType.Absolute) },  //  8
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }  //  9
                }
            };

            objGridNav.BackgroundColor = UserInterface.objColorBgHeader;

            // Row spacing is 2 on every platform. Column spacing is 2 on iOS and 3 on Android and
            // Windows Phone.
            objGridNav.RowSpacing = Device.OnPlatform<int>(2, 2, 2);
            objGridNav.ColumnSpacing = Device.OnPlatform<int>(2, 3, 3);

            // intRow is a page field used as the row cursor by every grid built here. It is reset
            // to 0 at the start of each grid section, so each section counts rows from the top of
            // its own grid.
            intRow = 0;

            // The eight nav buttons fill columns 0 to 7, each 90 wide to match its column, and the
            // ninth, star-sized column stays empty to take up the remaining width. Only Begin is
            // created with true as the second argument.
            btnNavStart = UserInterface.CreateButtonNav("Begin", true, 90);
            btnNavStart.Clicked += btnNavStart_OnButtonClicked;
            objGridNav.Children.Add(btnNavStart, 0, intRow);

            btnNav1 = UserInterface.CreateButtonNav("Part 1", false, 90);
            btnNav1.Clicked += btnNav1_OnButtonClicked;
            objGridNav.Children.Add(btnNav1, 1, intRow);

            btnNav2 = UserInterface.CreateButtonNav("Part 2", false, 90);
            btnNav2.Clicked += btnNav2_OnButtonClicked;
            objGridNav.Children.Add(btnNav2, 2, intRow);

            btnNav3 = UserInterface.CreateButtonNav("Part 3", false, 90);
            btnNav3.Clicked += btnNav3_OnButtonClicked;
            objGridNav.Children.Add(btnNav3, 3, intRow);

            btnNav4 = UserInterface.CreateButtonNav("Part 4", false, 90);
            btnNav4.Clicked += btnNav4_OnButtonClicked;
            objGridNav.Children.Add(btnNav4, 4, intRow);

            btnNav5 = UserInterface.CreateButtonNav("Part 5", false, 90);
            btnNav5.Clicked += btnNav5_OnButtonClicked;
            objGridNav.Children.Add(btnNav5, 5, intRow);

            btnNav6 = UserInterface.CreateButtonNav("Part 6", false, 90);
            btnNav6.Clicked += btnNav6_OnButtonClicked;
            objGridNav.Children.Add(btnNav6, 6, intRow);

            btnNavEnd = UserInterface.CreateButtonNav("Finish", false, 90);
            btnNavEnd.Clicked += btnNavEnd_OnButtonClicked;
            objGridNav.Children.Add(btnNavEnd, 7, intRow);

            // Moves to row 1 of the nav grid, whose height is UserInterface.intWidthSeparator.
            intRow++;

            BoxView bv = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // The range 0 to 9 (end exclusive) covers all nine columns, so the line runs under the
            // buttons and under the empty filler column too.
            objGridNav.Children.Add(bv, 0, 9, intRow, intRow + 1);

            #endregion

            //  Start

            #region START

            objGridStart = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,

                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(5, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },

                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },  //  1
                    new ColumnDefinition { Width = new GridLength(dblWidthEntryLong, GridUnitType.Absolute) },  //  2
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }  //  3
                }
            };

            objGridStart.BackgroundColor = UserInterface.objColorGrid;

            objGridStart.RowSpacing = dblRowSpacing;
            objGridStart.ColumnSpacing = dblColSpacing;

            // There is no top padding, so the header touches the grid's top edge. The Finish and
            // Selected Photograph grids use the same side padding but have none at the bottom.
            objGridStart.Padding = new Thickness(dblPadding, 0, dblPadding, dblPadding);

            intRow = 0;

            lblHeaderStart = UserInterface.CreateLabelHeader("BEGIN the Tenant's White Appliances Assessment", true);
            // Spans all three columns of row 0, the 40-unit header row.
            objGridStart.Children.Add(lblHeaderStart, 0, 3, intRow, intRow + 1);

            intRow++;

            // Row 1 is 2 units tall and holds the bright separator across all three columns.
            bv = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, UserInterface.intWidthSeparatorMedium);
            objGridStart.Children.Add(bv, 0, 3, intRow, intRow + 1);

            // Stepping by 2 leaves row 2, the 5-unit spacer, empty, so the first question lands on
            // row 3.
            intRow += 2;

            // A leading asterisk marks a required answer, matching the footer's "(*)" status text.
            // Of the five Begin questions, only Email Address lacks it.
            lblSurveyorName = UserInterface.CreateLabelEx("*Assessor's Name:", true);
            lblSurveyorName.TextColor = UserInterface.objColorQuestionPrimary;
            objGridStart.Children.Add(lblSurveyorName, 0, intRow);

            // Column 1 is declared dblWidthEntryLong wide and the entry is requested at the same
            // width. Column 2 is star-sized and holds nothing except the spanning header and
            // separators.
            entSurveyorName = UserInterface.CreateEntryText(dblWidthEntryLong);
            objGridStart.Children.Add(entSurveyorName, 1, intRow);

            intRow++;

            // The shading is added before the label and entry of row 4, so it is drawn beneath
            // them. It spans columns 0 and 1 only, leaving the star column unshaded; rows 4 and 7
            // get this treatment, giving alternating bands.
            BoxView bx = UserInterface.CreateShading();
            objGridStart.Children.Add(bx, 0, 2, intRow, intRow + 1);

            lblOrganisationName = UserInterface.CreateLabelEx("*Organisation Name:", true);
            lblOrganisationName.TextColor = UserInterface.objColorQuestionPrimary;
            objGridStart.Children.Add(lblOrganisationName, 0, intRow);

            entOrganisationName = UserInterface.CreateEntryText(dblWidthEntryLong);
            objGridStart.Children.Add(entOrganisationName, 1, intRow);

            intRow++;

            // Row 5 is declared 1 unit tall, while the separator's own thickness is given by
            // UserInterface.intWidthSeparator.
            bv = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, UserInterface.intWidthSeparator);
            objGridStart.Children.Add(bv, 0, 3, intRow, intRow + 1);

            intRow++;

            // Tenant details fill rows 6 to 8 (name, telephone, email), which uses up all nine
            // declared rows.
            lblTenantName = UserInterface.CreateLabelEx("*Tenant's Name:", true);
            objGridStart.Children.Add(lblTenantName, 0, intRow);

            // Unlike the assessor and organisation entries, the tenant name entry is created with
            // an extra true argument, as is the telephone entry below.
            entTenantName = UserInterface.CreateEntryText(dblWidthEntryLong, true);
            lblTenantName.TextColor = UserInterface.objColorQuestionPrimary;
            objGridStart.Children.Add(entTenantName, 1, intRow);

            intRow++;

            bx = UserInterface.CreateShading();
            objGridStart.Children.Add(bx, 0, 2, intRow, intRow + 1);

            lblTenantTelephone = UserInterface.CreateLabelEx("*Telephone Number:", true);
            lblTenantTelephone.TextColor = UserInterface.objColorQuestionPrimary;
            objGridStart.Children.Add(lblTenantTelephone, 0, intRow);

            // The telephone entry uses its own, narrower width rather than dblWidthEntryLong.
            entTenantTelephone = UserInterface.CreateEntryTelephone(dblWidthEntryTelephone, true);
            objGridStart.Children.Add(entTenantTelephone, 1, intRow);

            intRow++;

            lblTenantEmail = UserInterface.CreateLabelEx("Email Address:", true);
            objGridStart.Children.Add(lblTenantEmail, 0, intRow);

            // Email ends the Begin grid at row 8, its last row. A new question added after it
            // needs another RowDefinition above, or it would go into an undeclared row.
            entTenantEmail = UserInterface.CreateEntryEmail(dblWidthEntryLong);
            objGridStart.Children.Add(entTenantEmail, 1, intRow);

            #endregion

            // Each appliance part gets its own CreateGrid call, made after the Begin grid and
            // before the Finish grid. The order of these calls does not decide display order; the
            // stack layout further down does.
            CreateGrid(WhiteGoods.PartIndex.Cooker);
            CreateGrid(WhiteGoods.PartIndex.DishWasher);
            CreateGrid(WhiteGoods.PartIndex.FridgeFreezer);
            CreateGrid(WhiteGoods.PartIndex.SeparateFreezer);
            CreateGrid(WhiteGoods.PartIndex.WashingMachine);
            CreateGrid(WhiteGoods.PartIndex.TumbleDryer);

            //  End

            #region END

            objGridEnd = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,

                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(0, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = new GridLength(0, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(dblWidthGridLabel, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Auto }
                },

                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },  //  1
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }  //  2
                }
            };

            objGridEnd.BackgroundColor = UserInterface.objColorGrid;

            objGridEnd.RowSpacing = dblRowSpacing;
            objGridEnd.ColumnSpacing = dblColSpacing;

            objGridEnd.Padding = new Thickness(dblPadding, 0, dblPadding, 0);

            // Finish grid rows are: 0 header, 1 separator, 2 empty, 3 to 5 disclaimer texts, 6
            // empty, 7 separator, 8 signature, 9 signature date. The two zero-height rows are
            // skipped by the += 2 steps below.
            intRow = 0;

            lblHeaderEnd = UserInterface.CreateLabelHeader("FINISH the Tenant's White Appliances Assessment", true);
            // Spans both columns of the two-column Finish grid, so the range is 0 to 2 rather than
            // the 0 to 3 used in the Begin grid.
            objGridEnd.Children.Add(lblHeaderEnd, 0, 2, intRow, intRow + 1);

            intRow++;

            bv = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, UserInterface.intWidthSeparatorMedium);
            objGridEnd.Children.Add(bv, 0, 2, intRow, intRow + 1);

            intRow += 2;

            string strDisclaimerHeader = "LIABILITY DISCLAIMER - STATEMENT - TENANT DISCLAIMER";
            lblDisclaimerHeader = UserInterface.CreateLabel(strDisclaimerHeader, true);
            lblDisclaimerHeader.TextColor = UserInterface.objColorDralaVio;
            lblDisclaimerHeader.FontAttributes = FontAttributes.Bold;
            // StartAndExpand keeps the header at the top of its Auto row, as with the two
            // disclaimer labels that follow.
            lblDisclaimerHeader.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridEnd.Children.Add(lblDisclaimerHeader, 0, 2, intRow, intRow + 1);

            intRow++;

            string strDisclaimer1 = "It is necessary for all domestic appliances to be moved away from the working area into a room of convenience near to your kitchen.  We will assist anyone in moving their goods if they are not able to do this, however you must be aware that we cannot be held liable for any damage caused whilst moving them for you.  We do prefer that you are present when we move goods.  Should any equipment be owned by anyone other than yourselves (ie rental equipment) it is your responsibility to notify the owners and inform us of any specific conditions required prior to their movement.";

            // Each disclaimer text is a fixed string shown as a label across both columns, in its
            // own Auto row, so the row height follows the label.
            lblDisclaimer1 = UserInterface.CreateLabel(strDisclaimer1, true);
            lblDisclaimer1.TextColor = UserInterface.objColorDralaVioDark;
            lblDisclaimer1.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridEnd.Children.Add(lblDisclaimer1, 0, 2, intRow, intRow + 1);

            intRow++;

            // ContractorName is read once here and inserted in square brackets in two places;
            // changing it later does not update this label.
            string strDisclaimer2 = "I/we hereby confirm that I/we am/are happy with [" + General.ContractorName + "] to/not to carry out the following particulars.  I/we therefore agree that the above works to be carried out/not carried out by [" + General.ContractorName + "] are approved by me/us.";

            lblDisclaimer2 = UserInterface.CreateLabel(strDisclaimer2, true);
            lblDisclaimer2.TextColor = UserInterface.objColorDralaVio;
            lblDisclaimer2.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridEnd.Children.Add(lblDisclaimer2, 0, 2, intRow, intRow + 1);

            // Steps over row 6, which has zero height, to the separator in row 7.
            intRow += 2;

            bv = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, UserInterface.intWidthSeparatorMedium);
            objGridEnd.Children.Add(bv, 0, 2, intRow, intRow + 1);

            bChangeSignature = true;

            intRow++;

            // Row 8 is dblWidthGridLabel tall; the label uses StartAndExpand vertically so it sits
            // at the top of that tall row.
            lblTenantSignature = UserInterface.CreateLabel("Tenant's Signature:", true);
            lblTenantSignature.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridEnd.Children.Add(lblTenantSignature, 0, intRow);

            // The signature-coloured shading covers only column 1 behind the pad, so the label
            // column keeps the normal background.
            bx = UserInterface.CreateShading(UserInterface.objColorSignatureBackground);
            objGridEnd.Children.Add(bx, 1, 2, intRow, intRow + 1);

            // The pad is created with the same dblWidthGridLabel value that sets this row's
            // height.
            objTenantSignature = UserInterface.CreateSignaturePadView("", dblWidthGridLabel);
            objGridEnd.Children.Add(objTenantSignature, 1, intRow);

            // Starts hidden with a fixed width request of 715, and shares the signature cell with
            // the pad.
            imgTenantSignature = new ImageEx()
            {
                IsVisible = false,

                Aspect = Aspect.AspectFit,
                BackgroundColor = UserInterface.objColorSignatureBackground,

                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,

                WidthRequest = 715
            };

            // The pad, the image and the clear button all go in column 1 of row 8. Later grid
            // children are drawn over earlier ones, so once the button is shown it sits above the
            // pad and the image.
            objGridEnd.Children.Add(imgTenantSignature, 1, intRow);

            btnClearSignature = UserInterface.CreateButtonClearSignature("CLEAR SIGNATURE");
            // Hidden at first and wired to btnClearSignature_OnButtonClicked; this constructor
            // never makes it visible.
            btnClearSignature.IsVisible = false;

            btnClearSignature.Clicked += btnClearSignature_OnButtonClicked;

            objGridEnd.Children.Add(btnClearSignature, 1, intRow);

            intRow++;

            // Row 9 is shaded across both columns, unlike the signature row, which is shaded only
            // behind the pad.
            bx = UserInterface.CreateShading();
            objGridEnd.Children.Add(bx, 0, 2, intRow, intRow + 1);

            lblTenantSignatureDate = UserInterface.CreateLabel("Date of Signature:", true);
            objGridEnd.Children.Add(lblTenantSignatureDate, 0, intRow);

            // The date picker is created with a fixed request of 175.
            dpTenantSignatureDate = UserInterface.CreateDatePicker(175);
            objGridEnd.Children.Add(dpTenantSignatureDate, 1, intRow);

            #endregion

            //  Photograph Select

            #region PHOTOGRAPH_SELECTED_GRID

            objGridPhotoSelected = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,

                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(0, GridUnitType.Absolute) },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },

                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },  //  1
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }  //  2
                }
            };

            objGridPhotoSelected.BackgroundColor = UserInterface.objColorGrid;

            objGridPhotoSelected.RowSpacing = dblRowSpacing;
            objGridPhotoSelected.ColumnSpacing = dblColSpacing;

            objGridPhotoSelected.Padding = new Thickness(dblPadding, 0, dblPadding, 0);

            // Selected Photograph rows are: 0 header, 1 separator, 2 empty, 3 filename, 4
            // description, 5 picture frame.
            intRow = 0;

            lblHeaderPhotoSelected = UserInterface.CreateLabelHeader("Selected Photograph", true);
            objGridPhotoSelected.Children.Add(lblHeaderPhotoSelected, 0, 2, intRow, intRow + 1);

            intRow++;

            bv = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, UserInterface.intWidthSeparatorMedium);
            objGridPhotoSelected.Children.Add(bv, 0, 2, intRow, intRow + 1);

            intRow += 2;

            lblPhotoFileNameSelected = UserInterface.CreateLabelEx("Filename :", true);
            lblPhotoFileNameSelected.VerticalOptions = LayoutOptions.StartAndExpand;
            objGridPhotoSelected.Children.Add(lblPhotoFileNameSelected, 0, intRow);

            // Disabled and given an empty placeholder, so a filename can be shown but not typed
            // in. The description entry below is disabled in the same way.
            edPhotoFileNameSelected = UserInterface.CreateEditor(60, 0);
            edPhotoFileNameSelected.IsEnabled = false;
            edPhotoFileNameSelected.Placeholder = "";
            objGridPhotoSelected.Children.Add(edPhotoFileNameSelected, 1, intRow);

            intRow++;

            bx = UserInterface.CreateShading();
            objGridPhotoSelected.Children.Add(bx, 0, 2, intRow, intRow + 1);

            lblPhotoDescriptionSelected = UserInterface.CreateLabelEx("Description :", true);
            objGridPhotoSelected.Children.Add(lblPhotoDescriptionSelected, 0, intRow);

            // Created with a width of 0 rather than the fixed widths used by the Begin entries.
            entPhotoDescriptionSelected = UserInterface.CreateEntryText(0);
            entPhotoDescriptionSelected.IsEnabled = false;
            objGridPhotoSelected.Children.Add(entPhotoDescriptionSelected, 1, intRow);

            intRow++;

            imgPhotoSelected = new ImageEx()
            {
                Aspect = Aspect.AspectFit,
                BackgroundColor = UserInterface.objColorImageBackground,

                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };

            // imgPhotoSelected is passed by ref, so CreatePictureFrame can replace the field's
            // image object as well as use it. Any later reads of imgPhotoSelected see the
            // reference as this call left it.
            fraPhotoSelected = UserInterface.CreatePictureFrame(ref imgPhotoSelected);
            fraPhotoSelected.VerticalOptions = LayoutOptions.Start;
            fraPhotoSelected.HorizontalOptions = LayoutOptions.Start;

            // The frame spans both columns of row 5, the last row of the grid.
            objGridPhotoSelected.Children.Add(fraPhotoSelected, 0, 2, intRow, intRow + 1);

            #endregion

            //  Footer

            #region FOOTER

            objGridFooter = new Grid()
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,

                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(UserInterface.intWidthSeparator, GridUnitType.Absolute) },
                    new RowDefinition { Height = new GridLength(54, GridUnitType.Absolute) }
                },

                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },  //  1
                    new ColumnDefinition { Width = new GridLength(120, GridUnitType.Absolute) },  //  2
                    new ColumnDefinition { Width = GridLength.Star },  //  3
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Absolute) },  //  4
                    new ColumnDefinition { Width = GridLength.Auto }  //  5
                }
            };

            objGridFooter.BackgroundColor = UserInterface.objColorBgHeader;

            // Uses the same per-platform spacing as the navigation grid, so the two bars line up.
            objGridFooter.RowSpacing = Device.OnPlatform<int>(2, 2, 2);
            objGridFooter.ColumnSpacing = Device.OnPlatform<int>(2, 3, 3);

            intRow = 0;

            bv = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // Row 0 is the separator row across all five columns, so a line runs above the
            // footer's buttons just as one runs below the nav buttons.
            objGridFooter.Children.Add(bv, 0, 5, intRow, intRow + 1);

            intRow++;

            // Save and Email fill the two fixed 120 columns, and each is created with the same 120
            // width.
            btnSave = UserInterface.CreateButtonNav("Save", false, 120);
            btnSave.Clicked += btnSave_OnButtonClicked;
            objGridFooter.Children.Add(btnSave, 0, intRow);

            btnEmail = UserInterface.CreateButtonNav("Email", false, 120);
            btnEmail.Clicked += btnEmail_OnButtonClicked;
            objGridFooter.Children.Add(btnEmail, 1, intRow);

            // The progress bar comes from the page's own CreateProgressBar rather than from
            // UserInterface. It takes the star column, so it stretches between the buttons and the
            // status text.
            pbStatus = CreateProgressBar();
            objGridFooter.Children.Add(pbStatus, 2, intRow);

            bv = UserInterface.CreateSeparatorVertical();
            // Placed in the one-unit column 3 as a divider before the status label.
            objGridFooter.Children.Add(bv, 3, 4, intRow, intRow + 1);

            lblStatus = UserInterface.CreateLabel("(*) ALL Marked Fields Require Data Input", true);
            lblStatus.TextColor = UserInterface.objColorQuestionPrimary;
            lblStatus.HorizontalOptions = LayoutOptions.End;
            // The status label is right-aligned in the Auto column; its width request of
            // dblWidthPhoto decides how wide that column becomes.
            lblStatus.WidthRequest = dblWidthPhoto;
            objGridFooter.Children.Add(lblStatus, 4, intRow);

            #endregion

            // All 21 section grids are children at once, in display order: Begin, then the Main,
            // Appliance and Photo grids for parts 1 to 6, then Finish and finally Selected
            // Photograph. Moving an entry changes where that section appears, not what it
            // contains.
            objStackLayoutContent = new StackLayout()
            {
                Children = {
                    objGridStart,
                    objGridMain1,
                    objGridAppliance1,
                    objGridPhoto1,
                    objGridMain2,
                    objGridAppliance2,
                    objGridPhoto2,
                    objGridMain3,
                    objGridAppliance3,
                    objGridPhoto3,
                    objGridMain4,
                    objGridAppliance4,
                    objGridPhoto4,
                    objGridMain5,
                    objGridAppliance5,
                    objGridPhoto5,
                    objGridMain6,
                    objGridAppliance6,
                    objGridPhoto6,
                    objGridEnd,
                    objGridPhotoSelected
                },

                Orientation = StackOrientation.Vertical,

                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,

                BackgroundColor = UserInterface.objColorBackground
            };

            // Only the section stack scrolls; its vertical orientation matches the vertical stack
            // inside it.
            objScrollViewContent = new ScrollView()
            {
                Orientation = ScrollOrientation.Vertical,

                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,

                Content = objStackLayoutContent
            };

            // The nav grid and the footer are siblings of the scroll view, so they stay fixed at
            // the top and bottom while the sections scroll between them.
            objStackLayoutMain = new StackLayout()
            {
                Children = {
                    objGridNav,
                    objScrollViewContent,
                    objGridFooter
                },

                Orientation = StackOrientation.Vertical,

                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill
            };

            // The full layout tree is attached before LoadData and the initial navigation calls
            // run.
            Content = objStackLayoutMain;

            LoadData();     //  BindingContext must exist for this to work correctly

            // bInitialized is false while the two calls below run and becomes true only
            // afterwards, so code that checks the flag can tell this start-up pass apart from
            // later taps.
            bInitialized = false;

            btnNavStart_Clicked();
            LargeText_Clicked();

            bInitialized = true;

            // Size changes are handled only from this point on, after the initial navigation and
            // text-size calls have run.
            SizeChanged += Page_SizeChanged;

            IsBusy = false;
        }
    }
}
