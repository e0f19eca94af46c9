/*
 * Builds the layout for one appliance part of the white-goods page. A switch on the PartIndex
 * points a set of locals at that part's page members, and everything after it is shared code. The
 * six parts therefore differ only in header text, preset photo descriptions and which members get
 * filled. Three grids are filled in turn: a header grid holding the title and Present switch, an
 * appliance grid of seven question rows, and a photo grid with three photo slots. The class member
 * intRow is the row cursor for all three grids. Controls are tagged with the part in ClassId and,
 * for photos, the slot in Name, then wired to handlers that every part shares.
 */
using DralaVio.Common;
using Xamarin.Forms;
using static DralaVio.Core.Modules.WhiteGoods;

using Xamarin.Forms.Xaml;

namespace DralaVio.Pages
{
    // ------------------------------------------------------------------------------------------------------
    public partial class ModuleWhiteGoods
    {
        // ------------------------------------------------------------------------------------------------------
        void CreateGrid(PartIndex intIndex)
        {
            // Text for the header label. Every switch branch sets it to "PART n : <appliance>
            // Details". n runs from 1 to 6 in the same order as the numeric suffix of the grid
            // members that the branch selects.
            string                                          strHeader                   = "";

            // Preset texts for the three photo slots, copied in the switch from members named
            // after the appliance. They become the read-only text of the description entries in
            // row 4 of the photo grid, with slots 1 to 3 in columns 1 to 3.
            string                                          strPhotoDescription1        = "";
            string                                          strPhotoDescription2        = "";
            string                                          strPhotoDescription3        = "";

            // The three grids to fill. They start null, and every branch, the default one
            // included, assigns all three. Their properties are then set with no null check, so
            // the selected page members must already exist when CreateGrid runs, or a
            // NullReferenceException is thrown at the first property set.
            Grid                                            objGridMain                 = null;
            Grid                                            objGridAppliance            = null;
            Grid                                            objGridPhoto                = null;
            // Scratch variables reused for every separator line and shading strip. Reassigning one
            // after Children.Add does not take the earlier view out of the grid, which keeps its
            // own reference. Each new assignment therefore adds another strip instead of moving
            // the previous one.
            BoxView                                         boxSeparator                = null;
            BoxView                                         shadeSeparator              = null;
            // These locals refer to the same control objects as the page members picked below, and
            // the UserInterface helpers receive them by ref. A control that a helper assigns
            // through such a ref would land only in the local, and the page member would keep its
            // previous reference.
            Label                                           lblHeader                   = null;
            Label                                           lblPresent                  = null;
            Label                                           lblManufacturer             = null;
            Label                                           lblModelNameAndNumber       = null;
            Label                                           lblPurchaseDate             = null;
            Label                                           lblWarrantyPeriod           = null;
            Label                                           lblExtendedWarrantyPeriod   = null;
            Label                                           lblRepairsDuringLastYear    = null;
            Label                                           lblDentsAndScratches        = null;
            Label                                           lblMovingArrangements       = null;
            // The Present switch goes into the header grid, in row 0 next to the title, not into
            // the appliance grid with the other fields.
            Switch                                          swtPresent                  = null;
            // Free-text entries for the appliance grid. The manufacturer, repairs, dents and
            // moving entries are made 455 wide so they can share their cell with a 90-wide Preset
            // button. The model entry has no button and takes the full 550.
            EntryEx                                         entManufacturer             = null;
            EntryEx                                         entModelNameAndNumber       = null;
            // Purchase date picker. It is sized to 175 so the Today button fits at the far end of
            // the same 550-wide cell.
            DatePickerEx                                    datPurchaseDate             = null;
            // The two warranty buttons both start with the text "(NOT RECORDED)" and share a
            // single 550-wide cell in row 3, with the extended-warranty button End-aligned.
            ButtonEx                                        btnWarrantyPeriod           = null;
            ButtonEx                                        btnExtendedWarrantyPeriod   = null;
            EntryEx                                         entRepairsDuringLastYear    = null;
            EntryEx                                         entDentsAndScratches        = null;
            EntryEx                                         entMovingArrangements       = null;
            // Inline buttons that share a grid cell with an entry or the date picker. Each one is
            // End-aligned so it sits at the right of that shared cell.
            ButtonEx                                        btnManufacturer             = null;
            ButtonEx                                        btnPurchaseDate             = null;
            ButtonEx                                        btnRepairsDuringLastYear    = null;
            ButtonEx                                        btnDentsAndScratches        = null;
            ButtonEx                                        btnMovingArrangements       = null;

            // Labels for the photo grid, all in column 0. The header goes in row 1, the image
            // label in row 3, the description label in row 4 and the filename label in row 5.
            Label                                           lblPhotoHeader              = null;
            Label                                           lblPhotoFileName            = null;
            Label                                           lblPhotoDescription         = null;
            Label                                           lblPhotoImage               = null;
            // Slot 1 controls, all in photo-grid column 1. Sel and Camera sit in row 1, the framed
            // image in row 3, the description entry in row 4 and the filename editor in row 5.
            ButtonEx                                        btnSelectPhoto1             = null;
            ButtonEx                                        btnTakePhoto1               = null;
            EditorEx                                        edtPhotoFileName1           = null;
            EntryEx                                         entPhotoDescription1        = null;
            FrameEx                                         fraPhoto1                   = null;
            ImageEx                                         imgPhoto1                   = null;
            // Slot 2 controls. They use the same rows as slot 1, but in column 2.
            ButtonEx                                        btnSelectPhoto2             = null;
            ButtonEx                                        btnTakePhoto2               = null;
            EditorEx                                        edtPhotoFileName2           = null;
            EntryEx                                         entPhotoDescription2        = null;
            FrameEx                                         fraPhoto2                   = null;
            ImageEx                                         imgPhoto2                   = null;
            // Slot 3 controls. They use the same rows as slot 1, but in column 3.
            ButtonEx                                        btnSelectPhoto3             = null;
            ButtonEx                                        btnTakePhoto3               = null;
            EditorEx                                        edtPhotoFileName3           = null;
            EntryEx                                         entPhotoDescription3        = null;
            FrameEx                                         fraPhoto3                   = null;
            ImageEx                                         imgPhoto3                   = null;

            // The switch only picks which set of per-appliance controls and photo descriptions to
            // use. Everything after it is shared layout code, so all six parts get the same grid
            // structure.
            switch (intIndex)
            { case PartIndex.Cooker:
                strHeader                   = "PART 1 : Cooker Details";
                // Each branch takes its three descriptions from members named after the appliance
                // and numbered 1 to 3, one per photo slot.
                strPhotoDescription1        = strPhotoDescription_Cooker1;
                strPhotoDescription2        = strPhotoDescription_Cooker2;
                strPhotoDescription3        = strPhotoDescription_Cooker3;

                // Cooker uses the members with suffix 1. The suffix equals the part number written
                // in strHeader, so Cooker is 1 and Tumble Dryer is 6.
                objGridMain                 = objGridMain1;
                objGridAppliance            = objGridAppliance1;
                objGridPhoto                = objGridPhoto1;
                lblHeader                   = lblHeader1;
                lblPresent                  = lblCooker_Present;
                lblManufacturer             = lblCooker_Manufacturer;
                lblModelNameAndNumber       = lblCooker_Model;
                lblPurchaseDate             = lblCooker_PurchaseDate;
                lblWarrantyPeriod           = lblCooker_WarrantyPeriod;
                lblExtendedWarrantyPeriod   = lblCooker_ExtendedWarrantyPeriod;
                lblRepairsDuringLastYear    = lblCooker_RepairsDuringLastYear;
                lblDentsAndScratches        = lblCooker_DentsAndScratches;
                lblMovingArrangements       = lblCooker_MovingArrangements;
                swtPresent                  = swCooker_Present;
                entManufacturer             = entCooker_Manufacturer;
                entModelNameAndNumber       = entCooker_Model;
                datPurchaseDate             = dpCooker_PurchaseDate;
                btnWarrantyPeriod           = btnCooker_WarrantyPeriod;
                btnExtendedWarrantyPeriod   = btnCooker_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear    = entCooker_RepairsDuringLastYear;
                entDentsAndScratches        = entCooker_DentsAndScratches;
                entMovingArrangements       = entCooker_MovingArrangements;
                btnManufacturer             = btnCooker_Manufacturer;
                btnPurchaseDate             = btnCooker_PurchaseDate;
                btnRepairsDuringLastYear    = btnCooker_RepairsDuringLastYear;
                btnDentsAndScratches        = btnCooker_DentsAndScratches;
                btnMovingArrangements       = btnCooker_MovingArrangements;

                // Photo-grid labels and slot controls for the cooker. The btnTakePhoto locals
                // receive the members whose names end in Camera1 to Camera3.
                lblPhotoHeader              = lblCooker_PhotoHeader;
                lblPhotoFileName            = lblCooker_PhotoFileName;
                lblPhotoDescription         = lblCooker_PhotoDescription;
                lblPhotoImage               = lblCooker_PhotoImage;
                btnSelectPhoto1             = btnCooker_SelectPhoto1;
                btnTakePhoto1               = btnCooker_Camera1;
                edtPhotoFileName1           = edCooker_PhotoFileName1;
                entPhotoDescription1        = entCooker_PhotoDescription1;
                fraPhoto1                   = fraCooker_Photo1;
                imgPhoto1                   = imgCooker_Photo1;
                btnSelectPhoto2             = btnCooker_SelectPhoto2;
                btnTakePhoto2               = btnCooker_Camera2;
                edtPhotoFileName2           = edCooker_PhotoFileName2;
                entPhotoDescription2        = entCooker_PhotoDescription2;
                fraPhoto2                   = fraCooker_Photo2;
                imgPhoto2                   = imgCooker_Photo2;
                btnSelectPhoto3             = btnCooker_SelectPhoto3;
                btnTakePhoto3               = btnCooker_Camera3;
                edtPhotoFileName3           = edCooker_PhotoFileName3;
                entPhotoDescription3        = entCooker_PhotoDescription3;
                fraPhoto3                   = fraCooker_Photo3;
                imgPhoto3                   = imgCooker_Photo3;
                // C# does not allow one case section to run on into the next, so every branch ends
                // in break. The default label therefore has to share its section with TumbleDryer
                // instead of following it.
                break;

              // Dish Washer is part 2 and uses the members with suffix 2. The assignments mirror
              // the Cooker branch line for line. A new local must be set in all six branches, or
              // it stays null for every part whose branch misses it.
              case PartIndex.DishWasher:
                strHeader                   = "PART 2 : Dish Washer Details";
                strPhotoDescription1        = strPhotoDescription_DishWasher1;
                strPhotoDescription2        = strPhotoDescription_DishWasher2;
                strPhotoDescription3        = strPhotoDescription_DishWasher3;

                objGridMain                 = objGridMain2;
                objGridAppliance            = objGridAppliance2;
                objGridPhoto                = objGridPhoto2;
                lblHeader                   = lblHeader2;
                lblPresent                  = lblDishWasher_Present;
                lblManufacturer             = lblDishWasher_Manufacturer;
                lblModelNameAndNumber       = lblDishWasher_Model;
                lblPurchaseDate             = lblDishWasher_PurchaseDate;
                lblWarrantyPeriod           = lblDishWasher_WarrantyPeriod;
                lblExtendedWarrantyPeriod   = lblDishWasher_ExtendedWarrantyPeriod;
                lblRepairsDuringLastYear    = lblDishWasher_RepairsDuringLastYear;
                lblDentsAndScratches        = lblDishWasher_DentsAndScratches;
                lblMovingArrangements       = lblDishWasher_MovingArrangements;
                swtPresent                  = swDishWasher_Present;
                entManufacturer             = entDishWasher_Manufacturer;
                entModelNameAndNumber       = entDishWasher_Model;
                datPurchaseDate             = dpDishWasher_PurchaseDate;
                btnWarrantyPeriod           = btnDishWasher_WarrantyPeriod;
                btnExtendedWarrantyPeriod   = btnDishWasher_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear    = entDishWasher_RepairsDuringLastYear;
                entDentsAndScratches        = entDishWasher_DentsAndScratches;
                entMovingArrangements       = entDishWasher_MovingArrangements;
                btnManufacturer             = btnDishWasher_Manufacturer;
                btnPurchaseDate             = btnDishWasher_PurchaseDate;
                btnRepairsDuringLastYear    = btnDishWasher_RepairsDuringLastYear;
                btnDentsAndScratches        = btnDishWasher_DentsAndScratches;
                btnMovingArrangements       = btnDishWasher_MovingArrangements;

                lblPhotoHeader              = lblDishWasher_PhotoHeader;
                lblPhotoFileName            = lblDishWasher_PhotoFileName;
                lblPhotoDescription         = lblDishWasher_PhotoDescription;
                lblPhotoImage               = lblDishWasher_PhotoImage;
                btnSelectPhoto1             = btnDishWasher_SelectPhoto1;
                btnTakePhoto1               = btnDishWasher_Camera1;
                edtPhotoFileName1           = edDishWasher_PhotoFileName1;
                entPhotoDescription1        = entDishWasher_PhotoDescription1;
                fraPhoto1                   = fraDishWasher_Photo1;
                imgPhoto1                   = imgDishWasher_Photo1;
                btnSelectPhoto2             = btnDishWasher_SelectPhoto2;
                btnTakePhoto2               = btnDishWasher_Camera2;
                edtPhotoFileName2           = edDishWasher_PhotoFileName2;
                entPhotoDescription2        = entDishWasher_PhotoDescription2;
                fraPhoto2                   = fraDishWasher_Photo2;
                imgPhoto2                   = imgDishWasher_Photo2;
                btnSelectPhoto3             = btnDishWasher_SelectPhoto3;
                btnTakePhoto3               = btnDishWasher_Camera3;
                edtPhotoFileName3           = edDishWasher_PhotoFileName3;
                entPhotoDescription3        = entDishWasher_PhotoDescription3;
                fraPhoto3                   = fraDishWasher_Photo3;
                imgPhoto3                   = imgDishWasher_Photo3;
                break;

              // Fridge Freezer is part 3 and uses the members with suffix 3. Its assignments
              // follow the same order as the other branches.
              case PartIndex.FridgeFreezer:
                strHeader                   = "PART 3 : Fridge Freezer Details";
                strPhotoDescription1        = strPhotoDescription_FridgeFreezer1;
                strPhotoDescription2        = strPhotoDescription_FridgeFreezer2;
                strPhotoDescription3        = strPhotoDescription_FridgeFreezer3;

                objGridMain                 = objGridMain3;
                objGridAppliance            = objGridAppliance3;
                objGridPhoto                = objGridPhoto3;
                lblHeader                   = lblHeader3;
                lblPresent                  = lblFridgeFreezer_Present;
                lblManufacturer             = lblFridgeFreezer_Manufacturer;
                lblModelNameAndNumber       = lblFridgeFreezer_Model;
                lblPurchaseDate             = lblFridgeFreezer_PurchaseDate;
                lblWarrantyPeriod           = lblFridgeFreezer_WarrantyPeriod;
                lblExtendedWarrantyPeriod   = lblFridgeFreezer_ExtendedWarrantyPeriod;
                lblRepairsDuringLastYear    = lblFridgeFreezer_RepairsDuringLastYear;
                lblDentsAndScratches        = lblFridgeFreezer_DentsAndScratches;
                lblMovingArrangements       = lblFridgeFreezer_MovingArrangements;
                swtPresent                  = swFridgeFreezer_Present;
                entManufacturer             = entFridgeFreezer_Manufacturer;
                entModelNameAndNumber       = entFridgeFreezer_Model;
                datPurchaseDate             = dpFridgeFreezer_PurchaseDate;
                btnWarrantyPeriod           = btnFridgeFreezer_WarrantyPeriod;
                btnExtendedWarrantyPeriod   = btnFridgeFreezer_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear    = entFridgeFreezer_RepairsDuringLastYear;
                entDentsAndScratches        = entFridgeFreezer_DentsAndScratches;
                entMovingArrangements       = entFridgeFreezer_MovingArrangements;
                btnManufacturer             = btnFridgeFreezer_Manufacturer;
                btnPurchaseDate             = btnFridgeFreezer_PurchaseDate;
                btnRepairsDuringLastYear    = btnFridgeFreezer_RepairsDuringLastYear;
                btnDentsAndScratches        = btnFridgeFreezer_DentsAndScratches;
                btnMovingArrangements       = btnFridgeFreezer_MovingArrangements;

                lblPhotoHeader              = lblFridgeFreezer_PhotoHeader;
                lblPhotoFileName            = lblFridgeFreezer_PhotoFileName;
                lblPhotoDescription         = lblFridgeFreezer_PhotoDescription;
                lblPhotoImage               = lblFridgeFreezer_PhotoImage;
                btnSelectPhoto1             = btnFridgeFreezer_SelectPhoto1;
                btnTakePhoto1               = btnFridgeFreezer_Camera1;
                edtPhotoFileName1           = edFridgeFreezer_PhotoFileName1;
                entPhotoDescription1        = entFridgeFreezer_PhotoDescription1;
                fraPhoto1                   = fraFridgeFreezer_Photo1;
                imgPhoto1                   = imgFridgeFreezer_Photo1;
                btnSelectPhoto2             = btnFridgeFreezer_SelectPhoto2;
                btnTakePhoto2               = btnFridgeFreezer_Camera2;
                edtPhotoFileName2           = edFridgeFreezer_PhotoFileName2;
                entPhotoDescription2        = entFridgeFreezer_PhotoDescription2;
                fraPhoto2                   = fraFridgeFreezer_Photo2;
                imgPhoto2                   = imgFridgeFreezer_Photo2;
                btnSelectPhoto3             = btnFridgeFreezer_SelectPhoto3;
                btnTakePhoto3               = btnFridgeFreezer_Camera3;
                edtPhotoFileName3           = edFridgeFreezer_PhotoFileName3;
                entPhotoDescription3        = entFridgeFreezer_PhotoDescription3;
                fraPhoto3                   = fraFridgeFreezer_Photo3;
                imgPhoto3                   = imgFridgeFreezer_Photo3;
                break;

              // Separate Freezer is part 4 and uses the members with suffix 4. Its assignments
              // follow the same order as the other branches.
              case PartIndex.SeparateFreezer:
                strHeader                   = "PART 4 : Separate Freezer Details";
                strPhotoDescription1        = strPhotoDescription_SeparateFreezer1;
                strPhotoDescription2        = strPhotoDescription_SeparateFreezer2;
                strPhotoDescription3        = strPhotoDescription_SeparateFreezer3;

                objGridMain                 = objGridMain4;
                objGridAppliance            = objGridAppliance4;
                objGridPhoto                = objGridPhoto4;
                lblHeader                   = lblHeader4;
                lblPresent                  = lblSeparateFreezer_Present;
                lblManufacturer             = lblSeparateFreezer_Manufacturer;
                lblModelNameAndNumber       = lblSeparateFreezer_Model;
                lblPurchaseDate             = lblSeparateFreezer_PurchaseDate;
                lblWarrantyPeriod           = lblSeparateFreezer_WarrantyPeriod;
                lblExtendedWarrantyPeriod   = lblSeparateFreezer_ExtendedWarrantyPeriod;
                lblRepairsDuringLastYear    = lblSeparateFreezer_RepairsDuringLastYear;
                lblDentsAndScratches        = lblSeparateFreezer_DentsAndScratches;
                lblMovingArrangements       = lblSeparateFreezer_MovingArrangements;
                swtPresent                  = swSeparateFreezer_Present;
                entManufacturer             = entSeparateFreezer_Manufacturer;
                entModelNameAndNumber       = entSeparateFreezer_Model;
                datPurchaseDate             = dpSeparateFreezer_PurchaseDate;
                btnWarrantyPeriod           = btnSeparateFreezer_WarrantyPeriod;
                btnExtendedWarrantyPeriod   = btnSeparateFreezer_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear    = entSeparateFreezer_RepairsDuringLastYear;
                entDentsAndScratches        = entSeparateFreezer_DentsAndScratches;
                entMovingArrangements       = entSeparateFreezer_MovingArrangements;
                btnManufacturer             = btnSeparateFreezer_Manufacturer;
                btnPurchaseDate             = btnSeparateFreezer_PurchaseDate;
                btnRepairsDuringLastYear    = btnSeparateFreezer_RepairsDuringLastYear;
                btnDentsAndScratches        = btnSeparateFreezer_DentsAndScratches;
                btnMovingArrangements       = btnSeparateFreezer_MovingArrangements;

                lblPhotoHeader              = lblSeparateFreezer_PhotoHeader;
                lblPhotoFileName            = lblSeparateFreezer_PhotoFileName;
                lblPhotoDescription         = lblSeparateFreezer_PhotoDescription;
                lblPhotoImage               = lblSeparateFreezer_PhotoImage;
                btnSelectPhoto1             = btnSeparateFreezer_SelectPhoto1;
                btnTakePhoto1               = btnSeparateFreezer_Camera1;
                edtPhotoFileName1           = edSeparateFreezer_PhotoFileName1;
                entPhotoDescription1        = entSeparateFreezer_PhotoDescription1;
                fraPhoto1                   = fraSeparateFreezer_Photo1;
                imgPhoto1                   = imgSeparateFreezer_Photo1;
                btnSelectPhoto2             = btnSeparateFreezer_SelectPhoto2;
                btnTakePhoto2               = btnSeparateFreezer_Camera2;
                edtPhotoFileName2           = edSeparateFreezer_PhotoFileName2;
                entPhotoDescription2        = entSeparateFreezer_PhotoDescription2;
                fraPhoto2                   = fraSeparateFreezer_Photo2;
                imgPhoto2                   = imgSeparateFreezer_Photo2;
                btnSelectPhoto3             = btnSeparateFreezer_SelectPhoto3;
                btnTakePhoto3               = btnSeparateFreezer_Camera3;
                edtPhotoFileName3           = edSeparateFreezer_PhotoFileName3;
                entPhotoDescription3        = entSeparateFreezer_PhotoDescription3;
                fraPhoto3                   = fraSeparateFreezer_Photo3;
                imgPhoto3                   = imgSeparateFreezer_Photo3;
                break;

              // Washing Machine is part 5 and uses the members with suffix 5. Its assignments
              // follow the same order as the other branches.
              case PartIndex.WashingMachine:
                strHeader                   = "PART 5 : Washing Machine Details";
                strPhotoDescription1        = strPhotoDescription_WashingMachine1;
                strPhotoDescription2        = strPhotoDescription_WashingMachine2;
                strPhotoDescription3        = strPhotoDescription_WashingMachine3;

                objGridMain                 = objGridMain5;
                objGridAppliance            = objGridAppliance5;
                objGridPhoto                = objGridPhoto5;
                lblHeader                   = lblHeader5;
                lblPresent                  = lblWashingMachine_Present;
                lblManufacturer             = lblWashingMachine_Manufacturer;
                lblModelNameAndNumber       = lblWashingMachine_Model;
                lblPurchaseDate             = lblWashingMachine_PurchaseDate;
                lblWarrantyPeriod           = lblWashingMachine_WarrantyPeriod;
                lblExtendedWarrantyPeriod   = lblWashingMachine_ExtendedWarrantyPeriod;
                lblRepairsDuringLastYear    = lblWashingMachine_RepairsDuringLastYear;
                lblDentsAndScratches        = lblWashingMachine_DentsAndScratches;
                lblMovingArrangements       = lblWashingMachine_MovingArrangements;
                swtPresent                  = swWashingMachine_Present;
                entManufacturer             = entWashingMachine_Manufacturer;
                entModelNameAndNumber       = entWashingMachine_Model;
                datPurchaseDate             = dpWashingMachine_PurchaseDate;
                btnWarrantyPeriod           = btnWashingMachine_WarrantyPeriod;
                btnExtendedWarrantyPeriod   = btnWashingMachine_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear    = entWashingMachine_RepairsDuringLastYear;
                entDentsAndScratches        = entWashingMachine_DentsAndScratches;
                entMovingArrangements       = entWashingMachine_MovingArrangements;
                btnManufacturer             = btnWashingMachine_Manufacturer;
                btnPurchaseDate             = btnWashingMachine_PurchaseDate;
                btnRepairsDuringLastYear    = btnWashingMachine_RepairsDuringLastYear;
                btnDentsAndScratches        = btnWashingMachine_DentsAndScratches;
                btnMovingArrangements       = btnWashingMachine_MovingArrangements;

                lblPhotoHeader              = lblWashingMachine_PhotoHeader;
                lblPhotoFileName            = lblWashingMachine_PhotoFileName;
                lblPhotoDescription         = lblWashingMachine_PhotoDescription;
                lblPhotoImage               = lblWashingMachine_PhotoImage;
                btnSelectPhoto1             = btnWashingMachine_SelectPhoto1;
                btnTakePhoto1               = btnWashingMachine_Camera1;
                edtPhotoFileName1           = edWashingMachine_PhotoFileName1;
                entPhotoDescription1        = entWashingMachine_PhotoDescription1;
                fraPhoto1                   = fraWashingMachine_Photo1;
                imgPhoto1                   = imgWashingMachine_Photo1;
                btnSelectPhoto2             = btnWashingMachine_SelectPhoto2;
                btnTakePhoto2               = btnWashingMachine_Camera2;
                edtPhotoFileName2           = edWashingMachine_PhotoFileName2;
                entPhotoDescription2        = entWashingMachine_PhotoDescription2;
                fraPhoto2                   = fraWashingMachine_Photo2;
                imgPhoto2                   = imgWashingMachine_Photo2;
                btnSelectPhoto3             = btnWashingMachine_SelectPhoto3;
                btnTakePhoto3               = btnWashingMachine_Camera3;
                edtPhotoFileName3           = edWashingMachine_PhotoFileName3;
                entPhotoDescription3        = entWashingMachine_PhotoDescription3;
                fraPhoto3                   = fraWashingMachine_Photo3;
                imgPhoto3                   = imgWashingMachine_Photo3;
                break;

              // Any PartIndex value not listed above falls through to the Tumble Dryer branch.
              // Every local is therefore assigned before the layout code runs.
              default:
              // An undefined PartIndex value, such as one cast from the number 7, also lands here
              // and gets the Tumble Dryer controls. Its ToString() yields "7" rather than
              // "TumbleDryer", so the ClassId tags set below would carry the number.
              case PartIndex.TumbleDryer:
                strHeader                   = "PART 6 : Tumble Dryer Details";
                strPhotoDescription1        = strPhotoDescription_TumbleDryer1;
                strPhotoDescription2        = strPhotoDescription_TumbleDryer2;
                strPhotoDescription3        = strPhotoDescription_TumbleDryer3;

                // Tumble Dryer is part 6 and uses the members with suffix 6.
                objGridMain                 = objGridMain6;
                objGridAppliance            = objGridAppliance6;
                objGridPhoto                = objGridPhoto6;
                lblHeader                   = lblHeader6;
                lblPresent                  = lblTumbleDryer_Present;
                lblManufacturer             = lblTumbleDryer_Manufacturer;
                lblModelNameAndNumber       = lblTumbleDryer_Model;
                lblPurchaseDate             = lblTumbleDryer_PurchaseDate;
                lblWarrantyPeriod           = lblTumbleDryer_WarrantyPeriod;
                lblExtendedWarrantyPeriod   = lblTumbleDryer_ExtendedWarrantyPeriod;
                lblRepairsDuringLastYear    = lblTumbleDryer_RepairsDuringLastYear;
                lblDentsAndScratches        = lblTumbleDryer_DentsAndScratches;
                lblMovingArrangements       = lblTumbleDryer_MovingArrangements;
                swtPresent                  = swTumbleDryer_Present;
                entManufacturer             = entTumbleDryer_Manufacturer;
                entModelNameAndNumber       = entTumbleDryer_Model;
                datPurchaseDate             = dpTumbleDryer_PurchaseDate;
                btnWarrantyPeriod           = btnTumbleDryer_WarrantyPeriod;
                btnExtendedWarrantyPeriod   = btnTumbleDryer_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear    = entTumbleDryer_RepairsDuringLastYear;
                entDentsAndScratches        = entTumbleDryer_DentsAndScratches;
                entMovingArrangements       = entTumbleDryer_MovingArrangements;
                btnManufacturer             = btnTumbleDryer_Manufacturer;
                btnPurchaseDate             = btnTumbleDryer_PurchaseDate;
                btnRepairsDuringLastYear    = btnTumbleDryer_RepairsDuringLastYear;
                btnDentsAndScratches        = btnTumbleDryer_DentsAndScratches;
                btnMovingArrangements       = btnTumbleDryer_MovingArrangements;

                lblPhotoHeader              = lblTumbleDryer_PhotoHeader;
                lblPhotoFileName            = lblTumbleDryer_PhotoFileName;
                lblPhotoDescription         = lblTumbleDryer_PhotoDescription;
                lblPhotoImage               = lblTumbleDryer_PhotoImage;
                btnSelectPhoto1             = btnTumbleDryer_SelectPhoto1;
                btnTakePhoto1               = btnTumbleDryer_Camera1;
                edtPhotoFileName1           = edTumbleDryer_PhotoFileName1;
                entPhotoDescription1        = entTumbleDryer_PhotoDescription1;
                fraPhoto1                   = fraTumbleDryer_Photo1;
                imgPhoto1                   = imgTumbleDryer_Photo1;
                btnSelectPhoto2             = btnTumbleDryer_SelectPhoto2;
                btnTakePhoto2               = btnTumbleDryer_Camera2;
                edtPhotoFileName2           = edTumbleDryer_PhotoFileName2;
                entPhotoDescription2        = entTumbleDryer_PhotoDescription2;
                fraPhoto2                   = fraTumbleDryer_Photo2;
                imgPhoto2                   = imgTumbleDryer_Photo2;
                btnSelectPhoto3             = btnTumbleDryer_SelectPhoto3;
                btnTakePhoto3               = btnTumbleDryer_Camera3;
                edtPhotoFileName3           = edTumbleDryer_PhotoFileName3;
                entPhotoDescription3        = entTumbleDryer_PhotoDescription3;
                fraPhoto3                   = fraTumbleDryer_Photo3;
                imgPhoto3                   = imgTumbleDryer_Photo3;
                break;
            }

            // objGridMain holds the header row and the Present switch. It has a 40-unit header row
            // and a 2-unit separator row.
            objGridMain.VerticalOptions     = LayoutOptions.FillAndExpand;
            // FillAndExpand in both directions lets the grid stretch to its container. The final
            // star column absorbs whatever width is left after the label column and the 550
            // column.
            objGridMain.HorizontalOptions   = LayoutOptions.FillAndExpand;
            // Row 0 holds the title and the Present switch, and row 1 holds the separator. The
            // 2-unit row height matches the 2-unit thickness passed to CreateSeparatorHorizontal
            // below.
            objGridMain.RowDefinitions      = new RowDefinitionCollection
                                              {
                                                  new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) },
                                                  new RowDefinition { Height = new GridLength(2,  GridUnitType.Absolute) }
                                              };
            // The appliance grid uses these same three widths, so labels and inputs line up across
            // the two grids. For example, with the 5-unit column spacing, column 1 starts at
            // dblPadding + dblWidthLabel + 5 in both.
            objGridMain.ColumnDefinitions   = new ColumnDefinitionCollection
                                              {
                                                  new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                                                  new ColumnDefinition { Width = new GridLength(550, GridUnitType.Absolute) },
                                                  new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                                              };
            // Background colour, row and column spacing and padding are set to the same values on
            // all three grids, so they read as one continuous panel.
            objGridMain.BackgroundColor     = UserInterface.objColorGrid;
            objGridMain.RowSpacing          = 5;
            objGridMain.ColumnSpacing       = 5;
            // Thickness takes left, top, right and bottom. Padding is dblPadding on the sides and
            // 0 above and below, so stacked grids get no padding gap between them.
            objGridMain.Padding             = new Thickness(dblPadding, 0, dblPadding, 0);

