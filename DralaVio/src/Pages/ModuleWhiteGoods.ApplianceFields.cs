/*
 * Event handlers for the appliance sections of the white-goods page, covering cooker, dishwasher,
 * fridge-freezer, separate freezer, washing machine and tumble dryer. Each handler reads the
 * sender's ClassId, compares it with the PartIndex member names to pick that appliance's controls,
 * and either changes only the controls (the presence switch and purchase-date handlers) or opens
 * an action sheet first. When an answer is accepted, or a date is stamped, the handler writes the
 * same value into the matching objData property and passes the whole objData back through
 * objModule.SetData. These handlers share objData and objModule, so each saved change carries
 * every field objData currently holds.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaVio.Common;
using static DralaVio.Core.Modules.WhiteGoods;

namespace DralaVio.Pages
{
    public partial class ModuleWhiteGoods : ContentPage
    {

        #region Events
        /// <summary>
        /// Shows or hides one appliance's field grid and photo grid to match its presence switch,
        /// and blanks those fields when the switch is turned off. The ClassId on the switch must
        /// hold a PartIndex member name, such as "Cooker"; any other text falls through to the
        /// tumble-dryer controls.
        /// </summary>
        protected void swPresent_Toggled(object sender, ToggledEventArgs e)
        {
            // ClassId is the only link from the shared handler to the appliance. Enum ToString
            // gives the member name, so ClassId "DishWasher" matches
            // PartIndex.DishWasher.ToString() and selects the second set of controls.
            string strIndex = ((Switch)sender).ClassId;

            // These locals are filled by exactly one branch below, so the code after the if-chain
            // runs the same way for every appliance.
            Grid objGridAppliance;
            Grid objGridPhoto;
            Switch swPresent;

            EntryEx entManufacturer;
            EntryEx entModel;
            DatePickerEx dpPurchaseDate;
            ButtonEx btnWarrantyPeriod;
            ButtonEx btnExtendedWarrantyPeriod;
            EntryEx entRepairsDuringLastYear;
            EntryEx entDentsAndScratches;
            EntryEx entMovingArrangements;

            EditorEx edPhotoFileName1;
            ImageEx imgPhoto1;
            EditorEx edPhotoFileName2;
            ImageEx imgPhoto2;
            EditorEx edPhotoFileName3;
            ImageEx imgPhoto3;

            // The branches number the grids 1 to 6 in PartIndex order, from cooker to tumble
            // dryer. Renaming an enum member, or a ClassId in the markup, silently sends taps to
            // the tumble-dryer branch.
            if (strIndex == PartIndex.Cooker.ToString())
            {
                objGridAppliance = objGridAppliance1;
                objGridPhoto = objGridPhoto1;
                swPresent = swCooker_Present;

                entManufacturer = entCooker_Manufacturer;
                entModel = entCooker_Model;
                dpPurchaseDate = dpCooker_PurchaseDate;
                btnWarrantyPeriod = btnCooker_WarrantyPeriod;
                btnExtendedWarrantyPeriod = btnCooker_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear = entCooker_RepairsDuringLastYear;
                entDentsAndScratches = entCooker_DentsAndScratches;
                entMovingArrangements = entCooker_MovingArrangements;

                edPhotoFileName1 = edCooker_PhotoFileName1;
                imgPhoto1 = imgCooker_Photo1;
                edPhotoFileName2 = edCooker_PhotoFileName2;
                imgPhoto2 = imgCooker_Photo2;
                edPhotoFileName3 = edCooker_PhotoFileName3;
                imgPhoto3 = imgCooker_Photo3;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                objGridAppliance = objGridAppliance2;
                objGridPhoto = objGridPhoto2;
                swPresent = swDishWasher_Present;

                entManufacturer = entDishWasher_Manufacturer;
                entModel = entDishWasher_Model;
                dpPurchaseDate = dpDishWasher_PurchaseDate;
                btnWarrantyPeriod = btnDishWasher_WarrantyPeriod;
                btnExtendedWarrantyPeriod = btnDishWasher_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear = entDishWasher_RepairsDuringLastYear;
                entDentsAndScratches = entDishWasher_DentsAndScratches;
                entMovingArrangements = entDishWasher_MovingArrangements;

                edPhotoFileName1 = edDishWasher_PhotoFileName1;
                imgPhoto1 = imgDishWasher_Photo1;
                edPhotoFileName2 = edDishWasher_PhotoFileName2;
                imgPhoto2 = imgDishWasher_Photo2;
                edPhotoFileName3 = edDishWasher_PhotoFileName3;
                imgPhoto3 = imgDishWasher_Photo3;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                objGridAppliance = objGridAppliance3;
                objGridPhoto = objGridPhoto3;
                swPresent = swFridgeFreezer_Present;

                entManufacturer = entFridgeFreezer_Manufacturer;
                entModel = entFridgeFreezer_Model;
                dpPurchaseDate = dpFridgeFreezer_PurchaseDate;
                btnWarrantyPeriod = btnFridgeFreezer_WarrantyPeriod;
                btnExtendedWarrantyPeriod = btnFridgeFreezer_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear = entFridgeFreezer_RepairsDuringLastYear;
                entDentsAndScratches = entFridgeFreezer_DentsAndScratches;
                entMovingArrangements = entFridgeFreezer_MovingArrangements;

                edPhotoFileName1 = edFridgeFreezer_PhotoFileName1;
                imgPhoto1 = imgFridgeFreezer_Photo1;
                edPhotoFileName2 = edFridgeFreezer_PhotoFileName2;
                imgPhoto2 = imgFridgeFreezer_Photo2;
                edPhotoFileName3 = edFridgeFreezer_PhotoFileName3;
                imgPhoto3 = imgFridgeFreezer_Photo3;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                objGridAppliance = objGridAppliance4;
                objGridPhoto = objGridPhoto4;
                swPresent = swSeparateFreezer_Present;

                entManufacturer = entSeparateFreezer_Manufacturer;
                entModel = entSeparateFreezer_Model;
                dpPurchaseDate = dpSeparateFreezer_PurchaseDate;
                btnWarrantyPeriod = btnSeparateFreezer_WarrantyPeriod;
                btnExtendedWarrantyPeriod = btnSeparateFreezer_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear = entSeparateFreezer_RepairsDuringLastYear;
                entDentsAndScratches = entSeparateFreezer_DentsAndScratches;
                entMovingArrangements = entSeparateFreezer_MovingArrangements;

                edPhotoFileName1 = edSeparateFreezer_PhotoFileName1;
                imgPhoto1 = imgSeparateFreezer_Photo1;
                edPhotoFileName2 = edSeparateFreezer_PhotoFileName2;
                imgPhoto2 = imgSeparateFreezer_Photo2;
                edPhotoFileName3 = edSeparateFreezer_PhotoFileName3;
                imgPhoto3 = imgSeparateFreezer_Photo3;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                objGridAppliance = objGridAppliance5;
                objGridPhoto = objGridPhoto5;
                swPresent = swWashingMachine_Present;

                entManufacturer = entWashingMachine_Manufacturer;
                entModel = entWashingMachine_Model;
                dpPurchaseDate = dpWashingMachine_PurchaseDate;
                btnWarrantyPeriod = btnWashingMachine_WarrantyPeriod;
                btnExtendedWarrantyPeriod = btnWashingMachine_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear = entWashingMachine_RepairsDuringLastYear;
                entDentsAndScratches = entWashingMachine_DentsAndScratches;
                entMovingArrangements = entWashingMachine_MovingArrangements;

                edPhotoFileName1 = edWashingMachine_PhotoFileName1;
                imgPhoto1 = imgWashingMachine_Photo1;
                edPhotoFileName2 = edWashingMachine_PhotoFileName2;
                imgPhoto2 = imgWashingMachine_Photo2;
                edPhotoFileName3 = edWashingMachine_PhotoFileName3;
                imgPhoto3 = imgWashingMachine_Photo3;
            }
            else
            {
                // This final branch handles the tumble dryer and also catches any ClassId that
                // matched none of the five names above.
                objGridAppliance = objGridAppliance6;
                objGridPhoto = objGridPhoto6;
                swPresent = swTumbleDryer_Present;

                entManufacturer = entTumbleDryer_Manufacturer;
                entModel = entTumbleDryer_Model;
                dpPurchaseDate = dpTumbleDryer_PurchaseDate;
                btnWarrantyPeriod = btnTumbleDryer_WarrantyPeriod;
                btnExtendedWarrantyPeriod = btnTumbleDryer_ExtendedWarrantyPeriod;
                entRepairsDuringLastYear = entTumbleDryer_RepairsDuringLastYear;
                entDentsAndScratches = entTumbleDryer_DentsAndScratches;
                entMovingArrangements = entTumbleDryer_MovingArrangements;

                edPhotoFileName1 = edTumbleDryer_PhotoFileName1;
                imgPhoto1 = imgTumbleDryer_Photo1;
                edPhotoFileName2 = edTumbleDryer_PhotoFileName2;
                imgPhoto2 = imgTumbleDryer_Photo2;
                edPhotoFileName3 = edTumbleDryer_PhotoFileName3;
                imgPhoto3 = imgTumbleDryer_Photo3;
            }

            // Visibility follows the named switch field, not the sender, so the two must belong to
            // the same appliance for the grids to track the tap.
            objGridAppliance.IsVisible = swPresent.IsToggled;
            objGridPhoto.IsVisible = swPresent.IsToggled;

            // Clearing happens only on switch-off. Turning the switch back on shows the grids with
            // whatever the controls hold, so it does not restore earlier values.
            if (!swPresent.IsToggled)
            {
                // Only the controls are reset here. Neither objData nor objModule.SetData is
                // touched in this method, so saved values stay as they were until another handler
                // writes them.
                entManufacturer.Text = "";
                entModel.Text = "";
                // A date picker cannot be empty, so the date is reset to the current local date
                // and time rather than blanked.
                dpPurchaseDate.Date = DateTime.Now;
                // Both warranty fields are buttons whose caption shows the choice, so the reset
                // puts placeholder text on them instead of an empty string.
                btnWarrantyPeriod.Text = "(NOT RECORDED)";
                btnExtendedWarrantyPeriod.Text = "(NOT RECORDED)";
                entRepairsDuringLastYear.Text = "";
                entDentsAndScratches.Text = "";
                entMovingArrangements.Text = "";

                // Each of the three photo slots is a file-name editor and an image. Both halves
                // are cleared so that no picture stays on show after its file name is gone.
                edPhotoFileName1.Text = "";
                imgPhoto1.Source = null;
                edPhotoFileName2.Text = "";
                imgPhoto2.Source = null;
                edPhotoFileName3.Text = "";
                imgPhoto3.Source = null;
                    
            }
        }


        /// <summary>
        /// Lets the user pick a brand for one appliance from an action sheet, then stores the
        /// choice in the entry, in objData and through objModule.SetData. It is async void because
        /// it is an event handler, so the await returns control to the UI while the sheet is open.
        /// </summary>
        protected async void Manufacturer_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx btn = ((ButtonEx)sender);
            // ClassId picks both the entry to fill and, after the answer comes back, the objData
            // property to set. The two if-chains must stay in the same order so that both resolve
            // to the same appliance.
            string strIndex = btn.ClassId;

            EntryEx entManufacturer;
            string[] strManufacturers;
            if (strIndex == PartIndex.Cooker.ToString())
            {
                entManufacturer = entCooker_Manufacturer;
                // Every brand list puts "Unknown" first, then a line of box-drawing characters as
                // a visual divider, then brand names in rough alphabetical order. The lists differ
                // from appliance to appliance and are kept in the code rather than loaded from
                // data.
                strManufacturers = new string[]{"Unknown","────────────────────────────","AEG","Beko","Belling","Bosch",
                    "Bush","Cannon","Flavel","Gorenje","Hotpoint","Indesit","John Lewis","Leisure","New World",
                    "Rangemaster","Smeg","Stoves","Zanussi" };
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                entManufacturer = entDishWasher_Manufacturer;
                strManufacturers = new string[]{"Unknown","────────────────────────────","AEG","Baumatic","Beko",
                    "Bosch","Blomberg","Brittania","Bush","Candy","CDA","Electrolux","Fisher & Paykel","Grundig",
                    "Hoover","Hotpoint","Ikea","Indesit","John Lewis","Kenwood","KitchenAid","LG","Matrix","Miele",
                    "Neff","Russell Hobbs","Servis","Siemens","Smeg","Swan","Whirlpool","White Knight","Zanussi" };
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                entManufacturer = entFridgeFreezer_Manufacturer;
                strManufacturers = new string[]{"Unknown","────────────────────────────","AEG","Beko","Blomberg",
                    "Bosch","Bush","Currys","Electrolux","Fisher & Paykel","Frigidaire","Grundig","Haier","Hisense",
                    "Hotpoint","Hoover","Ikea","Indesit","John Lewis","Kenwood","LG","Liebherr","Miele","Panasonic",
                    "Samsung","Siemens","Whirlpool","Zanussi" };
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                entManufacturer = entSeparateFreezer_Manufacturer;
                strManufacturers = new string[]{"Unknown","────────────────────────────","AEG","Beko","Blomberg",
                    "Bosch","Bush","Currys","Frigidaire","Grundig","Hotpoint","Hoover","Ikea","Indesit",
                    "John Lewis","Lec","Liebherr","Logik","Miele","Russell Hobbs","Siemens","Smeg","Swan","Whirlpool","Zanussi" };
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                entManufacturer = entWashingMachine_Manufacturer;
                strManufacturers = new string[]{"Unknown","────────────────────────────","AEG","Beko","Belling","Blomberg",
                    "Bosch","Bush","Candy","CDA","Caple","Fisher & Paykel","Gorenje","Grundig",
                    "Haier","Hisense","Hoover","Ikea","Indesit","John Lewis","Kenwood","LG","Logik","Miele",
                    "Montpellier","Neff","Panasonic","Russell Hobbs","Samsung","Servis","Sharp","Siemens","Smeg","Whirlpool","Zanussi" };
            }
            else
            {
                // The catch-all branch gets the tumble-dryer list, so an unrecognised ClassId
                // still offers a list and later writes TumbleDryer_Manufacturer.
                entManufacturer = entTumbleDryer_Manufacturer;
                strManufacturers = new string[]{ "Unknown","────────────────────────────","AEG","Baumatic","Beko","Belling","Bosch",
                    "Bush","Candy","CDA","Gorenje","Grundig","Hoover","Hotpoint","Indesit",
                    "John Lewis","LG","Logik","Miele","Russell Hobbs",
                    "Samsung","Siemens","Smeg","Whirlpool","White Knight","Zanussi" };
            }

            // The call waits for the user's choice and returns it as a string, with "BRAND NAME"
            // as the sheet title. What comes back on cancel is left to UserInterface.IsActionValid
            // to judge.
            string strAnswer = await UserInterface.ActionSheet_Select("BRAND NAME", strManufacturers);

            // If the answer fails this check, nothing changes: the entry, objData and the module
            // all keep their earlier values.
            if (UserInterface.IsActionValid(strAnswer))
            {
                // The control is updated first and objData second. Both take the exact string from
                // the list, so a brand such as "Fisher & Paykel" is stored exactly as written.
                entManufacturer.Text = strAnswer;

                // The ClassId comparison runs a second time after the await instead of reusing the
                // entry chosen above, because objData has a separate property for each appliance.
                if (strIndex == PartIndex.Cooker.ToString())
                {
                    objData.Cooker_Manufacturer = strAnswer;
                }
                else if (strIndex == PartIndex.DishWasher.ToString())
                {
                    objData.DishWasher_Manufacturer = strAnswer;
                }
                else if (strIndex == PartIndex.FridgeFreezer.ToString())
                {
                    objData.FridgeFreezer_Manufacturer = strAnswer;
                }
                else if (strIndex == PartIndex.SeparateFreezer.ToString())
                {
                    objData.SeparateFreezer_Manufacturer = strAnswer;
                }
                else if (strIndex == PartIndex.WashingMachine.ToString())
                {
                    objData.WashingMachine_Manufacturer = strAnswer;
                }
                else
                {
                    objData.TumbleDryer_Manufacturer = strAnswer;
                }

                // The whole objData object goes to the module after each single-field change, so
                // the module gets the current state of every appliance, not just the one edited.
                objModule.SetData(objData);
            }
        }

        /// <summary>
        /// Despite its name, no picker opens here. The tap sets the appliance's purchase date to
        /// the current moment and saves it at once. The method is synchronous because nothing is
        /// awaited.
        /// </summary>
        protected void PurchaseDate_OnButtonClicked(object sender, EventArgs e)
        {
            string strIndex = ((ButtonEx)sender).ClassId;

            // DateTime.Now is read once, so the picker and objData get the same value, including
            // the time of day. For example, a tap on the cooker button at 14:05 stores that date
            // with 14:05 in both.
            DateTime dtDisplayDateTime = DateTime.Now;
            DatePickerEx dpPurchaseDate;

            if (strIndex == PartIndex.Cooker.ToString())
            {
                dpPurchaseDate = dpCooker_PurchaseDate;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                dpPurchaseDate = dpDishWasher_PurchaseDate;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                dpPurchaseDate = dpFridgeFreezer_PurchaseDate;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                dpPurchaseDate = dpSeparateFreezer_PurchaseDate;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                dpPurchaseDate = dpWashingMachine_PurchaseDate;
            }
            else
            {
                dpPurchaseDate = dpTumbleDryer_PurchaseDate;
            }

            // The picker is updated before objData. Both writes use dtDisplayDateTime, so the two
            // cannot drift even if a second ticks over in between.
            dpPurchaseDate.Date = dtDisplayDateTime;


            // This chain must route the same ClassId to the same appliance as the chain above, or
            // the picker shown and the date saved would belong to different appliances.
            if (strIndex == PartIndex.Cooker.ToString())
            {
                objData.Cooker_PurchaseDate = dtDisplayDateTime;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                objData.DishWasher_PurchaseDate = dtDisplayDateTime;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                objData.FridgeFreezer_PurchaseDate = dtDisplayDateTime;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                objData.SeparateFreezer_PurchaseDate = dtDisplayDateTime;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                objData.WashingMachine_PurchaseDate = dtDisplayDateTime;
            }
            else
            {
                objData.TumbleDryer_PurchaseDate = dtDisplayDateTime;
            }

            // Unlike the action-sheet handlers, this path always saves, because there is no answer
            // to check.
            objModule.SetData(objData);
        }

        /// <summary>
        /// Lets the user choose the standard warranty length from a fixed sheet and writes it to
        /// the appliance's button caption and objData. The button updated is picked by ClassId, not
        /// taken from the sender, so the two must agree.
        /// </summary>
        protected async void WarrantyPeriod_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx btn = ((ButtonEx)sender);
            string strIndex = btn.ClassId;

            ButtonEx btnWarrantyPeriod;
            if (strIndex == PartIndex.Cooker.ToString())
            {
                btnWarrantyPeriod = btnCooker_WarrantyPeriod;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                btnWarrantyPeriod = btnDishWasher_WarrantyPeriod;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                btnWarrantyPeriod = btnFridgeFreezer_WarrantyPeriod;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                btnWarrantyPeriod = btnSeparateFreezer_WarrantyPeriod;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                btnWarrantyPeriod = btnWashingMachine_WarrantyPeriod;
            }
            else
            {
                btnWarrantyPeriod = btnTumbleDryer_WarrantyPeriod;
            }

            // The warranty options are "None" and "Unknown", then month lengths, then one to ten
            // years, with divider lines between the groups. Whatever string is chosen is stored as
            // written, so any code that reads these values must match this wording and spacing.
            string strAnswer = await UserInterface.ActionSheet_Select("WARRANTY PERIOD",
                new string[]{ "None","Unknown","────────────────────────────","1 Month","3 Months","6 Months",
                "────────────────────────────","1 year","2 years","3 years","4 years","5 years",
                "6 years","7 years","8 years ","9 years","10 years"});

            // An invalid answer leaves the button caption unchanged. This includes any left as
            // "(NOT RECORDED)" by the presence switch.
            if (UserInterface.IsActionValid(strAnswer))
            {
                // The caption doubles as the display of the stored value. There is no separate
                // label, so the text set here is what the user sees.
                btnWarrantyPeriod.Text = strAnswer;

                if (strIndex == PartIndex.Cooker.ToString())
                {
                    objData.Cooker_WarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.DishWasher.ToString())
                {
                    objData.DishWasher_WarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.FridgeFreezer.ToString())
                {
                    objData.FridgeFreezer_WarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.SeparateFreezer.ToString())
                {
                    objData.SeparateFreezer_WarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.WashingMachine.ToString())
                {
                    objData.WashingMachine_WarrantyPeriod = strAnswer;
                }
                else
                {
                    objData.TumbleDryer_WarrantyPeriod = strAnswer;
                }

                // This saves the whole data object, as the other handlers do, after the matching
                // WarrantyPeriod property is set.
                objModule.SetData(objData);
            }
        }

        /// <summary>
        /// Works like the standard warranty handler but targets the extended-warranty button and
        /// the ExtendedWarrantyPeriod properties, with the same option list under a different sheet
        /// title.
        /// </summary>
        protected async void ExtendedWarrantyPeriod_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx btn = ((ButtonEx)sender);
            string strIndex = btn.ClassId;

            ButtonEx btnExtendedWarrantyPeriod;
            if (strIndex == PartIndex.Cooker.ToString())
            {
                btnExtendedWarrantyPeriod = btnCooker_ExtendedWarrantyPeriod;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                btnExtendedWarrantyPeriod = btnDishWasher_ExtendedWarrantyPeriod;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                btnExtendedWarrantyPeriod = btnFridgeFreezer_ExtendedWarrantyPeriod;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                btnExtendedWarrantyPeriod = btnSeparateFreezer_ExtendedWarrantyPeriod;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                btnExtendedWarrantyPeriod = btnWashingMachine_ExtendedWarrantyPeriod;
            }
            else
            {
                btnExtendedWarrantyPeriod = btnTumbleDryer_ExtendedWarrantyPeriod;
            }

            // The option list is built again here rather than shared, so a change to the warranty
            // choices has to be made in both handlers to keep them alike.
            string strAnswer = await UserInterface.ActionSheet_Select("EXTENDED WARRANTY PERIOD",
                new string[]{ "None","Unknown","────────────────────────────","1 Month","3 Months","6 Months",
                "────────────────────────────","1 year","2 years","3 years","4 years","5 years",
                "6 years","7 years","8 years ","9 years","10 years"});

            // Only an answer that passes the check updates the button, objData and the module.
            if (UserInterface.IsActionValid(strAnswer))
            {
                btnExtendedWarrantyPeriod.Text = strAnswer;

                if (strIndex == PartIndex.Cooker.ToString())
                {
                    objData.Cooker_ExtendedWarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.DishWasher.ToString())
                {
                    objData.DishWasher_ExtendedWarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.FridgeFreezer.ToString())
                {
                    objData.FridgeFreezer_ExtendedWarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.SeparateFreezer.ToString())
                {
                    objData.SeparateFreezer_ExtendedWarrantyPeriod = strAnswer;
                }
                else if (strIndex == PartIndex.WashingMachine.ToString())
                {
                    objData.WashingMachine_ExtendedWarrantyPeriod = strAnswer;
                }
                else
                {
                    objData.TumbleDryer_ExtendedWarrantyPeriod = strAnswer;
                }

                // The save follows the property write, so the module never receives a new caption
                // without the matching data change.
                objModule.SetData(objData);
            }
        }


        /// <summary>
        /// Records a Yes/No answer about repairs for one appliance. Although the field is an entry,
        /// its value comes from this button's action sheet, not from typing.
        /// </summary>
        protected async void RepairsDuringLastYear_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx btn = ((ButtonEx)sender);
            string strIndex = btn.ClassId;

            EntryEx entRepairsDuringLastYear;
            if (strIndex == PartIndex.Cooker.ToString())
            {
                entRepairsDuringLastYear = entCooker_RepairsDuringLastYear;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                entRepairsDuringLastYear = entDishWasher_RepairsDuringLastYear;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                entRepairsDuringLastYear = entFridgeFreezer_RepairsDuringLastYear;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                entRepairsDuringLastYear = entSeparateFreezer_RepairsDuringLastYear;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                entRepairsDuringLastYear = entWashingMachine_RepairsDuringLastYear;
            }
            else
            {
                entRepairsDuringLastYear = entTumbleDryer_RepairsDuringLastYear;
            }

            // Only two options are offered, so an accepted answer is always "Yes" or "No",
            // provided IsActionValid rejects a cancelled sheet.
            string strAnswer = await UserInterface.ActionSheet_Select("REPAIRS DURING LAST YEAR", new string[]{"Yes", "No" });

            // The entry and the objData property change together only on a valid answer, which
            // keeps the visible text and the stored value the same.
            if (UserInterface.IsActionValid(strAnswer))
            {
                entRepairsDuringLastYear.Text = strAnswer;

                if (strIndex == PartIndex.Cooker.ToString())
                {
                    objData.Cooker_RepairsDuringLastYear = strAnswer;
                }
                else if (strIndex == PartIndex.DishWasher.ToString())
                {
                    objData.DishWasher_RepairsDuringLastYear = strAnswer;
                }
                else if (strIndex == PartIndex.FridgeFreezer.ToString())
                {
                    objData.FridgeFreezer_RepairsDuringLastYear = strAnswer;
                }
                else if (strIndex == PartIndex.SeparateFreezer.ToString())
                {
                    objData.SeparateFreezer_RepairsDuringLastYear = strAnswer;
                }
                else if (strIndex == PartIndex.WashingMachine.ToString())
                {
                    objData.WashingMachine_RepairsDuringLastYear = strAnswer;
                }
                else
                {
                    objData.TumbleDryer_RepairsDuringLastYear = strAnswer;
                }

                // Each accepted answer is saved at once. There is no batching across handlers.
                objModule.SetData(objData);
            }
        }

        
        /// <summary>
        /// Same Yes/No flow as the repairs handler, writing the DentsAndScratches entry and
        /// property of the appliance named by ClassId.
        /// </summary>
        protected async void DentsAndScratches_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx btn = ((ButtonEx)sender);
            string strIndex = btn.ClassId;

            EntryEx entDentsAndScratches;
            if (strIndex == PartIndex.Cooker.ToString())
            {
                entDentsAndScratches = entCooker_DentsAndScratches;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                entDentsAndScratches = entDishWasher_DentsAndScratches;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                entDentsAndScratches = entFridgeFreezer_DentsAndScratches;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                entDentsAndScratches = entSeparateFreezer_DentsAndScratches;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                entDentsAndScratches = entWashingMachine_DentsAndScratches;
            }
            else
            {
                entDentsAndScratches = entTumbleDryer_DentsAndScratches;
            }

            // The title shows "AND/OR", but the stored value is only "Yes" or "No", so it does not
            // say which kind of damage there is.
            string strAnswer = await UserInterface.ActionSheet_Select("DENTS AND/OR SCRATCHES", new string[] { "Yes", "No" });

            if (UserInterface.IsActionValid(strAnswer))
            {
                // The entry is set before objData, matching the order used by the other handlers
                // in this class.
                entDentsAndScratches.Text = strAnswer;

                if (strIndex == PartIndex.Cooker.ToString())
                {
                    objData.Cooker_DentsAndScratches = strAnswer;
                }
                else if (strIndex == PartIndex.DishWasher.ToString())
                {
                    objData.DishWasher_DentsAndScratches = strAnswer;
                }
                else if (strIndex == PartIndex.FridgeFreezer.ToString())
                {
                    objData.FridgeFreezer_DentsAndScratches = strAnswer;
                }
                else if (strIndex == PartIndex.SeparateFreezer.ToString())
                {
                    objData.SeparateFreezer_DentsAndScratches = strAnswer;
                }
                else if (strIndex == PartIndex.WashingMachine.ToString())
                {
                    objData.WashingMachine_DentsAndScratches = strAnswer;
                }
                else
                {
                    objData.TumbleDryer_DentsAndScratches = strAnswer;
                }

                // objData is passed whole, so any fields changed earlier by other handlers are
                // saved again along with this one.
                objModule.SetData(objData);
            }
        }

        /// <summary>
        /// Same Yes/No flow again, for moving arrangements. The ClassId routing, including the
        /// tumble-dryer fallback, matches the handlers above.
        /// </summary>
        protected async void MovingArrangements_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx btn = ((ButtonEx)sender);
            string strIndex = btn.ClassId;

            EntryEx entMovingArrangements;
            if (strIndex == PartIndex.Cooker.ToString())
            {
                entMovingArrangements = entCooker_MovingArrangements;
            }
            else if (strIndex == PartIndex.DishWasher.ToString())
            {
                entMovingArrangements = entDishWasher_MovingArrangements;
            }
            else if (strIndex == PartIndex.FridgeFreezer.ToString())
            {
                entMovingArrangements = entFridgeFreezer_MovingArrangements;
            }
            else if (strIndex == PartIndex.SeparateFreezer.ToString())
            {
                entMovingArrangements = entSeparateFreezer_MovingArrangements;
            }
            else if (strIndex == PartIndex.WashingMachine.ToString())
            {
                entMovingArrangements = entWashingMachine_MovingArrangements;
            }
            else
            {
                entMovingArrangements = entTumbleDryer_MovingArrangements;
            }

            // The answer is whatever string the sheet returns. It is checked before use because
            // the user may close the sheet without choosing.
            string strAnswer = await UserInterface.ActionSheet_Select("MOVING ARRANGEMENTS", new string[] { "Yes", "No" });

            if (UserInterface.IsActionValid(strAnswer))
            {
                entMovingArrangements.Text = strAnswer;

                if (strIndex == PartIndex.Cooker.ToString())
                {
                    objData.Cooker_MovingArrangements = strAnswer;
                }
                else if (strIndex == PartIndex.DishWasher.ToString())
                {
                    objData.DishWasher_MovingArrangements = strAnswer;
                }
                else if (strIndex == PartIndex.FridgeFreezer.ToString())
                {
                    objData.FridgeFreezer_MovingArrangements = strAnswer;
                }
                else if (strIndex == PartIndex.SeparateFreezer.ToString())
                {
                    objData.SeparateFreezer_MovingArrangements = strAnswer;
                }
                else if (strIndex == PartIndex.WashingMachine.ToString())
                {
                    objData.WashingMachine_MovingArrangements = strAnswer;
                }
                else
                {
                    objData.TumbleDryer_MovingArrangements = strAnswer;
                }

                // This is the last save point in the class. Each of the six action-sheet handlers,
                // and the purchase-date handler, ends with this same SetData call after its
                // property write.
                objModule.SetData(objData);
            }
        }

        #endregion
    }
}
