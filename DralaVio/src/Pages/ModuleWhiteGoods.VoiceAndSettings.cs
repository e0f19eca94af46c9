/*
 * Handles voice input and text sizing for the white goods survey page, as part of its partial page
 * class. OpenSettings only forwards to Settings_Clicked. The voice handler waits for a recording
 * through UserInterface, then either speaks the recognised text back or shows a not-recorded
 * alert, and closes the recorder on both paths. LargeText_Clicked flips the shared LargeText flag
 * once bInitialized is true. It then picks one set of named font sizes and one row height for that
 * state and pushes them into the navigation, header, tenant, six appliance sections, disclaimer,
 * signature and selected-photo controls. Because it reads LargeText rather than taking a
 * parameter, calling it before initialization applies the stored state without toggling it.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.Media;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;


using Plugin.Media.Abstractions;

using SignaturePad.Forms;

using SkiaSharp;
using DralaVio.Common;

namespace DralaVio.Pages
{
	public partial class ModuleWhiteGoods : ContentPage
	{
        //----------------------------------------------------------------------------------------
        private async void OpenSettings()
        {
            // Being async void, this method cannot be awaited by its caller, so the caller
            // continues as soon as Settings_Clicked first yields, and an exception thrown after
            // that point goes to the synchronization context rather than back to the caller.
            await Settings_Clicked();
        }

        //----------------------------------------------------------------------------------------
        protected async void btnVoiceRecorder_OnButtonClicked(object sender, EventArgs e)
        {
            // The direct cast throws InvalidCastException if the handler is ever wired to a sender
            // that is not a ButtonEx, so this handler must only be attached to ButtonEx controls.
            ButtonEx objButton = (ButtonEx)sender;
            EditorEx objEditor = null;
            string sName = objButton.Name;

            // The handler suspends here until the recorder returns, and the result may be null,
            // empty or only whitespace when nothing usable was captured.
            string sText = await UserInterface.VoiceRecorder_Start();
            // Null, empty and whitespace-only results are all treated as a failed recording, so a
            // transcript of just spaces still takes the alert branch.
            if (string.IsNullOrWhiteSpace(sText) == false)
            {
                if (objEditor != null)
                {
                    objEditor.Text = UserInterface.VoiceRecorder_BuildText(objEditor.Text, sText);
                }

                // The recorder is finished before the text is spoken, so playback does not start
                // while recording is still active.
                UserInterface.VoiceRecorder_Finish();
                UserInterface.Speek(sText);
            }
            else
            {
                // The failure branch also finishes the recorder before the alert is shown, so both
                // outcomes leave it closed.
                UserInterface.VoiceRecorder_Finish();
                UserInterface.Alert_VoiceRecorder_NotRecorded();
            }
        }

        //----------------------------------------------------------------------------------------------
        protected void LargeText_Clicked()
        {
            // The flag is flipped only after the page is initialized. An earlier call keeps
            // LargeText as it is and just applies the matching sizes, so the same method both
            // toggles the setting and restores a saved one.
            if (bInitialized == true)
            {
                LargeText = !LargeText;
            }

            // These locals start at zero, but one branch of the following if/else always
            // overwrites each of them before any control reads them.
            double dFontSizeNav = 0;
            double dFontSizeButton = 0;
            double dFontSizeSmall = 0;
            double dFontSizeRegular = 0;
            double dFontSizeEditor = 0;
            double dHeightRequest = 0;
            double dFontSizeDateTime = 0;

            
            // The large state moves each control category up one named size. For example, header
            // labels go from Label Medium to Label Large and buttons from Button Small to Button
            // Medium. The actual values come from the platform for each control type, so the same
            // NamedSize can differ between Label, Button, Entry, Editor and DatePicker.
            if (LargeText == true)
            {
                // Header labels use dFontSizeNav, which is one named size above the other labels
                // in both states, so headers stay larger than body text.
                dFontSizeNav = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                dFontSizeButton = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
                dFontSizeSmall = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                dFontSizeRegular = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
                dFontSizeEditor = Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
                dFontSizeDateTime = Device.GetNamedSize(NamedSize.Medium, typeof(DatePicker));
                // Row height rises from 38 to 46 device-independent units so the taller text still
                // fits inside the buttons, tenant entries and signature date picker that receive
                // this value below.
                dHeightRequest = 46;
            }
            else
            {
                // The normal state uses Medium for headers and Small for everything else, which is
                // the pairing restored when the flag is flipped back.
                dFontSizeNav = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                dFontSizeButton = Device.GetNamedSize(NamedSize.Small, typeof(Button));
                dFontSizeSmall = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                dFontSizeRegular = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
                dFontSizeEditor = Device.GetNamedSize(NamedSize.Small, typeof(Editor));
                dFontSizeDateTime = Device.GetNamedSize(NamedSize.Small, typeof(DatePicker));
                // These 38 units are the height applied in normal mode. A larger font from a
                // platform's Small size could still need more room, because this value is fixed
                // and not derived from the font size.
                dHeightRequest = 38;
            }

            //-------------

            // Nav
            btnNavStart.FontSize = dFontSizeButton;
            // The navigation buttons take the button size rather than dFontSizeNav, which is kept
            // for the header labels further down.
            btnNav1.FontSize = dFontSizeButton;
            btnNav2.FontSize = dFontSizeButton;
            btnNav3.FontSize = dFontSizeButton;
            btnNav4.FontSize = dFontSizeButton;
            btnNav5.FontSize = dFontSizeButton;
            btnNav6.FontSize = dFontSizeButton;
            btnNavEnd.FontSize = dFontSizeButton;

            // The save and email buttons follow the button size, and the status label follows the
            // small label size, so the footer scales with the rest of the page.
            btnSave.FontSize = dFontSizeButton;
            btnEmail.FontSize = dFontSizeButton;
            lblStatus.FontSize = dFontSizeSmall;

            // Header
            lblHeaderStart.FontSize = dFontSizeNav;
            // Each section has its own header label, and all of them share dFontSizeNav so they
            // look alike whichever section is shown.
            lblHeader1.FontSize = dFontSizeNav;
            lblHeader2.FontSize = dFontSizeNav;
            lblHeader3.FontSize = dFontSizeNav;
            lblHeader4.FontSize = dFontSizeNav;
            lblHeader5.FontSize = dFontSizeNav;
            lblHeader6.FontSize = dFontSizeNav;
            lblHeaderEnd.FontSize = dFontSizeNav;

            // The selected-photo view has its own header label, which is sized here along with the
            // section headers.
            lblHeaderPhotoSelected.FontSize = dFontSizeNav;

            //---------------
            // Tenant - Part 1 and End

            // Labels
            lblSurveyorName.FontSize = dFontSizeSmall;
            // The surveyor, organisation and tenant fields here sit in the first and last
            // sections, so one change of setting updates both ends of the survey.
            lblOrganisationName.FontSize = dFontSizeSmall;

            lblTenantName.FontSize = dFontSizeSmall;
            lblTenantTelephone.FontSize = dFontSizeSmall;
            lblTenantEmail.FontSize = dFontSizeSmall;

            // Entries
            entSurveyorName.FontSize = dFontSizeRegular;
            // Entry controls take the Entry-based size, which can differ from the Label-based size
            // used for their captions even under the same NamedSize.
            entOrganisationName.FontSize = dFontSizeRegular;
            entTenantName.FontSize = dFontSizeRegular;
            entTenantTelephone.FontSize = dFontSizeRegular;
            entTenantEmail.FontSize = dFontSizeRegular;            

            //---------------
            // Module 1

            lblCooker_Present.FontSize = dFontSizeSmall;
            // Each appliance section repeats one layout: captions, manufacturer/model entries, a
            // purchase date picker, warranty buttons, free-text entries, helper buttons and three
            // photo slots. A control added to one section must be added to all six blocks below,
            // or its text will not follow the setting.
            lblCooker_Manufacturer.FontSize = dFontSizeSmall;
            
            lblCooker_Model.FontSize = dFontSizeSmall;
            lblCooker_PurchaseDate.FontSize = dFontSizeSmall;
            
            lblCooker_WarrantyPeriod.FontSize = dFontSizeSmall;
            lblCooker_ExtendedWarrantyPeriod.FontSize = dFontSizeSmall;
            lblCooker_RepairsDuringLastYear.FontSize = dFontSizeSmall;
            lblCooker_DentsAndScratches.FontSize = dFontSizeSmall;
            lblCooker_MovingArrangements.FontSize = dFontSizeSmall;

            // The photo caption labels for this section are also set again further down. Both
            // assignments use the same value, so the result does not depend on which one runs
            // last.
            lblCooker_PhotoHeader.FontSize = dFontSizeSmall;
            lblCooker_PhotoImage.FontSize = dFontSizeSmall;
            lblCooker_PhotoDescription.FontSize = dFontSizeSmall;
            lblCooker_PhotoFileName.FontSize = dFontSizeSmall;

            entCooker_Manufacturer.FontSize = dFontSizeRegular;
            entCooker_Model.FontSize = dFontSizeRegular;
            // Date pickers take the DatePicker-based named size. The value is cast to float before
            // assignment, so it is narrowed to float precision on the way in.
            dpCooker_PurchaseDate.FontSize = (float)dFontSizeDateTime;

            // The warranty buttons use the button size, although their captions above use the
            // label size, so the pair scale separately.
            btnCooker_WarrantyPeriod.FontSize = dFontSizeButton;
            btnCooker_ExtendedWarrantyPeriod.FontSize = dFontSizeButton;

            entCooker_RepairsDuringLastYear.FontSize = dFontSizeRegular;
            entCooker_DentsAndScratches.FontSize = dFontSizeRegular;
            entCooker_MovingArrangements.FontSize = dFontSizeRegular;

            // The helper buttons next to the manufacturer, purchase date and free-text fields take
            // the same button size as the warranty buttons, and they also receive the row height
            // later.
            btnCooker_Manufacturer.FontSize = dFontSizeButton;
            btnCooker_PurchaseDate.FontSize = dFontSizeButton;
            btnCooker_RepairsDuringLastYear.FontSize = dFontSizeButton;
            btnCooker_DentsAndScratches.FontSize = dFontSizeButton;
            btnCooker_MovingArrangements.FontSize = dFontSizeButton;

            lblCooker_PhotoHeader.FontSize = dFontSizeSmall;
            lblCooker_PhotoImage.FontSize = dFontSizeSmall;
            lblCooker_PhotoDescription.FontSize = dFontSizeSmall;
            lblCooker_PhotoFileName.FontSize = dFontSizeSmall;

            // Photo
            btnCooker_SelectPhoto1.FontSize = dFontSizeButton;
            // Each appliance has three photo slots, and every slot has a select button, a camera
            // button, a description entry and a file name editor, all sized together here.
            btnCooker_SelectPhoto2.FontSize = dFontSizeButton;
            btnCooker_SelectPhoto3.FontSize = dFontSizeButton;

            btnCooker_Camera1.FontSize = dFontSizeButton;
            btnCooker_Camera2.FontSize = dFontSizeButton;
            btnCooker_Camera3.FontSize = dFontSizeButton;

            entCooker_PhotoDescription1.FontSize = dFontSizeRegular;
            entCooker_PhotoDescription2.FontSize = dFontSizeRegular;
            entCooker_PhotoDescription3.FontSize = dFontSizeRegular;

            // File name fields are Editors and use the Editor-based named size, not the Entry size
            // used for the descriptions.
            edCooker_PhotoFileName1.FontSize = dFontSizeEditor;
            edCooker_PhotoFileName2.FontSize = dFontSizeEditor;
            edCooker_PhotoFileName3.FontSize = dFontSizeEditor;

            //---------------
            // Module 2

            lblDishWasher_Present.FontSize = dFontSizeSmall;
            // The dishwasher block matches the cooker block item for item, so a change to one
            // section's sizing rules must be repeated here to keep them matching.
            lblDishWasher_Manufacturer.FontSize = dFontSizeSmall;

            lblDishWasher_Model.FontSize = dFontSizeSmall;
            lblDishWasher_PurchaseDate.FontSize = dFontSizeSmall;

            lblDishWasher_WarrantyPeriod.FontSize = dFontSizeSmall;
            lblDishWasher_ExtendedWarrantyPeriod.FontSize = dFontSizeSmall;
            lblDishWasher_RepairsDuringLastYear.FontSize = dFontSizeSmall;
            lblDishWasher_DentsAndScratches.FontSize = dFontSizeSmall;
            lblDishWasher_MovingArrangements.FontSize = dFontSizeSmall;

            lblDishWasher_PhotoHeader.FontSize = dFontSizeSmall;
            lblDishWasher_PhotoImage.FontSize = dFontSizeSmall;
            lblDishWasher_PhotoDescription.FontSize = dFontSizeSmall;
            lblDishWasher_PhotoFileName.FontSize = dFontSizeSmall;

            entDishWasher_Manufacturer.FontSize = dFontSizeRegular;
            entDishWasher_Model.FontSize = dFontSizeRegular;
            // The same float cast as the cooker date picker keeps all six purchase date pickers at
            // identical sizes.
            dpDishWasher_PurchaseDate.FontSize = (float)dFontSizeDateTime;

            btnDishWasher_WarrantyPeriod.FontSize = dFontSizeButton;
            btnDishWasher_ExtendedWarrantyPeriod.FontSize = dFontSizeButton;

            entDishWasher_RepairsDuringLastYear.FontSize = dFontSizeRegular;
            entDishWasher_DentsAndScratches.FontSize = dFontSizeRegular;
            entDishWasher_MovingArrangements.FontSize = dFontSizeRegular;

            btnDishWasher_Manufacturer.FontSize = dFontSizeButton;
            btnDishWasher_PurchaseDate.FontSize = dFontSizeButton;
            btnDishWasher_RepairsDuringLastYear.FontSize = dFontSizeButton;
            btnDishWasher_DentsAndScratches.FontSize = dFontSizeButton;
            btnDishWasher_MovingArrangements.FontSize = dFontSizeButton;

            // Photo
            lblDishWasher_PhotoHeader.FontSize = dFontSizeSmall;
            lblDishWasher_PhotoImage.FontSize = dFontSizeSmall;
            lblDishWasher_PhotoDescription.FontSize = dFontSizeSmall;
            lblDishWasher_PhotoFileName.FontSize = dFontSizeSmall;

            // Dishwasher photo slots one to three follow the same select, camera, description and
            // file name pattern as the cooker.
            btnDishWasher_SelectPhoto1.FontSize = dFontSizeButton;
            btnDishWasher_SelectPhoto2.FontSize = dFontSizeButton;
            btnDishWasher_SelectPhoto3.FontSize = dFontSizeButton;

            btnDishWasher_Camera1.FontSize = dFontSizeButton;
            btnDishWasher_Camera2.FontSize = dFontSizeButton;
            btnDishWasher_Camera3.FontSize = dFontSizeButton;

            entDishWasher_PhotoDescription1.FontSize = dFontSizeRegular;
            entDishWasher_PhotoDescription2.FontSize = dFontSizeRegular;
            entDishWasher_PhotoDescription3.FontSize = dFontSizeRegular;

            edDishWasher_PhotoFileName1.FontSize = dFontSizeEditor;
            edDishWasher_PhotoFileName2.FontSize = dFontSizeEditor;
            edDishWasher_PhotoFileName3.FontSize = dFontSizeEditor;

            //---------------
            // Module 3

            lblFridgeFreezer_Present.FontSize = dFontSizeSmall;
            // The fridge freezer block uses the same layout and size categories as the two
            // sections before it.
            lblFridgeFreezer_Manufacturer.FontSize = dFontSizeSmall;

            lblFridgeFreezer_Model.FontSize = dFontSizeSmall;
            lblFridgeFreezer_PurchaseDate.FontSize = dFontSizeSmall;

            lblFridgeFreezer_WarrantyPeriod.FontSize = dFontSizeSmall;
            lblFridgeFreezer_ExtendedWarrantyPeriod.FontSize = dFontSizeSmall;
            lblFridgeFreezer_RepairsDuringLastYear.FontSize = dFontSizeSmall;
            lblFridgeFreezer_DentsAndScratches.FontSize = dFontSizeSmall;
            lblFridgeFreezer_MovingArrangements.FontSize = dFontSizeSmall;

            lblFridgeFreezer_PhotoHeader.FontSize = dFontSizeSmall;
            lblFridgeFreezer_PhotoImage.FontSize = dFontSizeSmall;
            lblFridgeFreezer_PhotoDescription.FontSize = dFontSizeSmall;
            lblFridgeFreezer_PhotoFileName.FontSize = dFontSizeSmall;

            entFridgeFreezer_Manufacturer.FontSize = dFontSizeRegular;
            entFridgeFreezer_Model.FontSize = dFontSizeRegular;
            // The fridge freezer purchase date picker uses the shared DatePicker size.
            dpFridgeFreezer_PurchaseDate.FontSize = (float)dFontSizeDateTime;

            btnFridgeFreezer_WarrantyPeriod.FontSize = dFontSizeButton;
            btnFridgeFreezer_ExtendedWarrantyPeriod.FontSize = dFontSizeButton;

            entFridgeFreezer_RepairsDuringLastYear.FontSize = dFontSizeRegular;
            entFridgeFreezer_DentsAndScratches.FontSize = dFontSizeRegular;
            entFridgeFreezer_MovingArrangements.FontSize = dFontSizeRegular;

            btnFridgeFreezer_Manufacturer.FontSize = dFontSizeButton;
            btnFridgeFreezer_PurchaseDate.FontSize = dFontSizeButton;
            btnFridgeFreezer_RepairsDuringLastYear.FontSize = dFontSizeButton;
            btnFridgeFreezer_DentsAndScratches.FontSize = dFontSizeButton;
            btnFridgeFreezer_MovingArrangements.FontSize = dFontSizeButton;

            // Photo
            lblFridgeFreezer_PhotoHeader.FontSize = dFontSizeSmall;
            lblFridgeFreezer_PhotoImage.FontSize = dFontSizeSmall;
            lblFridgeFreezer_PhotoDescription.FontSize = dFontSizeSmall;
            lblFridgeFreezer_PhotoFileName.FontSize = dFontSizeSmall;

            // Fridge freezer photo buttons are sized here, and their row height is set in the
            // height block further down.
            btnFridgeFreezer_SelectPhoto1.FontSize = dFontSizeButton;
            btnFridgeFreezer_SelectPhoto2.FontSize = dFontSizeButton;
            btnFridgeFreezer_SelectPhoto3.FontSize = dFontSizeButton;

            btnFridgeFreezer_Camera1.FontSize = dFontSizeButton;
            btnFridgeFreezer_Camera2.FontSize = dFontSizeButton;
            btnFridgeFreezer_Camera3.FontSize = dFontSizeButton;

            entFridgeFreezer_PhotoDescription1.FontSize = dFontSizeRegular;
            entFridgeFreezer_PhotoDescription2.FontSize = dFontSizeRegular;
            entFridgeFreezer_PhotoDescription3.FontSize = dFontSizeRegular;

            edFridgeFreezer_PhotoFileName1.FontSize = dFontSizeEditor;
            edFridgeFreezer_PhotoFileName2.FontSize = dFontSizeEditor;
            edFridgeFreezer_PhotoFileName3.FontSize = dFontSizeEditor;

            //---------------
            // Module 4

            lblSeparateFreezer_Present.FontSize = dFontSizeSmall;
            // The separate freezer block repeats the appliance layout and uses the same size
            // categories.
            lblSeparateFreezer_Manufacturer.FontSize = dFontSizeSmall;

            lblSeparateFreezer_Model.FontSize = dFontSizeSmall;
            lblSeparateFreezer_PurchaseDate.FontSize = dFontSizeSmall;

            lblSeparateFreezer_WarrantyPeriod.FontSize = dFontSizeSmall;
            lblSeparateFreezer_ExtendedWarrantyPeriod.FontSize = dFontSizeSmall;
            lblSeparateFreezer_RepairsDuringLastYear.FontSize = dFontSizeSmall;
            lblSeparateFreezer_DentsAndScratches.FontSize = dFontSizeSmall;
            lblSeparateFreezer_MovingArrangements.FontSize = dFontSizeSmall;

            lblSeparateFreezer_PhotoHeader.FontSize = dFontSizeSmall;
            lblSeparateFreezer_PhotoImage.FontSize = dFontSizeSmall;
            lblSeparateFreezer_PhotoDescription.FontSize = dFontSizeSmall;
            lblSeparateFreezer_PhotoFileName.FontSize = dFontSizeSmall;

            entSeparateFreezer_Manufacturer.FontSize = dFontSizeRegular;
            entSeparateFreezer_Model.FontSize = dFontSizeRegular;
            // The separate freezer date picker is narrowed to float in the same way as the other
            // purchase date pickers.
            dpSeparateFreezer_PurchaseDate.FontSize = (float)dFontSizeDateTime;

            btnSeparateFreezer_WarrantyPeriod.FontSize = dFontSizeButton;
            btnSeparateFreezer_ExtendedWarrantyPeriod.FontSize = dFontSizeButton;

            entSeparateFreezer_RepairsDuringLastYear.FontSize = dFontSizeRegular;
            entSeparateFreezer_DentsAndScratches.FontSize = dFontSizeRegular;
            entSeparateFreezer_MovingArrangements.FontSize = dFontSizeRegular;

            btnSeparateFreezer_Manufacturer.FontSize = dFontSizeButton;
            btnSeparateFreezer_PurchaseDate.FontSize = dFontSizeButton;
            btnSeparateFreezer_RepairsDuringLastYear.FontSize = dFontSizeButton;
            btnSeparateFreezer_DentsAndScratches.FontSize = dFontSizeButton;
            btnSeparateFreezer_MovingArrangements.FontSize = dFontSizeButton;

            // Photo
            lblSeparateFreezer_PhotoHeader.FontSize = dFontSizeSmall;
            lblSeparateFreezer_PhotoImage.FontSize = dFontSizeSmall;
            lblSeparateFreezer_PhotoDescription.FontSize = dFontSizeSmall;
            lblSeparateFreezer_PhotoFileName.FontSize = dFontSizeSmall;

            // The separate freezer photo controls get the same sizes as the other sections' photo
            // controls.
            btnSeparateFreezer_SelectPhoto1.FontSize = dFontSizeButton;
            btnSeparateFreezer_SelectPhoto2.FontSize = dFontSizeButton;
            btnSeparateFreezer_SelectPhoto3.FontSize = dFontSizeButton;

            btnSeparateFreezer_Camera1.FontSize = dFontSizeButton;
            btnSeparateFreezer_Camera2.FontSize = dFontSizeButton;
            btnSeparateFreezer_Camera3.FontSize = dFontSizeButton;

            entSeparateFreezer_PhotoDescription1.FontSize = dFontSizeRegular;
            entSeparateFreezer_PhotoDescription2.FontSize = dFontSizeRegular;
            entSeparateFreezer_PhotoDescription3.FontSize = dFontSizeRegular;

            edSeparateFreezer_PhotoFileName1.FontSize = dFontSizeEditor;
            edSeparateFreezer_PhotoFileName2.FontSize = dFontSizeEditor;
            edSeparateFreezer_PhotoFileName3.FontSize = dFontSizeEditor;

            //---------------
            // Module 5

            lblWashingMachine_Present.FontSize = dFontSizeSmall;
            // The washing machine block repeats the appliance layout again and uses the same size
            // categories.
            lblWashingMachine_Manufacturer.FontSize = dFontSizeSmall;

            lblWashingMachine_Model.FontSize = dFontSizeSmall;
            lblWashingMachine_PurchaseDate.FontSize = dFontSizeSmall;

            lblWashingMachine_WarrantyPeriod.FontSize = dFontSizeSmall;
            lblWashingMachine_ExtendedWarrantyPeriod.FontSize = dFontSizeSmall;
            lblWashingMachine_RepairsDuringLastYear.FontSize = dFontSizeSmall;
            lblWashingMachine_DentsAndScratches.FontSize = dFontSizeSmall;
            lblWashingMachine_MovingArrangements.FontSize = dFontSizeSmall;

            lblWashingMachine_PhotoHeader.FontSize = dFontSizeSmall;
            lblWashingMachine_PhotoImage.FontSize = dFontSizeSmall;
            lblWashingMachine_PhotoDescription.FontSize = dFontSizeSmall;
            lblWashingMachine_PhotoFileName.FontSize = dFontSizeSmall;

            entWashingMachine_Manufacturer.FontSize = dFontSizeRegular;
            entWashingMachine_Model.FontSize = dFontSizeRegular;
            // The washing machine purchase date picker takes the shared DatePicker size.
            dpWashingMachine_PurchaseDate.FontSize = (float)dFontSizeDateTime;

            btnWashingMachine_WarrantyPeriod.FontSize = dFontSizeButton;
            btnWashingMachine_ExtendedWarrantyPeriod.FontSize = dFontSizeButton;

            entWashingMachine_RepairsDuringLastYear.FontSize = dFontSizeRegular;
            entWashingMachine_DentsAndScratches.FontSize = dFontSizeRegular;
            entWashingMachine_MovingArrangements.FontSize = dFontSizeRegular;

            btnWashingMachine_Manufacturer.FontSize = dFontSizeButton;
            btnWashingMachine_PurchaseDate.FontSize = dFontSizeButton;
            btnWashingMachine_RepairsDuringLastYear.FontSize = dFontSizeButton;
            btnWashingMachine_DentsAndScratches.FontSize = dFontSizeButton;
            btnWashingMachine_MovingArrangements.FontSize = dFontSizeButton;

            // Photo
            lblWashingMachine_PhotoHeader.FontSize = dFontSizeSmall;
            lblWashingMachine_PhotoImage.FontSize = dFontSizeSmall;
            lblWashingMachine_PhotoDescription.FontSize = dFontSizeSmall;
            lblWashingMachine_PhotoFileName.FontSize = dFontSizeSmall;

            // The washing machine photo slots are sized the same way as in the earlier sections.
            btnWashingMachine_SelectPhoto1.FontSize = dFontSizeButton;
            btnWashingMachine_SelectPhoto2.FontSize = dFontSizeButton;
            btnWashingMachine_SelectPhoto3.FontSize = dFontSizeButton;

            btnWashingMachine_Camera1.FontSize = dFontSizeButton;
            btnWashingMachine_Camera2.FontSize = dFontSizeButton;
            btnWashingMachine_Camera3.FontSize = dFontSizeButton;

            entWashingMachine_PhotoDescription1.FontSize = dFontSizeRegular;
            entWashingMachine_PhotoDescription2.FontSize = dFontSizeRegular;
            entWashingMachine_PhotoDescription3.FontSize = dFontSizeRegular;

            edWashingMachine_PhotoFileName1.FontSize = dFontSizeEditor;
            edWashingMachine_PhotoFileName2.FontSize = dFontSizeEditor;
            edWashingMachine_PhotoFileName3.FontSize = dFontSizeEditor;

            //---------------
            // Module 6

            lblTumbleDryer_Present.FontSize = dFontSizeSmall;
            // The tumble dryer block is the last of the six appliance sections and matches the
            // others control for control.
            lblTumbleDryer_Manufacturer.FontSize = dFontSizeSmall;

            lblTumbleDryer_Model.FontSize = dFontSizeSmall;
            lblTumbleDryer_PurchaseDate.FontSize = dFontSizeSmall;

            lblTumbleDryer_WarrantyPeriod.FontSize = dFontSizeSmall;
            lblTumbleDryer_ExtendedWarrantyPeriod.FontSize = dFontSizeSmall;
            lblTumbleDryer_RepairsDuringLastYear.FontSize = dFontSizeSmall;
            lblTumbleDryer_DentsAndScratches.FontSize = dFontSizeSmall;
            lblTumbleDryer_MovingArrangements.FontSize = dFontSizeSmall;

            lblTumbleDryer_PhotoHeader.FontSize = dFontSizeSmall;
            lblTumbleDryer_PhotoImage.FontSize = dFontSizeSmall;
            lblTumbleDryer_PhotoDescription.FontSize = dFontSizeSmall;
            lblTumbleDryer_PhotoFileName.FontSize = dFontSizeSmall;

            entTumbleDryer_Manufacturer.FontSize = dFontSizeRegular;
            entTumbleDryer_Model.FontSize = dFontSizeRegular;
            // The tumble dryer purchase date picker takes the shared DatePicker size.
            dpTumbleDryer_PurchaseDate.FontSize = (float)dFontSizeDateTime;

            btnTumbleDryer_WarrantyPeriod.FontSize = dFontSizeButton;
            btnTumbleDryer_ExtendedWarrantyPeriod.FontSize = dFontSizeButton;

            entTumbleDryer_RepairsDuringLastYear.FontSize = dFontSizeRegular;
            entTumbleDryer_DentsAndScratches.FontSize = dFontSizeRegular;
            entTumbleDryer_MovingArrangements.FontSize = dFontSizeRegular;

            btnTumbleDryer_Manufacturer.FontSize = dFontSizeButton;
            btnTumbleDryer_PurchaseDate.FontSize = dFontSizeButton;
            btnTumbleDryer_RepairsDuringLastYear.FontSize = dFontSizeButton;
            btnTumbleDryer_DentsAndScratches.FontSize = dFontSizeButton;
            btnTumbleDryer_MovingArrangements.FontSize = dFontSizeButton;

            // Photo
            lblTumbleDryer_PhotoHeader.FontSize = dFontSizeSmall;
            lblTumbleDryer_PhotoImage.FontSize = dFontSizeSmall;
            lblTumbleDryer_PhotoDescription.FontSize = dFontSizeSmall;
            lblTumbleDryer_PhotoFileName.FontSize = dFontSizeSmall;

            // The tumble dryer photo slots follow the same pattern as the other five appliances.
            btnTumbleDryer_SelectPhoto1.FontSize = dFontSizeButton;
            btnTumbleDryer_SelectPhoto2.FontSize = dFontSizeButton;
            btnTumbleDryer_SelectPhoto3.FontSize = dFontSizeButton;

            btnTumbleDryer_Camera1.FontSize = dFontSizeButton;
            btnTumbleDryer_Camera2.FontSize = dFontSizeButton;
            btnTumbleDryer_Camera3.FontSize = dFontSizeButton;

            entTumbleDryer_PhotoDescription1.FontSize = dFontSizeRegular;
            entTumbleDryer_PhotoDescription2.FontSize = dFontSizeRegular;
            entTumbleDryer_PhotoDescription3.FontSize = dFontSizeRegular;

            edTumbleDryer_PhotoFileName1.FontSize = dFontSizeEditor;
            edTumbleDryer_PhotoFileName2.FontSize = dFontSizeEditor;
            edTumbleDryer_PhotoFileName3.FontSize = dFontSizeEditor;

            //-----------------
            // Tenant - Part 2

            lblDisclaimerHeader.FontSize = dFontSizeSmall;
            // The disclaimer text uses the small label size, so in large mode it grows to Label
            // Medium like the other captions.
            lblDisclaimer1.FontSize = dFontSizeSmall;
            lblDisclaimer2.FontSize = dFontSizeSmall;

            lblTenantSignature.FontSize = dFontSizeSmall;
            lblTenantSignatureDate.FontSize = dFontSizeSmall;
            // The signature date picker uses the same float-cast DatePicker size as the purchase
            // date pickers, so every date control on the page matches.
            dpTenantSignatureDate.FontSize = (float)dFontSizeDateTime;

            //----------
            // Selected Photo:

            lblPhotoFileNameSelected.FontSize = dFontSizeSmall;
            lblPhotoDescriptionSelected.FontSize = dFontSizeSmall;

            // In the selected-photo view, the file name Editor and the description Entry mirror
            // the per-slot controls and use the Editor and Entry sizes.
            edPhotoFileNameSelected.FontSize = dFontSizeEditor;
            entPhotoDescriptionSelected.FontSize = dFontSizeRegular;

            //----------
            // Height Request
            #region Height Request
            // Part 1 and End
            entSurveyorName.HeightRequest = dHeightRequest;
            // Only the five tenant and surveyor entries get a height request in this section.
            // Labels and the entries inside the appliance sections keep their layout-driven
            // heights.
            entOrganisationName.HeightRequest = dHeightRequest;

            entTenantName.HeightRequest = dHeightRequest;
            entTenantTelephone.HeightRequest = dHeightRequest;
            entTenantEmail.HeightRequest = dHeightRequest;

            // Module 1
            btnCooker_Manufacturer.HeightRequest = dHeightRequest;
            // In each appliance section the height goes to buttons only: the manufacturer,
            // purchase date, warranty, free-text helper, photo select and camera buttons.
            btnCooker_PurchaseDate.HeightRequest = dHeightRequest;
   
            btnCooker_WarrantyPeriod.HeightRequest = dHeightRequest;
            btnCooker_ExtendedWarrantyPeriod.HeightRequest = dHeightRequest;
            btnCooker_RepairsDuringLastYear.HeightRequest = dHeightRequest;
            btnCooker_DentsAndScratches.HeightRequest = dHeightRequest;
            btnCooker_MovingArrangements.HeightRequest = dHeightRequest;

            // The photo select and camera buttons share the row height, so the buttons in one slot
            // line up at either setting.
            btnCooker_SelectPhoto1.HeightRequest = dHeightRequest;
            btnCooker_SelectPhoto2.HeightRequest = dHeightRequest;
            btnCooker_SelectPhoto3.HeightRequest = dHeightRequest;

            btnCooker_Camera1.HeightRequest = dHeightRequest;
            btnCooker_Camera2.HeightRequest = dHeightRequest;
            btnCooker_Camera3.HeightRequest = dHeightRequest;

            // Module 2
            btnDishWasher_Manufacturer.HeightRequest = dHeightRequest;
            // The dishwasher buttons receive the same row height as the cooker buttons, which
            // keeps rows aligned across sections.
            btnDishWasher_PurchaseDate.HeightRequest = dHeightRequest;

            btnDishWasher_WarrantyPeriod.HeightRequest = dHeightRequest;
            btnDishWasher_ExtendedWarrantyPeriod.HeightRequest = dHeightRequest;
            btnDishWasher_RepairsDuringLastYear.HeightRequest = dHeightRequest;
            btnDishWasher_DentsAndScratches.HeightRequest = dHeightRequest;
            btnDishWasher_MovingArrangements.HeightRequest = dHeightRequest;

            btnDishWasher_SelectPhoto1.HeightRequest = dHeightRequest;
            btnDishWasher_SelectPhoto2.HeightRequest = dHeightRequest;
            btnDishWasher_SelectPhoto3.HeightRequest = dHeightRequest;

            btnDishWasher_Camera1.HeightRequest = dHeightRequest;
            btnDishWasher_Camera2.HeightRequest = dHeightRequest;
            btnDishWasher_Camera3.HeightRequest = dHeightRequest;

            // Module 3
            btnFridgeFreezer_Manufacturer.HeightRequest = dHeightRequest;
            // The fridge freezer buttons get the shared row height.
            btnFridgeFreezer_PurchaseDate.HeightRequest = dHeightRequest;

            btnFridgeFreezer_WarrantyPeriod.HeightRequest = dHeightRequest;
            btnFridgeFreezer_ExtendedWarrantyPeriod.HeightRequest = dHeightRequest;
            btnFridgeFreezer_RepairsDuringLastYear.HeightRequest = dHeightRequest;
            btnFridgeFreezer_DentsAndScratches.HeightRequest = dHeightRequest;
            btnFridgeFreezer_MovingArrangements.HeightRequest = dHeightRequest;

            btnFridgeFreezer_SelectPhoto1.HeightRequest = dHeightRequest;
            btnFridgeFreezer_SelectPhoto2.HeightRequest = dHeightRequest;
            btnFridgeFreezer_SelectPhoto3.HeightRequest = dHeightRequest;

            btnFridgeFreezer_Camera1.HeightRequest = dHeightRequest;
            btnFridgeFreezer_Camera2.HeightRequest = dHeightRequest;
            btnFridgeFreezer_Camera3.HeightRequest = dHeightRequest;

            // Module 4
            btnSeparateFreezer_Manufacturer.HeightRequest = dHeightRequest;
            // The separate freezer buttons get the shared row height.
            btnSeparateFreezer_PurchaseDate.HeightRequest = dHeightRequest;

            btnSeparateFreezer_WarrantyPeriod.HeightRequest = dHeightRequest;
            btnSeparateFreezer_ExtendedWarrantyPeriod.HeightRequest = dHeightRequest;
            btnSeparateFreezer_RepairsDuringLastYear.HeightRequest = dHeightRequest;
            btnSeparateFreezer_DentsAndScratches.HeightRequest = dHeightRequest;
            btnSeparateFreezer_MovingArrangements.HeightRequest = dHeightRequest;

            btnSeparateFreezer_SelectPhoto1.HeightRequest = dHeightRequest;
            btnSeparateFreezer_SelectPhoto2.HeightRequest = dHeightRequest;
            btnSeparateFreezer_SelectPhoto3.HeightRequest = dHeightRequest;

            btnSeparateFreezer_Camera1.HeightRequest = dHeightRequest;
            btnSeparateFreezer_Camera2.HeightRequest = dHeightRequest;
            btnSeparateFreezer_Camera3.HeightRequest = dHeightRequest;

            // Module 5
            btnWashingMachine_Manufacturer.HeightRequest = dHeightRequest;
            // The washing machine buttons get the shared row height.
            btnWashingMachine_PurchaseDate.HeightRequest = dHeightRequest;

            btnWashingMachine_WarrantyPeriod.HeightRequest = dHeightRequest;
            btnWashingMachine_ExtendedWarrantyPeriod.HeightRequest = dHeightRequest;
            btnWashingMachine_RepairsDuringLastYear.HeightRequest = dHeightRequest;
            btnWashingMachine_DentsAndScratches.HeightRequest = dHeightRequest;
            btnWashingMachine_MovingArrangements.HeightRequest = dHeightRequest;

            btnWashingMachine_SelectPhoto1.HeightRequest = dHeightRequest;
            btnWashingMachine_SelectPhoto2.HeightRequest = dHeightRequest;
            btnWashingMachine_SelectPhoto3.HeightRequest = dHeightRequest;

            btnWashingMachine_Camera1.HeightRequest = dHeightRequest;
            btnWashingMachine_Camera2.HeightRequest = dHeightRequest;
            btnWashingMachine_Camera3.HeightRequest = dHeightRequest;

            // Module 6
            btnTumbleDryer_Manufacturer.HeightRequest = dHeightRequest;
            // The tumble dryer buttons get the shared row height.
            btnTumbleDryer_PurchaseDate.HeightRequest = dHeightRequest;

            btnTumbleDryer_WarrantyPeriod.HeightRequest = dHeightRequest;
            btnTumbleDryer_ExtendedWarrantyPeriod.HeightRequest = dHeightRequest;
            btnTumbleDryer_RepairsDuringLastYear.HeightRequest = dHeightRequest;
            btnTumbleDryer_DentsAndScratches.HeightRequest = dHeightRequest;
            btnTumbleDryer_MovingArrangements.HeightRequest = dHeightRequest;

            btnTumbleDryer_SelectPhoto1.HeightRequest = dHeightRequest;
            btnTumbleDryer_SelectPhoto2.HeightRequest = dHeightRequest;
            btnTumbleDryer_SelectPhoto3.HeightRequest = dHeightRequest;

            btnTumbleDryer_Camera1.HeightRequest = dHeightRequest;
            btnTumbleDryer_Camera2.HeightRequest = dHeightRequest;
            // This is the last appliance control to get a height request. After it, only the
            // signature date picker in the final section remains, and it is the only date picker
            // given a height request here.
            btnTumbleDryer_Camera3.HeightRequest = dHeightRequest;

            // Part 2
            dpTenantSignatureDate.HeightRequest = dHeightRequest;
            #endregion
        }

    }
}