            // intRow is a shared row cursor. It is reset to 0 each time a different grid starts
            // being filled.
            intRow                          = 0;
            // The header label gets its text and styling from the helper before it is placed in
            // the grid.
            UserInterface.ChangeLabelHeader(ref lblHeader, strHeader, true);
            // Children.Add(view, left, right, top, bottom) uses exclusive right and bottom bounds.
            // Here 0, 3, 0, 1 covers columns 0 to 2 in row 0, the full width of this three-column
            // grid.
            objGridMain.Children.Add(lblHeader, 0, 3, intRow, intRow + 1);

            intRow++;
            // The separator is 2 units thick, which fills the 2-unit row 1 exactly.
            boxSeparator                    = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            objGridMain.Children.Add(boxSeparator, 0, 3, intRow, intRow + 1);

            // The seven Auto rows are more than the appliance fields use. The fields occupy rows 0
            // to 6, counting from where the cursor is reset below.
            objGridAppliance.VerticalOptions        = LayoutOptions.FillAndExpand;
            objGridAppliance.HorizontalOptions      = LayoutOptions.FillAndExpand;
            objGridAppliance.RowDefinitions         = new RowDefinitionCollection
                                                      {
                                                          new RowDefinition { Height = GridLength.Auto },
                                                          new RowDefinition { Height = GridLength.Auto },
                                                          new RowDefinition { Height = GridLength.Auto },
                                                          new RowDefinition { Height = GridLength.Auto },
                                                          new RowDefinition { Height = GridLength.Auto },
                                                          new RowDefinition { Height = GridLength.Auto },
                                                          new RowDefinition { Height = GridLength.Auto }
                                                      };
            // Same column widths as the header grid, so column 1 is 550 wide here as well. The 455
            // + 90 and 175 + 90 control pairings below are sized against that width.
            objGridAppliance.ColumnDefinitions      = new ColumnDefinitionCollection
                                                      {
                                                          new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                                                          new ColumnDefinition { Width = new GridLength(550, GridUnitType.Absolute) },
                                                          new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                                                      };
            objGridAppliance.BackgroundColor        = UserInterface.objColorGrid;
            objGridAppliance.RowSpacing             = 5;
            objGridAppliance.ColumnSpacing          = 5;
            objGridAppliance.Padding                = new Thickness(dblPadding, 0, dblPadding, 0);

