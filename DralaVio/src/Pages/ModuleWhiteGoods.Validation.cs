/*
 * Checks the white goods survey form before it may proceed, and colours the question label of each
 * mandatory answer that is still empty. ValidateData first puts every label it may mark back to
 * its normal colours. It then tests the header fields held in objData, then the fields of each
 * appliance whose Present flag is set, then the tenant signature pad. While testing, it remembers
 * the first form part, in page order, that holds a failure. On any failure it calls that part's
 * navigation handler, shows one alert and returns false; otherwise it returns true and changes
 * only label colours.
 */
using Xamarin.Forms;
using DralaVio.Common;
using DralaVio.Core.Modules;
using System;

namespace DralaVio.Pages
{
    public partial class ModuleWhiteGoods
    {
        /// <summary>
        /// Returns true only when every mandatory check passes. A false result has already
        /// requested navigation and shown the alert, so the caller only needs to stop. The method
        /// reads objData, objTenantSignature and this page's labels, and writes nothing back to
        /// objData. A later call clears earlier highlights on the labels reset below before it
        /// draws new ones.
        /// </summary>
        private bool ValidateData()
        {
            // Normal text colour for labels that are not reset to the question colour; this method
            // gives it to the tenant email, tenant signature and signature date labels.
            var objColorLabelEnabled = UserInterface.objColorLabelEnabled;
            // Normal text colour for mandatory question labels; the header and appliance labels
            // are reset to it before any check decides whether to highlight them.
            var objColorQuestionPrimary = UserInterface.objColorQuestionPrimary;
            // A highlighted label is shown by a status background, so setting this background
            // removes the highlight left by an earlier call.
            var objColorTransparent = Color.Transparent;
            // Casting -1 gives a sentinel meaning no failing part has been found yet; no case in
            // the closing switch matches it. The appliance and signature checks compare against it
            // so that only the first failing part is kept.
            WhiteGoods.PartIndex intStep = (WhiteGoods.PartIndex)(-1);
            // Shown once per failed validation, however many fields failed and however many parts
            // they span.
            string strMessage = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";
            // Starts as passed. Any failing check sets it to false and nothing sets it back to
            // true, so the result is the logical AND of every check below.
            bool blnResult = true;

            //main portion

            lblSurveyorName.TextColor = objColorQuestionPrimary;
            // Each label is returned to its normal colours before any check runs. The checks below
            // only ever set highlight colours and never clear them, so without this block a field
            // the user has since filled in would stay highlighted.
            lblSurveyorName.BackgroundColor = objColorTransparent;

            lblOrganisationName.TextColor = objColorQuestionPrimary;
            lblOrganisationName.BackgroundColor = objColorTransparent;

            lblTenantName.TextColor = objColorQuestionPrimary;
            lblTenantName.BackgroundColor = objColorTransparent;

            lblTenantTelephone.TextColor = objColorQuestionPrimary;
            lblTenantTelephone.BackgroundColor = objColorTransparent;

            // The tenant email label uses the enabled label colour rather than the question
            // colour. No check below tests the email, so this method never highlights it.
            lblTenantEmail.TextColor = objColorLabelEnabled;
            lblTenantEmail.BackgroundColor = objColorTransparent;

            //Cooker

            lblCooker_Manufacturer.TextColor = objColorQuestionPrimary;
            // Each appliance's labels are reset whether or not that appliance is marked present.
            // An appliance switched off after a failed call therefore loses its old highlight,
            // even though its checks are skipped.
            lblCooker_Manufacturer.BackgroundColor = objColorTransparent;

            lblCooker_Model.TextColor = objColorQuestionPrimary;
            lblCooker_Model.BackgroundColor = objColorTransparent;

            lblCooker_PurchaseDate.TextColor = objColorQuestionPrimary;
            // Purchase date labels are reset in every appliance group, but no check below tests a
            // purchase date, so this method never highlights them.
            lblCooker_PurchaseDate.BackgroundColor = objColorTransparent;

            lblCooker_WarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblCooker_WarrantyPeriod.BackgroundColor = objColorTransparent;

            lblCooker_ExtendedWarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblCooker_ExtendedWarrantyPeriod.BackgroundColor = objColorTransparent;

            lblCooker_RepairsDuringLastYear.TextColor = objColorQuestionPrimary;
            lblCooker_RepairsDuringLastYear.BackgroundColor = objColorTransparent;

            lblCooker_DentsAndScratches.TextColor = objColorQuestionPrimary;
            lblCooker_DentsAndScratches.BackgroundColor = objColorTransparent;

            lblCooker_MovingArrangements.TextColor = objColorQuestionPrimary;
            lblCooker_MovingArrangements.BackgroundColor = objColorTransparent;

            //DishWasher

            lblDishWasher_Manufacturer.TextColor = objColorQuestionPrimary;
            // Same eight labels in the same order as the cooker group. A new question needs its
            // label reset here as well as a matching check below, or an old highlight would
            // persist.
            lblDishWasher_Manufacturer.BackgroundColor = objColorTransparent;

            lblDishWasher_Model.TextColor = objColorQuestionPrimary;
            lblDishWasher_Model.BackgroundColor = objColorTransparent;

            lblDishWasher_PurchaseDate.TextColor = objColorQuestionPrimary;
            lblDishWasher_PurchaseDate.BackgroundColor = objColorTransparent;

            lblDishWasher_WarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblDishWasher_WarrantyPeriod.BackgroundColor = objColorTransparent;

            lblDishWasher_ExtendedWarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblDishWasher_ExtendedWarrantyPeriod.BackgroundColor = objColorTransparent;

            lblDishWasher_RepairsDuringLastYear.TextColor = objColorQuestionPrimary;
            lblDishWasher_RepairsDuringLastYear.BackgroundColor = objColorTransparent;

            lblDishWasher_DentsAndScratches.TextColor = objColorQuestionPrimary;
            lblDishWasher_DentsAndScratches.BackgroundColor = objColorTransparent;

            lblDishWasher_MovingArrangements.TextColor = objColorQuestionPrimary;
            lblDishWasher_MovingArrangements.BackgroundColor = objColorTransparent;

            //FridgeFreezer

            lblFridgeFreezer_Manufacturer.TextColor = objColorQuestionPrimary;
            // Fridge freezer labels, reset with the same two colours as every other appliance
            // group.
            lblFridgeFreezer_Manufacturer.BackgroundColor = objColorTransparent;

            lblFridgeFreezer_Model.TextColor = objColorQuestionPrimary;
            lblFridgeFreezer_Model.BackgroundColor = objColorTransparent;

            lblFridgeFreezer_PurchaseDate.TextColor = objColorQuestionPrimary;
            lblFridgeFreezer_PurchaseDate.BackgroundColor = objColorTransparent;

            lblFridgeFreezer_WarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblFridgeFreezer_WarrantyPeriod.BackgroundColor = objColorTransparent;

            lblFridgeFreezer_ExtendedWarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblFridgeFreezer_ExtendedWarrantyPeriod.BackgroundColor = objColorTransparent;

            lblFridgeFreezer_RepairsDuringLastYear.TextColor = objColorQuestionPrimary;
            lblFridgeFreezer_RepairsDuringLastYear.BackgroundColor = objColorTransparent;

            lblFridgeFreezer_DentsAndScratches.TextColor = objColorQuestionPrimary;
            lblFridgeFreezer_DentsAndScratches.BackgroundColor = objColorTransparent;

            lblFridgeFreezer_MovingArrangements.TextColor = objColorQuestionPrimary;
            lblFridgeFreezer_MovingArrangements.BackgroundColor = objColorTransparent;

            //SeparateFreezer

            lblSeparateFreezer_Manufacturer.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_Manufacturer.BackgroundColor = objColorTransparent;

            lblSeparateFreezer_Model.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_Model.BackgroundColor = objColorTransparent;

            lblSeparateFreezer_PurchaseDate.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_PurchaseDate.BackgroundColor = objColorTransparent;

            lblSeparateFreezer_WarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_WarrantyPeriod.BackgroundColor = objColorTransparent;

            lblSeparateFreezer_ExtendedWarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_ExtendedWarrantyPeriod.BackgroundColor = objColorTransparent;

            lblSeparateFreezer_RepairsDuringLastYear.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_RepairsDuringLastYear.BackgroundColor = objColorTransparent;

            lblSeparateFreezer_DentsAndScratches.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_DentsAndScratches.BackgroundColor = objColorTransparent;

            lblSeparateFreezer_MovingArrangements.TextColor = objColorQuestionPrimary;
            lblSeparateFreezer_MovingArrangements.BackgroundColor = objColorTransparent;

            //WashingMachine

            lblWashingMachine_Manufacturer.TextColor = objColorQuestionPrimary;
            lblWashingMachine_Manufacturer.BackgroundColor = objColorTransparent;

            lblWashingMachine_Model.TextColor = objColorQuestionPrimary;
            lblWashingMachine_Model.BackgroundColor = objColorTransparent;

            lblWashingMachine_PurchaseDate.TextColor = objColorQuestionPrimary;
            lblWashingMachine_PurchaseDate.BackgroundColor = objColorTransparent;

            lblWashingMachine_WarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblWashingMachine_WarrantyPeriod.BackgroundColor = objColorTransparent;

            lblWashingMachine_ExtendedWarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblWashingMachine_ExtendedWarrantyPeriod.BackgroundColor = objColorTransparent;

            lblWashingMachine_RepairsDuringLastYear.TextColor = objColorQuestionPrimary;
            lblWashingMachine_RepairsDuringLastYear.BackgroundColor = objColorTransparent;

            lblWashingMachine_DentsAndScratches.TextColor = objColorQuestionPrimary;
            lblWashingMachine_DentsAndScratches.BackgroundColor = objColorTransparent;

            lblWashingMachine_MovingArrangements.TextColor = objColorQuestionPrimary;
            lblWashingMachine_MovingArrangements.BackgroundColor = objColorTransparent;

            //TumbleDryer

            lblTumbleDryer_Manufacturer.TextColor = objColorQuestionPrimary;
            // Tumble dryer labels: this is the last appliance group, matching the last appliance
            // block checked below.
            lblTumbleDryer_Manufacturer.BackgroundColor = objColorTransparent;

            lblTumbleDryer_Model.TextColor = objColorQuestionPrimary;
            lblTumbleDryer_Model.BackgroundColor = objColorTransparent;

            lblTumbleDryer_PurchaseDate.TextColor = objColorQuestionPrimary;
            lblTumbleDryer_PurchaseDate.BackgroundColor = objColorTransparent;

            lblTumbleDryer_WarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblTumbleDryer_WarrantyPeriod.BackgroundColor = objColorTransparent;

            lblTumbleDryer_ExtendedWarrantyPeriod.TextColor = objColorQuestionPrimary;
            lblTumbleDryer_ExtendedWarrantyPeriod.BackgroundColor = objColorTransparent;

            lblTumbleDryer_RepairsDuringLastYear.TextColor = objColorQuestionPrimary;
            lblTumbleDryer_RepairsDuringLastYear.BackgroundColor = objColorTransparent;

            lblTumbleDryer_DentsAndScratches.TextColor = objColorQuestionPrimary;
            lblTumbleDryer_DentsAndScratches.BackgroundColor = objColorTransparent;

            lblTumbleDryer_MovingArrangements.TextColor = objColorQuestionPrimary;
            lblTumbleDryer_MovingArrangements.BackgroundColor = objColorTransparent;


            //Signatures

            lblTenantSignature.TextColor = objColorLabelEnabled;

            // The signature date label is reset here, but no check below tests a signature date.
            lblTenantSignatureDate.TextColor = objColorLabelEnabled;
            lblTenantSignatureDate.BackgroundColor = objColorTransparent;



            //validate mandatory fields

            if (String.IsNullOrWhiteSpace(this.objData.SurveyorName))
            {
                //does not have value
                blnResult = false;
                // Start is the first part of the form, so the header checks set it without testing
                // the sentinel: no earlier part exists for it to displace. The appliance checks
                // below use the sentinel guard instead, so a later part cannot replace an earlier
                // one.
                intStep = WhiteGoods.PartIndex.Start;

                // The status foreground and background colours mark the label of a failing field;
                // the reset block above is what removes them on the next call.
                lblSurveyorName.TextColor = UserInterface.objColorFgStatus;
                lblSurveyorName.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // Like every header check, text that is null, empty or whitespace only, such as "   ",
            // fails.
            if (String.IsNullOrWhiteSpace(this.objData.OrganisationName))
            {
                //does not have value
                blnResult = false;
                intStep = WhiteGoods.PartIndex.Start;

                lblOrganisationName.TextColor = UserInterface.objColorFgStatus;
                lblOrganisationName.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // Tenant name follows the same rule and the same Start mapping as the surveyor and
            // organisation names.
            if (String.IsNullOrWhiteSpace(this.objData.TenantName))
            {
                //does not have value
                blnResult = false;
                intStep = WhiteGoods.PartIndex.Start;

                lblTenantName.TextColor = UserInterface.objColorFgStatus;
                lblTenantName.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // Telephone is mandatory here; the tenant email, reset above, has no matching check.
            if (String.IsNullOrWhiteSpace(this.objData.TenantTelephone))
            {
                //does not have value
                blnResult = false;
                intStep = WhiteGoods.PartIndex.Start;

                lblTenantTelephone.TextColor = UserInterface.objColorFgStatus;
                lblTenantTelephone.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // Appliance fields are mandatory only when the appliance is marked present. When the
            // flag is false, none of its seven checks run and its labels keep the colours set by
            // the reset block.
            if (this.objData.Cooker_Present)
            {
                // Manufacturer and model are free text and fail on null, empty or whitespace-only
                // values.
                if (String.IsNullOrWhiteSpace(this.objData.Cooker_Manufacturer))
                {
                    //does not have value
                    blnResult = false;
                    // Sets the part only if nothing has failed before this check. For example,
                    // with the header filled and the cooker model blank, intStep becomes Cooker
                    // here; a later blank dishwasher model then finds Cooker rather than the
                    // sentinel and leaves it, so navigation goes to the cooker part.
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.Cooker; }

                    lblCooker_Manufacturer.TextColor = UserInterface.objColorFgStatus;
                    lblCooker_Manufacturer.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.Cooker_Model))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.Cooker; }

                    lblCooker_Model.TextColor = UserInterface.objColorFgStatus;
                    lblCooker_Model.BackgroundColor = UserInterface.objColorBgStatus;
                }

                // Warranty answers pass only when UserInterface.IsActionValidNotNR returns true
                // for the stored value. The warranty and extended warranty fields of every
                // appliance share this helper rather than the whitespace test.
                if (!UserInterface.IsActionValidNotNR(this.objData.Cooker_WarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.Cooker; }

                    lblCooker_WarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblCooker_WarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                // Tested separately from the plain warranty, so a value the helper rejects fails
                // here even when the plain warranty passes, and each field gets its own highlight.
                if (!UserInterface.IsActionValidNotNR(this.objData.Cooker_ExtendedWarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.Cooker; }

                    lblCooker_ExtendedWarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblCooker_ExtendedWarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                // Repairs, dents and moving arrangements are text answers and use the same
                // whitespace test as manufacturer and model.
                if (String.IsNullOrWhiteSpace(this.objData.Cooker_RepairsDuringLastYear))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.Cooker; }

                    lblCooker_RepairsDuringLastYear.TextColor = UserInterface.objColorFgStatus;
                    lblCooker_RepairsDuringLastYear.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.Cooker_DentsAndScratches))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.Cooker; }