            // The photo grid is sized differently from the other two: it has five columns and
            // fixed-height rows instead of Auto rows.
            objGridPhoto.VerticalOptions            = LayoutOptions.FillAndExpand;
            objGridPhoto.HorizontalOptions          = LayoutOptions.FillAndExpand;
            // Row 0 and row 2 are 1-unit separator rows. Row 1 (46) holds the buttons, row 3 the
            // images, row 4 (50) the descriptions and row 5 (150) the filename editors. Row 3 uses
            // the same dblWidthPhoto times ratio formula as each image's HeightRequest, so the two
            // must change together.
            objGridPhoto.RowDefinitions             = new RowDefinitionCollection
                                                      {
                                                          new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) },
                                                          new RowDefinition { Height = new GridLength(46, GridUnitType.Absolute) },
                                                          new RowDefinition { Height = new GridLength(1,  GridUnitType.Absolute) },
                                                          new RowDefinition { Height = new GridLength(dblWidthPhoto * UserInterface.GetImageAspectRatioV(null), GridUnitType.Absolute) },
                                                          new RowDefinition { Height = new GridLength(50, GridUnitType.Absolute) },
                                                          new RowDefinition { Height = new GridLength(150, GridUnitType.Absolute) }
                                                      };
            // There is one dblWidthPhoto column per photo slot. Slots 1, 2 and 3 go in columns 1,
            // 2 and 3, and column 0 keeps the labels.
            objGridPhoto.ColumnDefinitions          = new ColumnDefinitionCollection
                                                      {
                                                          new ColumnDefinition { Width = new GridLength(dblWidthLabel, GridUnitType.Absolute) },
                                                          new ColumnDefinition { Width = new GridLength(dblWidthPhoto, GridUnitType.Absolute) },
                                                          new ColumnDefinition { Width = new GridLength(dblWidthPhoto, GridUnitType.Absolute) },
                                                          new ColumnDefinition { Width = new GridLength(dblWidthPhoto, GridUnitType.Absolute) },
                                                          new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                                                      };
            objGridPhoto.BackgroundColor            = UserInterface.objColorGrid;
            objGridPhoto.RowSpacing                 = 5;
            objGridPhoto.ColumnSpacing              = 5;
            // Same side-only padding as the other grids, so column 0 of all three grids starts at
            // the same x.
            objGridPhoto.Padding                    = new Thickness(dblPadding, 0, dblPadding, 0);

            // Reset the cursor to row 0 before the Present switch is added to the header grid.
            intRow                                  = 0;
            UserInterface.ChangeLabelHeader(ref lblHeader, strHeader, true);

            // Appliance present
            UserInterface.ChangeSwitch(ref swtPresent, true);
            // EndAndExpand pushes the switch to the right end of column 1, so it sits at the end
            // of the 550-wide input column beside the title.
            swtPresent.HorizontalOptions       = LayoutOptions.EndAndExpand;
            swtPresent.VerticalOptions         = LayoutOptions.CenterAndExpand;
            // ClassId carries the part index as text. The shared handlers can then tell which
            // appliance raised the event. The same tagging is used on every button and image
            // below.
            swtPresent.ClassId                 = intIndex.ToString();
            // TranslationX is applied after layout. The switch is drawn 10 units left of its
            // laid-out spot without moving any other view.
            swtPresent.TranslationX            = -10;
            // Each CreateGrid call adds another Toggled subscription to this switch. A second call
            // for the same part would make swPresent_Toggled run twice per toggle, and the same
            // holds for every Clicked and Tapped subscription below.
            swtPresent.Toggled                += swPresent_Toggled;
            // The three-argument Add takes column then row. This places the switch in column 1,
            // row 0, overlapping the header label that spans that whole row.
            objGridMain.Children.Add(swtPresent, 1, intRow);

            intRow++;
            boxSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            objGridMain.Children.Add(boxSeparator, 0, 3, intRow, intRow + 1);

            // Shading alternates on every other row. Spans 0–2 cover only the label and input
            // columns, while 0–3 also covers the star column.
            intRow                      = 0;
            // The shading is added before the row's label and entry. Later children are drawn over
            // earlier ones, so the strip stays behind the controls.
            shadeSeparator              = UserInterface.CreateShading();
            // Bounds 0 and 2 give columns 0 and 1 only, from row 0 up to, but not including, row
            // 1.
            objGridAppliance.Children.Add(shadeSeparator, 0, 2, intRow, intRow + 1);

            // Every question label in this grid starts with "*" and is coloured with
            // objColorQuestionPrimary. The brand name row is the first of seven.
            UserInterface.ChangeLabel(ref lblManufacturer, "*Brand Name:", true);
            lblManufacturer.TextColor   = UserInterface.objColorQuestionPrimary;
            objGridAppliance.Children.Add(lblManufacturer, 0, intRow);

            // The entry is 455 wide in the 550-wide column. That leaves 95 units, room for the
            // 90-wide Preset button plus 5.
            UserInterface.ChangeEntryText(ref entManufacturer, 455, false);
            objGridAppliance.Children.Add(entManufacturer, 1, intRow);

            // The Preset button shares the entry's cell and is End-aligned. It lands in the 90
            // units left after the 455-wide entry.
            UserInterface.ChangeButtonInline(ref btnManufacturer, "Preset", true, 90);
            btnManufacturer.HorizontalOptions   = LayoutOptions.End;
            // The part index goes into ClassId here as well, so Manufacturer_OnButtonClicked,
            // which every part shares, is given a tag of the part.
            btnManufacturer.ClassId             = intIndex.ToString();
            btnManufacturer.Clicked            += Manufacturer_OnButtonClicked;
            objGridAppliance.Children.Add(btnManufacturer, 1, intRow);

            intRow++;
            // Row 1 is shaded with objColorGrid, the grids' own background colour. Its strip also
            // spans columns 0 to 2, including the star column, unlike the strips on rows 0, 2 and
            // 5.
            shadeSeparator = UserInterface.CreateShading(UserInterface.objColorGrid);
            objGridAppliance.Children.Add(shadeSeparator, 0, 3, intRow, intRow + 1);

            UserInterface.ChangeLabel(ref lblModelNameAndNumber, "*Model Name and Number:", true);
            lblModelNameAndNumber.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAppliance.Children.Add(lblModelNameAndNumber, 0, intRow);

            // 550 fills column 1 exactly, because no inline button shares this row.
            UserInterface.ChangeEntryText(ref entModelNameAndNumber, 550, false);
            objGridAppliance.Children.Add(entModelNameAndNumber, 1, intRow);

            intRow++;
            // Row 2, the purchase date, uses the default shading over columns 0 and 1.
            shadeSeparator = UserInterface.CreateShading();
            objGridAppliance.Children.Add(shadeSeparator, 0, 2, intRow, intRow + 1);

            UserInterface.ChangeLabel(ref lblPurchaseDate, "*Date of Purchase:", true);
            lblPurchaseDate.TextColor = UserInterface.objColorQuestionPrimary;
            objGridAppliance.Children.Add(lblPurchaseDate, 0, intRow);

            // The date picker is 175 wide, leaving room for the End-aligned Today button in the
            // same 550-wide cell.
            UserInterface.ChangeDatePicker(ref datPurchaseDate, 175);
            objGridAppliance.Children.Add(datPurchaseDate, 1, intRow);

            // The Today button is 90 wide and End-aligned. With the 175-wide picker at the start,
            // 550 − 175 − 90 = 285 units lie empty between them.
            UserInterface.ChangeButtonInline(ref btnPurchaseDate, "Today", true, 90);
            btnPurchaseDate.HorizontalOptions   = LayoutOptions.End;
            btnPurchaseDate.ClassId             = intIndex.ToString();
            // Each part's Today button is wired to the same handler and distinguished only by
            // ClassId.
            btnPurchaseDate.Clicked            += PurchaseDate_OnButtonClicked;
            objGridAppliance.Children.Add(btnPurchaseDate, 1, intRow);

            intRow++;
            // Row 3. No shading strip is added for rows 3, 4 and 6, so they show the plain grid
            // background.
            UserInterface.ChangeLabel(ref lblWarrantyPeriod, "*Warranty Period:", true);
            lblWarrantyPeriod.TextColor             = UserInterface.objColorQuestionPrimary;
            objGridAppliance.Children.Add(lblWarrantyPeriod, 0, intRow);

            // Both warranty buttons share one grid row. The extended-warranty label and button are
            // placed in column 1, after the plain warranty button.
            UserInterface.ChangeButtonActionList(ref btnWarrantyPeriod, "(NOT RECORDED)", false, 175);
            // The warranty button is tagged with the part so WarrantyPeriod_OnButtonClicked gets
            // the same ClassId text as every other control of this part.
            btnWarrantyPeriod.ClassId               = intIndex.ToString();
            btnWarrantyPeriod.Clicked              += WarrantyPeriod_OnButtonClicked;
            objGridAppliance.Children.Add(btnWarrantyPeriod, 1, intRow);

            UserInterface.ChangeLabel(ref lblExtendedWarrantyPeriod, "*Extended Warranty:", true);
            lblExtendedWarrantyPeriod.TextColor     = UserInterface.objColorQuestionPrimary;
            // EndAndExpand right-aligns the label inside column 1, before the translation below
            // moves it left.
            lblExtendedWarrantyPeriod.HorizontalOptions     = LayoutOptions.EndAndExpand;
            // The extended-warranty button is 175 wide and End-aligned. Shifting its label left by
            // 180 keeps the label clear of the button (175 plus 5 spacing).
            lblExtendedWarrantyPeriod.TranslationX  = -180;
            // The button covers 375 to 550 of the cell (550 − 175), so after the −180 shift the
            // label's right edge is at 370.
            objGridAppliance.Children.Add(lblExtendedWarrantyPeriod, 1, intRow);

            // The helper is given the same 175 width as the plain warranty button, and that width
            // is the basis of the −180 shift above.
            UserInterface.ChangeButtonActionList(ref btnExtendedWarrantyPeriod, "(NOT RECORDED)", false, 175);
            btnExtendedWarrantyPeriod.ClassId       = intIndex.ToString();
            // EndAndExpand places this button at the right end of column 1, the position the label
            // offset assumes.
            btnExtendedWarrantyPeriod.HorizontalOptions = LayoutOptions.EndAndExpand;
            btnExtendedWarrantyPeriod.Clicked      += ExtendedWarrantyPeriod_OnButtonClicked;
            objGridAppliance.Children.Add(btnExtendedWarrantyPeriod, 1, intRow);

            intRow++;
            // Row 4. The repairs question follows the same pattern as the brand name row: a
            // 455-wide entry with a Preset button at the end.
            UserInterface.ChangeLabel(ref lblRepairsDuringLastYear, "*Were there any Repairs During the Last Year?", true);
            lblRepairsDuringLastYear.TextColor      = UserInterface.objColorQuestionPrimary;
            objGridAppliance.Children.Add(lblRepairsDuringLastYear, 0, intRow);

            UserInterface.ChangeEntryText(ref entRepairsDuringLastYear, 455, false);
            objGridAppliance.Children.Add(entRepairsDuringLastYear, 1, intRow);

            UserInterface.ChangeButtonInline(ref btnRepairsDuringLastYear, "Preset", true, 90);
            btnRepairsDuringLastYear.HorizontalOptions  = LayoutOptions.End;
            // Tagged with the part for RepairsDuringLastYear_OnButtonClicked.
            btnRepairsDuringLastYear.ClassId            = intIndex.ToString();
            btnRepairsDuringLastYear.Clicked           += RepairsDuringLastYear_OnButtonClicked;
            objGridAppliance.Children.Add(btnRepairsDuringLastYear, 1, intRow);

            intRow++;
            // Row 5 gets the default shading over columns 0 and 1, behind the dents question.
            shadeSeparator = UserInterface.CreateShading();
            objGridAppliance.Children.Add(shadeSeparator, 0, 2, intRow, intRow + 1);

            UserInterface.ChangeLabel(ref lblDentsAndScratches, "*Are there any Dents and/or Scratches?", true);
            lblDentsAndScratches.TextColor              = UserInterface.objColorQuestionPrimary;
            objGridAppliance.Children.Add(lblDentsAndScratches, 0, intRow);

            UserInterface.ChangeEntryText(ref entDentsAndScratches, 455, false);
            objGridAppliance.Children.Add(entDentsAndScratches, 1, intRow);

            UserInterface.ChangeButtonInline(ref btnDentsAndScratches, "Preset", true, 90);
            btnDentsAndScratches.HorizontalOptions      = LayoutOptions.End;
            // Tagged with the part for DentsAndScratches_OnButtonClicked.
            btnDentsAndScratches.ClassId                = intIndex.ToString();
            btnDentsAndScratches.Clicked               += DentsAndScratches_OnButtonClicked;
            objGridAppliance.Children.Add(btnDentsAndScratches, 1, intRow);

            intRow++;
            // Row 6, the last of the seven Auto rows, holds the moving question.
            UserInterface.ChangeLabel(ref lblMovingArrangements, "*Are there any Moving Arrangements?", true);
            lblMovingArrangements.TextColor             = UserInterface.objColorQuestionPrimary;
            objGridAppliance.Children.Add(lblMovingArrangements, 0, intRow);

            UserInterface.ChangeEntryText(ref entMovingArrangements, 455, false);
            objGridAppliance.Children.Add(entMovingArrangements, 1, intRow);

            UserInterface.ChangeButtonInline(ref btnMovingArrangements, "Preset", true, 90);
            btnMovingArrangements.HorizontalOptions     = LayoutOptions.End;
            // Tagged with the part for MovingArrangements_OnButtonClicked.
            btnMovingArrangements.ClassId               = intIndex.ToString();
            btnMovingArrangements.Clicked              += MovingArrangements_OnButtonClicked;
            objGridAppliance.Children.Add(btnMovingArrangements, 1, intRow);

            // The cursor returns to 0 because the photo grid is now being filled from its first
            // row.
            intRow = 0;
            // This strip spans three rows (0 to 2) and is added first, so the separators and the
            // buttons in row 1 are drawn over it.
            shadeSeparator = UserInterface.CreateShading();
            // The shading covers rows 0 to 2 (top separator, button row and lower separator)
            // across the label column and all three photo columns.
            objGridPhoto.Children.Add(shadeSeparator, 0, 4, intRow, intRow + 3);

            // The 1-unit separator fills the 1-unit row 0 and spans columns 0 to 3, the label
            // column plus all three photo columns.
            boxSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 1);
            objGridPhoto.Children.Add(boxSeparator, 0, 4, intRow, intRow + 1);

            intRow++;
            // The photo header goes in row 1, column 0, on the same row as the Sel and Camera
            // buttons of each slot. It is bold and dark rather than styled like the question
            // labels.
            UserInterface.ChangeLabel(ref lblPhotoHeader, "Select Photo or Take Photo with Camera:", true);
            lblPhotoHeader.TextColor                    = UserInterface.objColorDralaVioDark;
            lblPhotoHeader.FontAttributes               = FontAttributes.Bold;
            objGridPhoto.Children.Add(lblPhotoHeader, 0, intRow);

            // The row holding the Sel and Camera buttons is saved here. Each photo column returns
            // to it, so all three columns line up.
            int intSaveRow                  = intRow;
            intRow++;
            // Row 2 is the second 1-unit separator, closing off the button row.
            boxSeparator = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorAlt, 1);
            objGridPhoto.Children.Add(boxSeparator, 0, 4, intRow, intRow + 1);

            intRow++;
            // Row 3 is the tall image row, whose height comes from the image aspect formula.
            UserInterface.ChangeLabel(ref lblPhotoImage, "Photographic Images:", true);
            // StartAndExpand keeps this label at the top of the tall image row instead of centred
            // beside the images.
            lblPhotoImage.VerticalOptions               = LayoutOptions.StartAndExpand;
            objGridPhoto.Children.Add(lblPhotoImage, 0, intRow);

            intRow++;
            // Row 4 gets a shading strip over columns 0 to 3, behind the description label and the
            // three description entries.
            shadeSeparator = UserInterface.CreateShading();
            objGridPhoto.Children.Add(shadeSeparator, 0, 4, intRow, intRow + 1);

            UserInterface.ChangeLabel(ref lblPhotoDescription, "Photograph Descriptions:", true);
            objGridPhoto.Children.Add(lblPhotoDescription, 0, intRow);

            intRow++;
            // Row 5 is the 150-unit filename row.
            UserInterface.ChangeLabel(ref lblPhotoFileName, "Photograph Filenames:", true);
            // StartAndExpand pins this label to the top of the 150-unit row, level with the first
            // line of each editor.
            lblPhotoFileName.VerticalOptions            = LayoutOptions.StartAndExpand;
            objGridPhoto.Children.Add(lblPhotoFileName, 0, intRow);

            // Rows below the saved row are filled per photo column. The cursor goes back to the
            // button row before each column.
            intRow = intSaveRow;

            // The Name of each button and image holds the photo slot number. ClassId alone
            // identifies only the appliance, not which of the three photos.
            UserInterface.ChangeButtonCamera(ref btnSelectPhoto1, "Sel", 120.0);
            // The enum's ToString() yields the member name. For PartIndex.Cooker, ClassId becomes
            // "Cooker".
            btnSelectPhoto1.ClassId         = intIndex.ToString();
            // 1.ToString() gives "1". Together with ClassId, a handler gets both the part and the
            // slot.
            btnSelectPhoto1.Name            = 1.ToString();
            btnSelectPhoto1.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnSelectPhoto1.VerticalOptions = LayoutOptions.Start;
            btnSelectPhoto1.HorizontalOptions   = LayoutOptions.Start;
            // Sel is 75 wide and Start-aligned, so it fills units 0 to 75 of its column.
            btnSelectPhoto1.WidthRequest    = 75;
            // All three Sel buttons of a part share btnSelectPhoto_OnButtonClicked, told apart
            // only by Name.
            btnSelectPhoto1.Clicked        += btnSelectPhoto_OnButtonClicked;
            // Column 1, row 1: the saved button row.
            objGridPhoto.Children.Add(btnSelectPhoto1, 1, intRow);

            UserInterface.ChangeButtonCamera(ref btnTakePhoto1, "Camera", 120.0);
            btnTakePhoto1.ClassId           = intIndex.ToString();
            btnTakePhoto1.Name              = 1.ToString();
            // All three Camera buttons share btnTakePhoto_OnButtonClicked and are told apart by
            // Name.
            btnTakePhoto1.Clicked          += btnTakePhoto_OnButtonClicked;
            btnTakePhoto1.BackgroundColor   = UserInterface.objColorDralaVioDark;
            btnTakePhoto1.VerticalOptions   = LayoutOptions.Start;
            btnTakePhoto1.HorizontalOptions = LayoutOptions.Start;
            // The Camera button shares the cell with the 75-wide Sel button. Moving it 80 right
            // places it just after Sel (75 plus 5).
            btnTakePhoto1.TranslationX      = 80;
            // With the 80 shift, Camera covers 80 to 180 from the column's left edge, so the
            // column needs a dblWidthPhoto of at least 180 to show it whole.
            btnTakePhoto1.WidthRequest      = 100;
            objGridPhoto.Children.Add(btnTakePhoto1, 1, intRow);

            // Adding 2 skips the separator row and lands on the image row, whose height was sized
            // for the photo.
            intRow += 2;
            // The image row is intSaveRow + 2 = 3.
            imgPhoto1.ClassId                       = intIndex.ToString();
            imgPhoto1.Name                          = 1.ToString();
            // Every image starts with AttachmentId 0 when the grid is built.
            imgPhoto1.AttachmentId                  = 0;
            // AspectFit scales the whole picture to fit inside the requested size without
            // cropping. Unused space shows the background colour set next.
            imgPhoto1.Aspect                        = Aspect.AspectFit;
            imgPhoto1.BackgroundColor               = UserInterface.objColorGrid;
            imgPhoto1.VerticalOptions               = LayoutOptions.StartAndExpand;
            imgPhoto1.HorizontalOptions             = LayoutOptions.StartAndExpand;
            // The width matches the dblWidthPhoto column, so the image fills its column
            // horizontally.
            imgPhoto1.WidthRequest                  = dblWidthPhoto;
            // The height is derived from the width. With dblWidthPhoto 200 and a ratio of 0.75,
            // for example, the height is 150, and it matches the grid row defined above.
            imgPhoto1.HeightRequest                 = imgPhoto1.WidthRequest * UserInterface.GetImageAspectRatioV(null);
            // Each image gets its own recognizer instance. All three slots share the
            // imgPhoto_Tapped handler.
            var    tapGestureRecognizer             = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped            += imgPhoto_Tapped;
            // The recognizer is attached to the image, not the frame, so taps on the frame border
            // do not reach imgPhoto_Tapped.
            imgPhoto1.GestureRecognizers.Add(tapGestureRecognizer);

            // The frame wraps the image and is what gets added to the grid. The image itself is
            // never added directly.
            UserInterface.ChangePictureFrame(ref fraPhoto1, ref imgPhoto1, 0.5);
            // Frame colour and Start alignment keep each framed photo in the top-left corner of
            // its cell.
            fraPhoto1.BackgroundColor       = UserInterface.objColorDralaVio;
            fraPhoto1.VerticalOptions       = LayoutOptions.Start;
            fraPhoto1.HorizontalOptions     = LayoutOptions.Start;
            // Column 1, row 3. Only the frame is added, and it carries the image inside it.
            objGridPhoto.Children.Add(fraPhoto1, 1, intRow);

            intRow++;
            // Row 4 entry for slot 1.
            UserInterface.ChangeEntryText(ref entPhotoDescription1, 550, false);
            // The description comes from the per-appliance preset string. The entry is disabled,
            // so the user cannot edit it here.
            entPhotoDescription1.Text                   = strPhotoDescription1;
            entPhotoDescription1.IsEnabled              = false;
            objGridPhoto.Children.Add(entPhotoDescription1, 1, intRow);

            intRow++;
            // The 150 passed here matches the 150-unit height of row 5.
            UserInterface.ChangeEditor(ref edtPhotoFileName1, 150, 550);
            // The filename editor is disabled and has an empty placeholder. It only shows a
            // filename, and it stays blank until one is set.
            edtPhotoFileName1.IsEnabled                 = false;
            edtPhotoFileName1.Placeholder               = "";
            objGridPhoto.Children.Add(edtPhotoFileName1, 1, intRow);

            // Back to the button row for the second photo column.
            intRow = intSaveRow;
            // Slot 2 repeats slot 1 step for step, with column 2 and Name "2".
            UserInterface.ChangeButtonCamera(ref btnSelectPhoto2, "Sel", 120.0);
            btnSelectPhoto2.ClassId         = intIndex.ToString();
            btnSelectPhoto2.Name            = 2.ToString();
            btnSelectPhoto2.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnSelectPhoto2.VerticalOptions = LayoutOptions.Start;
            btnSelectPhoto2.HorizontalOptions   = LayoutOptions.Start;
            btnSelectPhoto2.WidthRequest    = 75;
            btnSelectPhoto2.Clicked        += btnSelectPhoto_OnButtonClicked;
            objGridPhoto.Children.Add(btnSelectPhoto2, 2, intRow);

            UserInterface.ChangeButtonCamera(ref btnTakePhoto2, "Camera", 120.0);
            btnTakePhoto2.ClassId           = intIndex.ToString();
            btnTakePhoto2.Name              = 2.ToString();
            btnTakePhoto2.Clicked          += btnTakePhoto_OnButtonClicked;
            btnTakePhoto2.BackgroundColor   = UserInterface.objColorDralaVioDark;
            btnTakePhoto2.VerticalOptions   = LayoutOptions.Start;
            btnTakePhoto2.HorizontalOptions = LayoutOptions.Start;
            // Same 80 shift as slot 1, so Camera again covers 80 to 180 within column 2.
            btnTakePhoto2.TranslationX      = 80;
            btnTakePhoto2.WidthRequest      = 100;
            objGridPhoto.Children.Add(btnTakePhoto2, 2, intRow);

            // Row 3 again, counted from the restored button row.
            intRow += 2;
            imgPhoto2.ClassId               = intIndex.ToString();
            imgPhoto2.Name                  = 2.ToString();
            imgPhoto2.AttachmentId          = 0;
            imgPhoto2.Aspect                = Aspect.AspectFit;
            imgPhoto2.BackgroundColor       = UserInterface.objColorGrid;
            imgPhoto2.VerticalOptions       = LayoutOptions.StartAndExpand;
            imgPhoto2.HorizontalOptions     = LayoutOptions.StartAndExpand;
            imgPhoto2.WidthRequest          = dblWidthPhoto;
            imgPhoto2.HeightRequest         = imgPhoto2.WidthRequest * UserInterface.GetImageAspectRatioV(null);
            // A fresh recognizer for this image. Reusing the variable is harmless, because the
            // first image's GestureRecognizers collection keeps its own reference.
            tapGestureRecognizer            = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped    += imgPhoto_Tapped;
            imgPhoto2.GestureRecognizers.Add(tapGestureRecognizer);

            UserInterface.ChangePictureFrame(ref fraPhoto2, ref imgPhoto2, 0.5);
            fraPhoto2.BackgroundColor       = UserInterface.objColorDralaVio;
            fraPhoto2.VerticalOptions       = LayoutOptions.Start;
            fraPhoto2.HorizontalOptions     = LayoutOptions.Start;
            // Column 2, row 3.
            objGridPhoto.Children.Add(fraPhoto2, 2, intRow);

            intRow++;
            UserInterface.ChangeEntryText(ref entPhotoDescription2, 550, false);
            // The slot 2 preset description, shown read-only like slot 1.
            entPhotoDescription2.Text               = strPhotoDescription2;
            entPhotoDescription2.IsEnabled          = false;
            objGridPhoto.Children.Add(entPhotoDescription2, 2, intRow);

            intRow++;
            // Same 150 by 550 editor as slot 1, placed in row 5.
            UserInterface.ChangeEditor(ref edtPhotoFileName2, 150, 550);
            edtPhotoFileName2.IsEnabled             = false;
            edtPhotoFileName2.Placeholder           = "";
            objGridPhoto.Children.Add(edtPhotoFileName2, 2, intRow);

            // Back to the button row for the third photo column.
            intRow = intSaveRow;
            // Slot 3 repeats the same steps, with column 3 and Name "3".
            UserInterface.ChangeButtonCamera(ref btnSelectPhoto3, "Sel", 120.0);
            btnSelectPhoto3.ClassId         = intIndex.ToString();
            btnSelectPhoto3.Name            = 3.ToString();
            btnSelectPhoto3.BackgroundColor = UserInterface.objColorDralaVioDark;
            btnSelectPhoto3.VerticalOptions = LayoutOptions.Start;
            btnSelectPhoto3.HorizontalOptions   = LayoutOptions.Start;
            btnSelectPhoto3.WidthRequest    = 75;
            btnSelectPhoto3.Clicked        += btnSelectPhoto_OnButtonClicked;
            objGridPhoto.Children.Add(btnSelectPhoto3, 3, intRow);

            UserInterface.ChangeButtonCamera(ref btnTakePhoto3, "Camera", 120.0);
            btnTakePhoto3.ClassId           = intIndex.ToString();
            btnTakePhoto3.Name              = 3.ToString();
            btnTakePhoto3.Clicked          += btnTakePhoto_OnButtonClicked;
            btnTakePhoto3.BackgroundColor   = UserInterface.objColorDralaVioDark;
            btnTakePhoto3.VerticalOptions   = LayoutOptions.Start;
            btnTakePhoto3.HorizontalOptions = LayoutOptions.Start;
            btnTakePhoto3.TranslationX      = 80;
            btnTakePhoto3.WidthRequest      = 100;
            objGridPhoto.Children.Add(btnTakePhoto3, 3, intRow);

            intRow += 2;
            imgPhoto3.ClassId               = intIndex.ToString();
            // Name "3" marks the third slot for imgPhoto_Tapped.
            imgPhoto3.Name                  = 3.ToString();
            imgPhoto3.AttachmentId          = 0;
            imgPhoto3.Aspect                = Aspect.AspectFit;
            imgPhoto3.BackgroundColor       = UserInterface.objColorGrid;
            imgPhoto3.VerticalOptions       = LayoutOptions.StartAndExpand;
            imgPhoto3.HorizontalOptions     = LayoutOptions.StartAndExpand;
            imgPhoto3.WidthRequest          = dblWidthPhoto;
            imgPhoto3.HeightRequest         = imgPhoto3.WidthRequest * UserInterface.GetImageAspectRatioV(null);
            // A third recognizer instance, so no recognizer is shared between images.
            tapGestureRecognizer            = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped    += imgPhoto_Tapped;
            imgPhoto3.GestureRecognizers.Add(tapGestureRecognizer);

            UserInterface.ChangePictureFrame(ref fraPhoto3, ref imgPhoto3, 0.5);
            fraPhoto3.BackgroundColor       = UserInterface.objColorDralaVio;
            fraPhoto3.VerticalOptions       = LayoutOptions.Start;
            fraPhoto3.HorizontalOptions     = LayoutOptions.Start;
            // Column 3, row 3, the last photo column before the star column.
            objGridPhoto.Children.Add(fraPhoto3, 3, intRow);

            intRow++;
            UserInterface.ChangeEntryText(ref entPhotoDescription3, 550, false);
            entPhotoDescription3.Text               = strPhotoDescription3;
            entPhotoDescription3.IsEnabled          = false;
            // The slot 3 description fills row 4 of column 3.
            objGridPhoto.Children.Add(entPhotoDescription3, 3, intRow);

            intRow++;
            // The last editor goes in row 5. Afterwards intRow stays at 5, the photo grid's final
            // row.
            UserInterface.ChangeEditor(ref edtPhotoFileName3, 150, 550);
            edtPhotoFileName3.IsEnabled             = false;
            edtPhotoFileName3.Placeholder           = "";
            objGridPhoto.Children.Add(edtPhotoFileName3, 3, intRow);
        }
    }
}