                    lblCooker_DentsAndScratches.TextColor = UserInterface.objColorFgStatus;
                    lblCooker_DentsAndScratches.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.Cooker_MovingArrangements))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.Cooker; }

                    lblCooker_MovingArrangements.TextColor = UserInterface.objColorFgStatus;
                    lblCooker_MovingArrangements.BackgroundColor = UserInterface.objColorBgStatus;
                }
            }

            // The same seven checks as the cooker, mapped to the DishWasher part. This block runs
            // after the cooker block, so a cooker failure keeps priority for navigation.
            if (this.objData.DishWasher_Present)
            {
                if (String.IsNullOrWhiteSpace(this.objData.DishWasher_Manufacturer))
                {
                    //does not have value
                    blnResult = false;
                    // Example: cooker present and complete, dishwasher present with a blank
                    // manufacturer; intStep is still the sentinel here, so it becomes DishWasher
                    // and the closing switch calls btnNav2_Clicked.
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.DishWasher; }

                    lblDishWasher_Manufacturer.TextColor = UserInterface.objColorFgStatus;
                    lblDishWasher_Manufacturer.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.DishWasher_Model))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.DishWasher; }

                    lblDishWasher_Model.TextColor = UserInterface.objColorFgStatus;
                    lblDishWasher_Model.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.DishWasher_WarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.DishWasher; }

                    lblDishWasher_WarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblDishWasher_WarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.DishWasher_ExtendedWarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.DishWasher; }

                    lblDishWasher_ExtendedWarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblDishWasher_ExtendedWarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.DishWasher_RepairsDuringLastYear))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.DishWasher; }

                    lblDishWasher_RepairsDuringLastYear.TextColor = UserInterface.objColorFgStatus;
                    lblDishWasher_RepairsDuringLastYear.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.DishWasher_DentsAndScratches))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.DishWasher; }

                    lblDishWasher_DentsAndScratches.TextColor = UserInterface.objColorFgStatus;
                    lblDishWasher_DentsAndScratches.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.DishWasher_MovingArrangements))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.DishWasher; }

                    lblDishWasher_MovingArrangements.TextColor = UserInterface.objColorFgStatus;
                    lblDishWasher_MovingArrangements.BackgroundColor = UserInterface.objColorBgStatus;
                }

            }

            // The fridge freezer part is chosen only when the header passed and the cooker and
            // dishwasher either passed or were skipped as not present.
            if (this.objData.FridgeFreezer_Present)
            {
                if (String.IsNullOrWhiteSpace(this.objData.FridgeFreezer_Manufacturer))
                {
                    //does not have value
                    blnResult = false;
                    // Its labels are still highlighted when an earlier part has already claimed
                    // intStep; only the navigation target is first-come.
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.FridgeFreezer; }

                    lblFridgeFreezer_Manufacturer.TextColor = UserInterface.objColorFgStatus;
                    lblFridgeFreezer_Manufacturer.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.FridgeFreezer_Model))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.FridgeFreezer; }

                    lblFridgeFreezer_Model.TextColor = UserInterface.objColorFgStatus;
                    lblFridgeFreezer_Model.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.FridgeFreezer_WarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.FridgeFreezer; }

                    lblFridgeFreezer_WarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblFridgeFreezer_WarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.FridgeFreezer_ExtendedWarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.FridgeFreezer; }

                    lblFridgeFreezer_ExtendedWarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblFridgeFreezer_ExtendedWarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.FridgeFreezer_RepairsDuringLastYear))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.FridgeFreezer; }

                    lblFridgeFreezer_RepairsDuringLastYear.TextColor = UserInterface.objColorFgStatus;
                    lblFridgeFreezer_RepairsDuringLastYear.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.FridgeFreezer_DentsAndScratches))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.FridgeFreezer; }

                    lblFridgeFreezer_DentsAndScratches.TextColor = UserInterface.objColorFgStatus;
                    lblFridgeFreezer_DentsAndScratches.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.FridgeFreezer_MovingArrangements))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.FridgeFreezer; }

                    lblFridgeFreezer_MovingArrangements.TextColor = UserInterface.objColorFgStatus;
                    lblFridgeFreezer_MovingArrangements.BackgroundColor = UserInterface.objColorBgStatus;
                }


            }

            // The separate freezer has its own Present flag and field set, checked independently
            // of the fridge freezer above.
            if (this.objData.SeparateFreezer_Present)
            {
                if (String.IsNullOrWhiteSpace(this.objData.SeparateFreezer_Manufacturer))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.SeparateFreezer; }

                    lblSeparateFreezer_Manufacturer.TextColor = UserInterface.objColorFgStatus;
                    lblSeparateFreezer_Manufacturer.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.SeparateFreezer_Model))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.SeparateFreezer; }

                    lblSeparateFreezer_Model.TextColor = UserInterface.objColorFgStatus;
                    lblSeparateFreezer_Model.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.SeparateFreezer_WarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.SeparateFreezer; }

                    lblSeparateFreezer_WarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblSeparateFreezer_WarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.SeparateFreezer_ExtendedWarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.SeparateFreezer; }

                    lblSeparateFreezer_ExtendedWarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblSeparateFreezer_ExtendedWarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.SeparateFreezer_RepairsDuringLastYear))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.SeparateFreezer; }

                    lblSeparateFreezer_RepairsDuringLastYear.TextColor = UserInterface.objColorFgStatus;
                    lblSeparateFreezer_RepairsDuringLastYear.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.SeparateFreezer_DentsAndScratches))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.SeparateFreezer; }

                    lblSeparateFreezer_DentsAndScratches.TextColor = UserInterface.objColorFgStatus;
                    lblSeparateFreezer_DentsAndScratches.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.SeparateFreezer_MovingArrangements))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.SeparateFreezer; }

                    lblSeparateFreezer_MovingArrangements.TextColor = UserInterface.objColorFgStatus;
                    lblSeparateFreezer_MovingArrangements.BackgroundColor = UserInterface.objColorBgStatus;
                }

            }

            // The washing machine block follows the same pattern; its part wins only if every
            // earlier block passed or was skipped.
            if (this.objData.WashingMachine_Present)
            {
                if (String.IsNullOrWhiteSpace(this.objData.WashingMachine_Manufacturer))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.WashingMachine; }

                    lblWashingMachine_Manufacturer.TextColor = UserInterface.objColorFgStatus;
                    lblWashingMachine_Manufacturer.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.WashingMachine_Model))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.WashingMachine; }

                    lblWashingMachine_Model.TextColor = UserInterface.objColorFgStatus;
                    lblWashingMachine_Model.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.WashingMachine_WarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.WashingMachine; }

                    lblWashingMachine_WarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblWashingMachine_WarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.WashingMachine_ExtendedWarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.WashingMachine; }

                    lblWashingMachine_ExtendedWarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblWashingMachine_ExtendedWarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.WashingMachine_RepairsDuringLastYear))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.WashingMachine; }

                    lblWashingMachine_RepairsDuringLastYear.TextColor = UserInterface.objColorFgStatus;
                    lblWashingMachine_RepairsDuringLastYear.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.WashingMachine_DentsAndScratches))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.WashingMachine; }

                    lblWashingMachine_DentsAndScratches.TextColor = UserInterface.objColorFgStatus;
                    lblWashingMachine_DentsAndScratches.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.WashingMachine_MovingArrangements))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.WashingMachine; }

                    lblWashingMachine_MovingArrangements.TextColor = UserInterface.objColorFgStatus;
                    lblWashingMachine_MovingArrangements.BackgroundColor = UserInterface.objColorBgStatus;
                }
            }

            // The tumble dryer is the last appliance block, so its part is chosen only when
            // everything before it passed.
            if (this.objData.TumbleDryer_Present)
            {
                if (String.IsNullOrWhiteSpace(this.objData.TumbleDryer_Manufacturer))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.TumbleDryer; }

                    lblTumbleDryer_Manufacturer.TextColor = UserInterface.objColorFgStatus;
                    lblTumbleDryer_Manufacturer.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.TumbleDryer_Model))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.TumbleDryer; }

                    lblTumbleDryer_Model.TextColor = UserInterface.objColorFgStatus;
                    lblTumbleDryer_Model.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.TumbleDryer_WarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.TumbleDryer; }

                    lblTumbleDryer_WarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblTumbleDryer_WarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (!UserInterface.IsActionValidNotNR(this.objData.TumbleDryer_ExtendedWarrantyPeriod))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.TumbleDryer; }

                    lblTumbleDryer_ExtendedWarrantyPeriod.TextColor = UserInterface.objColorFgStatus;
                    lblTumbleDryer_ExtendedWarrantyPeriod.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.TumbleDryer_RepairsDuringLastYear))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.TumbleDryer; }

                    lblTumbleDryer_RepairsDuringLastYear.TextColor = UserInterface.objColorFgStatus;
                    lblTumbleDryer_RepairsDuringLastYear.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.TumbleDryer_DentsAndScratches))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.TumbleDryer; }

                    lblTumbleDryer_DentsAndScratches.TextColor = UserInterface.objColorFgStatus;
                    lblTumbleDryer_DentsAndScratches.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (String.IsNullOrWhiteSpace(this.objData.TumbleDryer_MovingArrangements))
                {
                    //does not have value
                    blnResult = false;
                    if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.TumbleDryer; }

                    lblTumbleDryer_MovingArrangements.TextColor = UserInterface.objColorFgStatus;
                    lblTumbleDryer_MovingArrangements.BackgroundColor = UserInterface.objColorBgStatus;
                }
            }
            // The signature pad counts only when it is shown: a hidden pad passes even if blank,
            // and a visible one fails while IsBlank is true.
            if (this.objTenantSignature.IsVisible && this.objTenantSignature.IsBlank)
            {
                //does not have value
                blnResult = false;
                // A missing signature maps to the OverallComment part, the last case in the
                // switch, and is chosen only when no header or appliance field failed.
                if (intStep == (WhiteGoods.PartIndex)(-1)) { intStep = WhiteGoods.PartIndex.OverallComment; }

                lblTenantSignature.TextColor = UserInterface.objColorFgStatus;
                lblTenantSignature.BackgroundColor = UserInterface.objColorBgStatus;
            }

            // Holds the part used by the switch: the first failing part, or still the sentinel
            // when every check passed.
            WhiteGoods.PartIndex intStepZ = intStep;

            // Navigation and the alert happen only on failure; a passing form returns true with no
            // view change and no message.
            if (!blnResult)
            {
                // Every path that sets blnResult to false also leaves intStep holding a real part,
                // so on failure one of these cases always matches.
                switch (intStepZ)
                {
                    case WhiteGoods.PartIndex.Start:
                        // A header field failed, so the start part is shown first, ahead of any
                        // appliance failures.
                        btnNavStart_Clicked();
                        break;
                    case WhiteGoods.PartIndex.Cooker:
                        // Appliance parts use numbered handlers in the same order the blocks are
                        // checked: 1 for the cooker through 6 for the tumble dryer. For example, a
                        // failing FridgeFreezer part calls btnNav3_Clicked.
                        btnNav1_Clicked();
                        break;
                    case WhiteGoods.PartIndex.DishWasher:
                        // The dishwasher part, second appliance block and second numbered handler.
                        btnNav2_Clicked();
                        break;
                    case WhiteGoods.PartIndex.FridgeFreezer:
                        // The fridge freezer part, third block and third handler.
                        btnNav3_Clicked();
                        break;
                    case WhiteGoods.PartIndex.SeparateFreezer:
                        // The separate freezer part, fourth block and fourth handler.
                        btnNav4_Clicked();
                        break;
                    case WhiteGoods.PartIndex.WashingMachine:
                        // The washing machine part, fifth block and fifth handler.
                        btnNav5_Clicked();
                        break;
                    case WhiteGoods.PartIndex.TumbleDryer:
                        // The tumble dryer part, sixth block and sixth handler.
                        btnNav6_Clicked();
                        break;
                    case WhiteGoods.PartIndex.OverallComment:
                        // Reached only through the signature check, the only place that sets
                        // OverallComment.
                        btnNavEnd_Clicked();
                        break;
                }

                // The alert is raised after navigation has been requested. Fields that failed in
                // other parts keep their highlights, though only the first failing part is brought
                // into view.
                UserInterface.Alert(strMessage, true);
            }

            // True only if no check above failed; false means the highlights, navigation and alert
            // have all been applied.
            return blnResult;

        }
    }
}
