/*
 * Saves, checks and lays out a work-item page that holds two kinds of record: component work rows
 * in objData and property-item answers in objData_PI, with bShowComponentDetails choosing which
 * one is active. SetData copies on-screen answers and comments into those records, and
 * ValidateData then checks the record fields and highlights any labels that fail. SaveDataReview
 * fills a REVIEWED row from the summary controls, checks it with ValidateDataReview and saves it
 * through objModule only when the check passes. SetDataPhoto stages photo edits in lstAttachment,
 * and SaveDataPhotos writes them and returns the stored attachment count. The click handlers flip
 * their display flag only once bInitialized is set, and most of them then apply the current flag
 * to fonts, heights, rows or visibility.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

using DralaVio.Access.Entities;
using Common = DralaVio.Common;
using Core = DralaVio.Core;
using DralaVio.ViewModels;

namespace DralaVio.Pages
{
	public partial class ModuleWorkIXDAZOPage : ContentPage
	{

        /// <summary>
        /// Builds a REVIEWED record for the summary row last picked in lvSummary_ItemTapped, using
        /// values from the summary controls. It saves the record only if ValidateDataReview passes
        /// and returns that result, so the caller can tell whether anything was written.
        /// </summary>
        private bool SaveDataReview()
        {
            // All inputs come from the summary review controls, not from the component editor
            // controls that SetData reads.
            String intAssignTo = btnSummaryAssignTo.Text;
            Double intQuantity;
            // An empty or non-numeric quantity leaves intQuantity at 0. ValidateDataReview then
            // rejects it, because it needs Quantity greater than 0.
            Double.TryParse(entSummaryQuantity.Text, out intQuantity);
            Double intUnitCost = System.Convert.ToDouble(Core.Modules.General.RemoveCurrencyFormatting(objSelectedItemSummary.UnitCost));
            // Total is quantity times unit cost, rounded to 2 places by RoundUp. For example,
            // quantity 3 at unit cost 12.50 gives 37.50.
            Double intTotalCost = Core.Modules.General.RoundUp(intQuantity * intUnitCost, 2);
            String intComments = edSummaryComments.Text;

            // objData is filled before validation because ValidateDataReview reads AssignTo and
            // Quantity from objData, not from the controls. When validation fails, objData still
            // holds these values but nothing is saved. It is the reviewed work's stored row, so
            // its sync fields stay as they were.
            objModule.WorkId = objSelectedItemSummary.WorkId;
            // Fields not assigned below keep whatever FindData returned for this WorkId.
            objData = objModule.FindData(objModule.WorkId);
            objData.AssignTo = intAssignTo;
            // The entity fields are float, so the double values are narrowed here.
            // AdjustedQuantity is reset to 0 on every review.
            objData.Quantity = ((float)intQuantity);
            objData.Comments = intComments;
            objData.ComponentId = objSelectedItemSummary.ComponentId;
            objData.AdjustedQuantity = ((float)0);
            objData.TotalCost = ((float)intTotalCost);
            objData.Status = ((short)Core.Modules.WorkIXDAZO.StatusText.REVIEWED);

            Boolean bValid = ValidateDataReview();
            if (bValid)
            {
                // SaveData takes objData by ref, so it is able to replace the page's objData with
                // the instance the module hands back.
                objModule.SaveData(ref objData);
            }

            return bValid;
        }

        /// <summary>
        /// Writes each attachment in lstAttachment that is flagged DataChanged, linking it to
        /// intWorkId. It then returns the number of attachments the module reports for that work
        /// id. That is a fresh stored count, not the number written in this call, and it comes from
        /// the property-item counter when component details are hidden.
        /// </summary>
        private int SaveDataPhotos(int intWorkId)
        {
            EntityAttachment objAttachment;

            // This is the last index, so the loop runs Count times. An empty list gives -1 and the
            // loop never runs.
            int intNumAttachments = lstAttachment.Count - 1;
            int intNumPhotos = 0;

            for (int i = 0; i <= intNumAttachments; i++)
            {
                objAttachment = lstAttachment[i];
                if (objAttachment.DataChanged)
                {
                    // Preserve AttachmentId
                    int intAttachmentId = objAttachment.AttachmentId;

                    // The local reference and the list entry are both updated. DataChanged is
                    // cleared before the save is attempted, so a later call skips this entry
                    // whatever the save result was.
                    objAttachment.ReferenceId = intWorkId;
                    lstAttachment[i].ReferenceId = intWorkId;
                    lstAttachment[i].DataChanged = false;

                    // The module's AttachmentId is set before SaveDataAttachment, which also gets
                    // the attachment by ref and can change its AttachmentId.
                    objModule.AttachmentId = objAttachment.AttachmentId;
                    Boolean bSuccess = objModule.SaveDataAttachment(ref objAttachment);
                    // When SaveDataAttachment returns false, the AttachmentId now on objAttachment
                    // is copied back into the list entry.
                    if (!bSuccess)
                    {
                        // Retrieve the AttachmentId
                        intAttachmentId = objAttachment.AttachmentId;
                        lstAttachment[i].AttachmentId = intAttachmentId;

                        intNumPhotos++;
                    }

                    // 'photo-stamp' if required
                    if (Core.Modules.General.PhotoStamp)
                    {
                        // Stamping runs after the save attempt whether or not it succeeded, and
                        // only for entries that were flagged as changed.
                        Common.UserInterface.StampImageFile(objAttachment.FileName);
                    }
                }
            }

            int intNumAttachmentsNew = 0;

            // The count source follows the same component versus property-item split that SetData
            // and ValidateData use.
            if (bShowComponentDetails)
            {
                intNumAttachmentsNew = objModule.CountAttachments(intWorkId);
            }
            else
            {
                intNumAttachmentsNew = objModule.CountAttachments_PI(intWorkId);
            }

            return intNumAttachmentsNew;
        }

        /// <summary>
        /// Copies the on-screen answer and comments into the active record. ValidateData checks
        /// record fields, not controls, so a property-item answer must be copied here before it can
        /// pass. For property items, the answer is read from the control that matches the item's
        /// InputType, and some answers are also published to shared Core.Modules.General settings.
        /// </summary>
        private void SetData()
        {
            if (!bShowComponentDetails) // Property Items
            {
                if (objSelectedItem.InputType == InputType.Text)
                {
                    objData_PI.Answer = entAnswer_PI.Text;
                }
                else if (objSelectedItem.InputType == InputType.Date) // vm53
                {
                    // The date becomes two-digit day, two-digit month and four-digit year. In a
                    // .NET custom format, "/" is replaced by the current culture's date separator.
                    objData_PI.Answer = dpAnswer_PI.Date.ToString("dd/MM/yyyy");
                }
                else if (objSelectedItem.InputType == InputType.YesNo)
                {
                    // The switch state is stored as text through BooleanToYesNo, not as a boolean.
                    objData_PI.Answer = Core.Modules.General.BooleanToYesNo(swAnswer_PI.IsToggled);
                }
                else if (objSelectedItem.InputType == InputType.Lookup) // vm53
                {
                    objData_PI.Answer = btnAnswer_PI.Text;
                }
                else
                {
                    // Any other input type falls back to the free-text entry.
                    objData_PI.Answer = entAnswer_PI.Text;
                }

                // Lower-casing the description makes the matches below case-insensitive but
                // otherwise exact, and a null description is treated as empty. The answer goes to
                // a shared setting only when the description is exactly one of these phrases, such
                // as "Company Name".
                String strDescription = (objSelectedItem.Description ?? "").ToLower();
                if (!string.IsNullOrEmpty(strDescription))
                {
                    // Three question wordings all feed OrganisationName. If more than one of them
                    // is answered, the last one passed through SetData wins.
                    if ((strDescription == "customer name") || (strDescription == "organisation name") || (strDescription == "who owns the property?"))
                    {
                        Core.Modules.General.OrganisationName = objData_PI.Answer;
                    }
                    else if (strDescription == "customer's surveyor name")
                    {
                        Core.Modules.General.OrganisationSurveyorName = objData_PI.Answer;
                    }
                    else if (strDescription == "surveyor name")
                    {
                        Core.Modules.General.SurveyorName = objData_PI.Answer;
                    }
                    else if (strDescription == "company name")
                    {
                        Core.Modules.General.ContractorName = objData_PI.Answer;
                    }
                    else if (strDescription == "company telephone number")
                    {
                        Core.Modules.General.ContractorTelephone = objData_PI.Answer;
                    }
                    else if (strDescription == "company email")
                    {
                        Core.Modules.General.ContractorEmail = objData_PI.Answer;
                    }
                }
            }

            // Comments are taken from the editor only while the component details are shown.
            if (bShowComponentDetails)
            {
                objData.Comments = edComments.Text;
            }
            else
            {
                objData_PI.Comments = edComments_PI.Text;
            }

        }

        /// <summary>
        /// Stages an edit to the selected photo without saving it. The entry is updated and flagged
        /// DataChanged only when the file name and description are both non-empty and at least one
        /// differs from the stored values. It returns whether that happened, and SaveDataPhotos
        /// later writes the flagged entries.
        /// </summary>
        private Boolean SetDataPhoto()
        {
            // intSelectedPhotoNumber is 1-based, so photo 2 maps to lstAttachment[1].
            Int32 intPhotoNumber = intSelectedPhotoNumber - 1;
            string strFileName = edFileName.Text;
            string strDescriptionPhoto = entDescriptionPhoto.Text;
            Boolean bChanged = false;

            if (intSelectedPhotoNumber > 0)
            {
                if ((strFileName != "") && (strDescriptionPhoto != "") && ((strFileName != lstAttachment[intPhotoNumber].FileName) || (strDescriptionPhoto != lstAttachment[intPhotoNumber].Description)))
                {
		            bChanged = true;

                    // imgPhoto takes the new values too, and its ReferenceId ties the photo to the
                    // selected item's WorkId.
                    imgPhoto.FileName = strFileName;
                    imgPhoto.Description = strDescriptionPhoto;
                    imgPhoto.ReferenceId = objSelectedItem.WorkId;

                    lstAttachment[intPhotoNumber].FileName = imgPhoto.FileName;
                    lstAttachment[intPhotoNumber].Description = imgPhoto.Description;
                    lstAttachment[intPhotoNumber].ReferenceId = imgPhoto.ReferenceId;
                    lstAttachment[intPhotoNumber].DataChanged = true;
                }
            }
            else
            {
                // With no photo selected (number 0 or less), InitPhoto runs and the method returns
                // false.
                InitPhoto();
            }

            return bChanged;
        }

        /// <summary>
        /// Checks the active record and gives every failing label the status colours. Any number of
        /// failures produce a single alert. Returns true only when every check for the current mode
        /// passes.
        /// </summary>
        private bool ValidateData()
        {
            const String strNotRecorded = "(NOT RECORDED)";
            Color objColorLabelEnabled = Common.UserInterface.objColorLabelEnabled;
            Color objColorLabelValidated = Color.Transparent;
            String strErrorMessage = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";

            bool bDataValidated = true;

            // All five labels go back to normal colours first, so a field fixed since the last
            // attempt loses its highlight.
            lblAssignTo.TextColor = objColorLabelEnabled;
            lblAssignTo.BackgroundColor = objColorLabelValidated;
            lblQuantity.TextColor = objColorLabelEnabled;
            lblQuantity.BackgroundColor = objColorLabelValidated;
            lblAdjustedQuantity.TextColor = objColorLabelEnabled;
            lblAdjustedQuantity.BackgroundColor = objColorLabelValidated;
            lblStatus.TextColor = objColorLabelEnabled;
            lblStatus.BackgroundColor = objColorLabelValidated;
            lblAnswer_PI.TextColor = objColorLabelEnabled;
            lblAnswer_PI.BackgroundColor = objColorLabelValidated;


            if (bShowComponentDetails)
            {

                // Only the placeholder text fails this check; any other value, including null or
                // empty, passes.
                Boolean bDataValidatedAssignTo = objData.AssignTo != strNotRecorded;

                Boolean bDataValidatedQuantity;
                // Quantity must be positive, with two exceptions: STAGE 2 with status PHASE2 or
                // PHASE2M, and STAGE 3 with PHASE3 or PHASE3M. Both accept 0 or less. For example,
                // STAGE 2 with status PHASE3 and quantity 0 fails.
                if (objData.Quantity > 0)
                {
                    bDataValidatedQuantity = true;
                }
                else  // Quantity <= 0
                {
                    if (((Core.Modules.General.ProjectMode == "STAGE 2") && ((objData.Status == ((short)Core.Modules.WorkIXDAZO.StatusText.PHASE2)) || (objData.Status == ((short)Core.Modules.WorkIXDAZO.StatusText.PHASE2M)))) ||
                         ((Core.Modules.General.ProjectMode == "STAGE 3") && ((objData.Status == ((short)Core.Modules.WorkIXDAZO.StatusText.PHASE3)) || (objData.Status == ((short)Core.Modules.WorkIXDAZO.StatusText.PHASE3M)))))
                    {
                        bDataValidatedQuantity = true;
                    }
                    else
                    {
                        bDataValidatedQuantity = false;
                    }
                }

                Boolean bDataValidatedAdjustedQuantity;
                // Only AMENDED, REJECTED and NO_WORK require AdjustedQuantity greater than 0.
                // Every other status passes this check.
                if ((objData.Status == ((short)Core.Modules.WorkIXDAZO.StatusText.AMENDED)) || (objData.Status == ((short)Core.Modules.WorkIXDAZO.StatusText.REJECTED)) || (objData.Status == ((short)Core.Modules.WorkIXDAZO.StatusText.NO_WORK)))
                {
                    if (objData.AdjustedQuantity > 0)
                    {
                        bDataValidatedAdjustedQuantity = true;
                    }
                    else
                    {
                        bDataValidatedAdjustedQuantity = false;
                    }
                }
                else
                {
                    bDataValidatedAdjustedQuantity = true;
                }

                Boolean bDataValidatedStatus;
                // The status must belong to the phase that matches ProjectMode, STAGE 1 to 4. A
                // ProjectMode outside those four values always fails this check.
                if (((Core.Modules.General.ProjectMode == "STAGE 1") && (Core.Modules.WorkIXDAZO.IsStatusPhase1(objData.Status))) ||
                    ((Core.Modules.General.ProjectMode == "STAGE 2") && (Core.Modules.WorkIXDAZO.IsStatusPhase2(objData.Status))) ||
                    ((Core.Modules.General.ProjectMode == "STAGE 3") && (Core.Modules.WorkIXDAZO.IsStatusPhase3(objData.Status))) ||
                    ((Core.Modules.General.ProjectMode == "STAGE 4") && (Core.Modules.WorkIXDAZO.IsStatusPhase4(objData.Status))))
                {
                    bDataValidatedStatus = true;
                }
                else
                {
                    bDataValidatedStatus = false;
                }

                // Every failed check is highlighted, not only the first, so the user sees all the
                // fields to fix at once.
                if (!bDataValidatedAssignTo)
                {
                    bDataValidated = false;
                    lblAssignTo.TextColor = Common.UserInterface.objColorFgStatus;
                    lblAssignTo.BackgroundColor = Common.UserInterface.objColorBgStatus;
                }

                if (!bDataValidatedQuantity)
                {
                    bDataValidated = false;
                    lblQuantity.TextColor = Common.UserInterface.objColorFgStatus;
                    lblQuantity.BackgroundColor = Common.UserInterface.objColorBgStatus;
                }

                if (!bDataValidatedAdjustedQuantity)
                {
                    bDataValidated = false;
                    lblAdjustedQuantity.TextColor = Common.UserInterface.objColorFgStatus;
                    lblAdjustedQuantity.BackgroundColor = Common.UserInterface.objColorBgStatus;
                }

                if (!bDataValidatedStatus)
                {
                    bDataValidated = false;
                    lblStatus.TextColor = Common.UserInterface.objColorFgStatus;
                    lblStatus.BackgroundColor = Common.UserInterface.objColorBgStatus;
                }
            }
            else
            {
                // A property item needs an answer that is neither null, empty nor the placeholder.
                if ((objData_PI.Answer == strNotRecorded) || string.IsNullOrEmpty(objData_PI.Answer))
                {
                    {
                        bDataValidated = false;
                        lblAnswer_PI.TextColor = Common.UserInterface.objColorFgStatus;
                        lblAnswer_PI.BackgroundColor = Common.UserInterface.objColorBgStatus;
                    }
                }
            }



            if (!bDataValidated)
            {
                Common.UserInterface.Alert(strErrorMessage, true);
            }

            return bDataValidated;
        }

        /// <summary>
        /// A narrower check for the summary review that covers only AssignTo and Quantity, using
        /// the summary labels. It reads objData, so SaveDataReview must fill objData first.
        /// </summary>
        private bool ValidateDataReview()
        {

            const String strNotRecorded = "(NOT RECORDED)";
            Color objColorLabelEnabled = Common.UserInterface.objColorLabelEnabled;
            Color objColorLabelValidated = Color.Transparent;
            String strErrorMessage = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";

            bool bDataValidated = true;

            lblSummaryAssignTo.TextColor = objColorLabelEnabled;
            lblSummaryAssignTo.BackgroundColor = objColorLabelValidated;
            lblSummaryQuantity.TextColor = objColorLabelEnabled;
            lblSummaryQuantity.BackgroundColor = objColorLabelValidated;
            

            Boolean bDataValidatedAssignTo = objData.AssignTo != strNotRecorded;
            // Unlike ValidateData, this has no stage or status exception: a quantity of zero or
            // less always fails here.
            Boolean bDataValidatedQuantity = objData.Quantity > 0;


            if (!bDataValidatedAssignTo)
            {
                bDataValidated = false;
                lblSummaryAssignTo.TextColor = Common.UserInterface.objColorFgStatus;
                lblSummaryAssignTo.BackgroundColor = Common.UserInterface.objColorBgStatus;
            }

            if (!bDataValidatedQuantity)
            {
                bDataValidated = false;
                lblSummaryQuantity.TextColor = Common.UserInterface.objColorFgStatus;
                lblSummaryQuantity.BackgroundColor = Common.UserInterface.objColorBgStatus;
            }

            if (!bDataValidated)
            {
                Common.UserInterface.Alert(strErrorMessage, true);
            }

            return bDataValidated;
        }

        /// <summary>
        /// Only flips the flag, and only after initialization. Nothing on screen is updated here.
        /// </summary>
        protected void UseDefaultQuantity_Clicked()
        {
            if (bInitialized)
            {
                UseDefaultQuantity = !UseDefaultQuantity;
            }
        }

        /// <summary>
        /// Before bInitialized is set, the flag is not flipped but its current value is still
        /// applied. The house view and the first content view swap only on the main schedule of
        /// works; in any other part only the flag changes.
        /// </summary>
        protected void ShowHouse_Clicked()
        {
            if (bInitialized)
            {
                ShowHouse = !ShowHouse;
            }

            if (ShowHouse)
            {
                if (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.MAIN_SCHEDULE_OF_WORKS)
                {
                    objScrollViewHouse.IsVisible = true;
                    objScrollViewContent1.IsVisible = false;
                }
            }
            else
            {
                if (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.MAIN_SCHEDULE_OF_WORKS)
                {
                    objScrollViewHouse.IsVisible = false;
                    objScrollViewContent1.IsVisible = true;
                }
            }
        }

        protected void ShowFilterButtons_Clicked()
        {
            // The filter rows are 44 high on iOS and 54 on Android and Windows Phone, with a
            // spacing of 2 on every platform.
            double dblHeightRowFilter = Device.OnPlatform<int>(iOS: 44, Android: 54, WinPhone: 54);
            double dblRowSpacingIfFilters = Device.OnPlatform<int>(iOS: 2, Android: 2, WinPhone: 2);

            if (bInitialized)
            {
                ShowFilterButtons = !ShowFilterButtons;
            }

            // Rows 1 to 3 of objGridListView either take the filter height or collapse to 0 as the
            // buttons hide. The grid therefore needs at least four row definitions.
            if (ShowFilterButtons)
            {
                objGridListView.RowSpacing = dblRowSpacingIfFilters;
                objGridListView.RowDefinitions[1].Height = dblHeightRowFilter;
                objGridListView.RowDefinitions[2].Height = dblHeightRowFilter;
                objGridListView.RowDefinitions[3].Height = dblHeightRowFilter;
                btnFilter1.IsVisible = true;
                btnFilter2.IsVisible = true;
                btnFilter3.IsVisible = true;

            }
            else
            {
                objGridListView.RowSpacing = 0;
                objGridListView.RowDefinitions[1].Height = 0;
                objGridListView.RowDefinitions[2].Height = 0;
                objGridListView.RowDefinitions[3].Height = 0;
                btnFilter1.IsVisible = false;
                btnFilter2.IsVisible = false;
                btnFilter3.IsVisible = false;
            }
        }

        protected async void ColumnLayout_Clicked()
        {
            // Only a choice that IsActionValid accepts is applied. Otherwise the layout stays as
            // it was and nothing is refilled.
            String strAction = await Common.UserInterface.ActionSheet_Select("CHANGE COLUMN LAYOUT", strColumnLayout1I, strColumnLayout2I, "────────────────────────────", strColumnLayout3I, strColumnLayout3T, "────────────────────────────", strColumnLayout4T, strColumnLayout5T);
            if (Common.UserInterface.IsActionValid(strAction))
            {
                ColumnLayout = strAction;

                // After objGrid1 is refilled, the navigation handler for the current part runs
                // again so the visible view uses the new layout. Parts not listed only get the
                // refill.
                objGrid1_Fill();
                if (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.MAIN_SCHEDULE_OF_WORKS)
                {
                    btnNavHouse_Clicked();
                }
                else if (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.SCHEDULE_OF_RATES)
                {
                    btnNav2_Clicked(true);
                }
                else if (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.TENDER_SCHEDULE_OF_RATES)
                {
                    btnNav3_Clicked(true);
                }
                else if (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.ADDITIONAL_WORK_SCHEDULE_OF_RATES)
                {
                    btnNav4_Clicked();
                }
            }
        }

        protected async void ThumbnailSize_Clicked()
        {
			String strAction = await Common.UserInterface.ActionSheet_Select("CHANGE SCHEDULE OF WORKS THUMBNAIL SIZE", "Tiny Size (80x60)", "Extra Small Size (100x75)", "Small Size (120x90)", "Medium Size (160x120)", "Large Size (200x150)", "Extra Large Size (240x180)", "Huge Size (300x225)");
            if (Common.UserInterface.IsActionValid(strAction))
            {
				// The chosen label text itself is stored as ThumbnailSize. The summary list is
				// refilled straight away only while amending work.
				Core.Modules.General.ThumbnailSize = strAction;
				if (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.AMENDING_WORK)
				{
    				lvSummary_Fill();
                }
            }
        }

        /// <summary>
        /// Picks one set of font sizes and row heights for large or normal text. It pushes them
        /// onto the filter, navigation, component, property-item, photo and summary controls
        /// whether or not each part is showing.
        /// </summary>
        protected void LargeText_Clicked()
        {
            if (bInitialized)
            {
                LargeText = !LargeText;
            }

            double objFontSizeHeader;
            double objFontSizeInstruction;
            double objFontSizeButton;
            double objFontSizeEntry;
            double objFontSizeEditor;
            double objFontSizeDateEntry;
            int intWidthRowSummary;
            int intHeightRow;

            if (LargeText)
            {
                objFontSizeHeader = Device.GetNamedSize(NamedSize.Large, typeof(Label));
                objFontSizeInstruction = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                objFontSizeButton = Device.GetNamedSize(NamedSize.Medium, typeof(Button));
                objFontSizeEntry = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
                objFontSizeEditor = Device.GetNamedSize(NamedSize.Medium, typeof(Editor));
                objFontSizeDateEntry = Device.GetNamedSize(NamedSize.Medium, typeof(DatePicker));
                // Large mode sizes the summary grid's first row from intWidthNavPhoto, where
                // normal mode uses 40. Input rows are 46 high in large mode and 38 in normal mode.
                intWidthRowSummary = intWidthNavPhoto;
                intHeightRow = 46;
            }
            else
            {
                objFontSizeHeader = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
                objFontSizeInstruction = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                objFontSizeButton = Device.GetNamedSize(NamedSize.Small, typeof(Button));
                objFontSizeEntry = Device.GetNamedSize(NamedSize.Small, typeof(Entry));
                objFontSizeEditor = Device.GetNamedSize(NamedSize.Small, typeof(Editor));
                objFontSizeDateEntry = Device.GetNamedSize(NamedSize.Small, typeof(DatePicker));
                intWidthRowSummary = 40;
                intHeightRow = 38;
            }

            if ((intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.AMENDING_WORK) || (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.REVIEWING_WORK) ||
                (intPartIndex == Core.Modules.WorkIXDAZO.PartIndex.VIEWING_SUMMARY))
            {
                // The summary list is rebuilt while one of these three parts is active, before the
                // other controls are resized.
                lvSummary_Fill();
            }

            btnFilter1.FontSize = objFontSizeButton;
            btnFilter2.FontSize = objFontSizeButton;
            btnFilter3.FontSize = objFontSizeButton;
            entFilter.FontSize = objFontSizeEntry;
            btnFilter.FontSize = objFontSizeButton;


            //  Set the Row height used in the grid cell-template
            foreach (var item in lstRate)
            {
                item.LargeText = LargeText;
            }

            lblCountMatching.FontSize = objFontSizeInstruction;
            lblCountRecorded.FontSize = objFontSizeInstruction;

            btnNavHouse.FontSize = objFontSizeButton;
            btnNav2.FontSize = objFontSizeButton;
            btnNav3.FontSize = objFontSizeButton;
            btnNav4.FontSize = objFontSizeButton;
            btnNavPhoto1.FontSize = objFontSizeButton;
            btnNavPhoto2.FontSize = objFontSizeButton;
            btnNavPhoto3.FontSize = objFontSizeButton;
            btnNavPhoto4.FontSize = objFontSizeButton;
            btnNavPhoto5.FontSize = objFontSizeButton;
            btnNavSummary.FontSize = objFontSizeButton;

            btnSave.FontSize = objFontSizeButton;
            btnDelete.FontSize = objFontSizeButton;
            lblProjectGroup.FontSize = objFontSizeInstruction;
            lblProjectName.FontSize = objFontSizeInstruction;
            lblSurveyMode.FontSize = objFontSizeInstruction;
            lblHeader2.FontSize = objFontSizeHeader;
            lblHeader3.FontSize = objFontSizeHeader;
            lblHeader4.FontSize = objFontSizeHeader;
            lblHeaderPhoto.FontSize = objFontSizeHeader;
            lblHeaderSummary.FontSize = objFontSizeHeader;
            lblHeaderSummaryAuth.FontSize = objFontSizeHeader;
            lblHeaderSummaryPhoto.FontSize = objFontSizeHeader;
            lblComponentId.FontSize = objFontSizeInstruction;
            lblAssignTo.FontSize = objFontSizeInstruction;
            lblDescription.FontSize = objFontSizeInstruction;
            lblUOM.FontSize = objFontSizeInstruction;
            lblUnitCost.FontSize = objFontSizeInstruction;
            lblQuantity.FontSize = objFontSizeInstruction;
            lblAdjustedQuantity.FontSize = objFontSizeInstruction;
            lblTotalCost.FontSize = objFontSizeInstruction;
            lblStatus.FontSize = objFontSizeInstruction;
            lblComments.FontSize = objFontSizeInstruction;
            btnAssignTo.FontSize = objFontSizeButton;
            entDescription.FontSize = objFontSizeEntry;
            entUOM.FontSize = objFontSizeEntry;
            entUnitCost.FontSize = objFontSizeEntry;
            entQuantity.FontSize = objFontSizeEntry;
            entAdjustedQuantity.FontSize = objFontSizeEntry;
            entTotalCost.FontSize = objFontSizeEntry;
            btnStatus.FontSize = objFontSizeButton;
            edComments.FontSize = objFontSizeEditor;
            btnComments.FontSize = objFontSizeButton;
            btnCalc0.FontSize = objFontSizeButton;
            btnCalc1.FontSize = objFontSizeButton;
            btnCalc2.FontSize = objFontSizeButton;
            btnCalc3.FontSize = objFontSizeButton;
            btnCalc4.FontSize = objFontSizeButton;
            btnCalc5.FontSize = objFontSizeButton;
            btnCalc6.FontSize = objFontSizeButton;
            btnCalc7.FontSize = objFontSizeButton;
            btnCalc8.FontSize = objFontSizeButton;
            btnCalc9.FontSize = objFontSizeButton;
            btnCalcDecimalPoint.FontSize = objFontSizeButton;
            btnCalcEquals.FontSize = objFontSizeButton;
            btnCalcPlus.FontSize = objFontSizeButton;
            btnCalcMinus.FontSize = objFontSizeButton;
            btnCalcMultiply.FontSize = objFontSizeButton;
            btnCalcDivide.FontSize = objFontSizeButton;
            btnCalcClear.FontSize = objFontSizeButton;

            lblComponentId_PI.FontSize = objFontSizeInstruction;
            lblQuestion_PI.FontSize = objFontSizeInstruction;
            lblAnswer_PI.FontSize = objFontSizeInstruction;
            lblComments_PI.FontSize = objFontSizeInstruction;
            entQuestion_PI.FontSize = objFontSizeEntry;
            entAnswer_PI.FontSize = objFontSizeEntry;
            dpAnswer_PI.FontSize = (float)objFontSizeDateEntry;
            btnToday_PI.FontSize = objFontSizeButton;
            btnAnswer_PI.FontSize = objFontSizeButton;
            edComments_PI.FontSize = objFontSizeEditor;
            btnComments_PI.FontSize = objFontSizeButton;

            btnSelectPhoto.FontSize = objFontSizeButton;
            btnCamera.FontSize = objFontSizeButton;
            lblFileName.FontSize = objFontSizeInstruction;
            lblDescriptionPhoto.FontSize = objFontSizeInstruction;
            edFileName.FontSize = objFontSizeEditor;
            entDescriptionPhoto.FontSize = objFontSizeEntry;

            btnSummaryAuth.FontSize = objFontSizeButton;
            lblSummaryDeclarationTitle.FontSize = objFontSizeInstruction;
            lblSummaryDeclaration.FontSize = objFontSizeInstruction;
            lblSummarySignedBy.FontSize = objFontSizeInstruction;
            lblSummarySignedDate.FontSize = objFontSizeInstruction;
            lblSummarySignature.FontSize = objFontSizeInstruction;
            entSummarySignedBy.FontSize = objFontSizeEntry;
            dpSummarySignedDate.FontSize = (float)objFontSizeDateEntry;
            lblSummaryComponentId.FontSize = objFontSizeInstruction;
            lblSummaryAssignTo.FontSize = objFontSizeInstruction;
            lblSummaryDescription.FontSize = objFontSizeInstruction;
            lblSummaryUOM.FontSize = objFontSizeInstruction;
            lblSummaryUnitCost.FontSize = objFontSizeInstruction;
            lblSummaryQuantity.FontSize = objFontSizeInstruction;
            lblSummaryTotalCost.FontSize = objFontSizeInstruction;
            lblSummaryComments.FontSize = objFontSizeInstruction;
            btnSummaryAssignTo.FontSize = objFontSizeButton;
            edSummaryDescription.FontSize = objFontSizeEditor;
            entSummaryUOM.FontSize = objFontSizeEntry;
            entSummaryUnitCost.FontSize = objFontSizeEntry;
            entSummaryQuantity.FontSize = objFontSizeEntry;
            entSummaryTotalCost.FontSize = objFontSizeEntry;
            edSummaryComments.FontSize = objFontSizeEditor;


            // The same row height applies to the component inputs, property-item inputs,
            // calculator keys, photo controls and summary controls.
            btnAssignTo.HeightRequest  = intHeightRow;
            entDescription.HeightRequest = intHeightRow;
            entUOM.HeightRequest = intHeightRow;
            entUnitCost.HeightRequest = intHeightRow;
            entQuantity.HeightRequest = intHeightRow;
            entAdjustedQuantity.HeightRequest = intHeightRow;
            entTotalCost.HeightRequest = intHeightRow;
            btnStatus.HeightRequest = intHeightRow;
            btnComments.HeightRequest = intHeightRow;

            entQuestion_PI.HeightRequest = intHeightRow;
            entAnswer_PI.HeightRequest = intHeightRow;
            dpAnswer_PI.HeightRequest = intHeightRow;
            btnToday_PI.HeightRequest = intHeightRow;
            btnAnswer_PI.HeightRequest = intHeightRow;
            btnComments_PI.HeightRequest = intHeightRow;

            btnCalc0.HeightRequest = intHeightRow;
            btnCalc1.HeightRequest = intHeightRow;
            btnCalc2.HeightRequest = intHeightRow;
            btnCalc3.HeightRequest = intHeightRow;
            btnCalc4.HeightRequest = intHeightRow;
            btnCalc5.HeightRequest = intHeightRow;
            btnCalc6.HeightRequest = intHeightRow;
            btnCalc7.HeightRequest = intHeightRow;
            btnCalc8.HeightRequest = intHeightRow;
            btnCalc9.HeightRequest = intHeightRow;
            btnCalcDecimalPoint.HeightRequest = intHeightRow;
            btnCalcEquals.HeightRequest = intHeightRow;
            btnCalcPlus.HeightRequest = intHeightRow;
            btnCalcMinus.HeightRequest = intHeightRow;
            btnCalcMultiply.HeightRequest = intHeightRow;
            btnCalcDivide.HeightRequest = intHeightRow;
            btnCalcClear.HeightRequest = intHeightRow;

            btnSelectPhoto.HeightRequest = intHeightRow;
            btnCamera.HeightRequest = intHeightRow;
            entDescriptionPhoto.HeightRequest = intHeightRow;
            // The summary grid's first row is set as an absolute size, unlike the HeightRequest
            // values used for the controls.
            objGridSummary.RowDefinitions[0].Height = new GridLength(intWidthRowSummary, GridUnitType.Absolute);
            btnSummaryAuth.HeightRequest = intHeightRow;
            btnSummaryAssignTo.HeightRequest = intHeightRow;
            entSummaryUOM.HeightRequest = intHeightRow;
            entSummaryUnitCost.HeightRequest = intHeightRow;
            entSummaryQuantity.HeightRequest = intHeightRow;
            entSummaryTotalCost.HeightRequest = intHeightRow;
            btnSummaryComments.HeightRequest = intHeightRow;
        }
  
        /// <summary>
        /// The flag flips only after initialization, but each rate row is always given the current
        /// value.
        /// </summary>
        protected void CellPadding_Clicked()
        {
            if (bInitialized)
            {
                CellPadding = !CellPadding;
            }

            //  Set the Row height used in the grid cell-template
            foreach (var item in lstRate)
            {
                item.CellPadding = CellPadding;
            }
        }

        /// <summary>
        /// Gives an AssignTo value a colour by its position in the module's AssignTo list. Position
        /// 0 gets objColorDralaVio, position 1 Blue, and so on, so the third entry (j = 2) gets
        /// objColorNeutral. A value not found, or found only at position 10 or later, gets index 0.
        /// If the value appears more than once within the first ten positions, the last match wins.
        /// </summary>
        protected Color FindAssignToColor(String strAssignTo)
        {
			IList<EntityLookupAssignToIXDAZO> lstAssignTo = objModule.FindAssignToList();
            Color[] listColors = { Common.UserInterface.objColorDralaVio, Color.Blue, Common.UserInterface.objColorNeutral, Color.Lime, Color.Olive, Color.Aqua, Color.Teal, Color.Fuchsia, Color.Navy, Color.Maroon };

            // maxColors is the last valid index, which is 9 for the ten colours.
            int maxColors = listColors.Length - 1;
            int intColor = 0;
            int j = 0;
            foreach (var item in lstAssignTo)
            {
                // The match is case-sensitive string equality.
                if ((strAssignTo == (string)item.AssignTo) && (j <= maxColors))
                {
                    intColor = j;
                }
                j++;
            }

            Color objReturn = listColors[intColor];
            return objReturn;
        }

        protected void lvSummary_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The row stored here is the one SaveDataReview later reviews and saves. Review is
            // enabled only when that row has a WorkId greater than 0.
            objSelectedItemSummary = lvSummary.SelectedItem as PropertySummaryCellData;
            btnSummaryReview.IsEnabled = objSelectedItemSummary.WorkId > 0;
        }

        /// <summary>
        /// Opens the review panel for the selected row: it switches to VIEWING_SUMMARY, hides the
        /// list and shows the photo panel. It then copies the row's texts into the summary controls
        /// and shows the photo. Any exception while filling the controls is reported through
        /// Alert_ErrorMessage and is not rethrown.
        /// </summary>
        private void btnSummaryReview_OnButtonClicked(object sender, EventArgs e)
        {
            PropertySummaryCellData objItem = lvSummary.SelectedItem as PropertySummaryCellData;
            // A row without a WorkId greater than 0 does nothing, which matches the button state
            // set on tap.
            if (objItem.WorkId > 0)
            {
                intPartIndex = Core.Modules.WorkIXDAZO.PartIndex.VIEWING_SUMMARY;

                objStackLayoutSummary.IsVisible = false;
            	objScrollViewSummaryPhoto.IsVisible = true;
            	
            	EnableControls();

                try
                {
                    // Currency formatting is stripped so the cost entries show plain numbers,
                    // which SaveDataReview later converts back.
                    String strUnitCost = Core.Modules.General.RemoveCurrencyFormatting(objItem.UnitCost);
                    String strTotalCost = Core.Modules.General.RemoveCurrencyFormatting(objItem.TotalCost);

                    lblSummaryComponentId.Text = "Component ID: " + objItem.ComponentId;
                    btnSummaryAssignTo.Text = objItem.AssignTo;
                    edSummaryDescription.Text = objItem.Description;
                    entSummaryUOM.Text = objItem.UOM;
                    entSummaryUnitCost.Text = strUnitCost;
                    // Quantity is text on the cell data, so it goes straight into the entry.
                    // SaveDataReview parses it back with Double.TryParse.
                    entSummaryQuantity.Text = objItem.Quantity;
                    entSummaryTotalCost.Text = strTotalCost;
                    edSummaryComments.Text = objItem.Comments;

                    GC.Collect();

                    imgSummaryPhoto.FileName = objItem.PhotoFileName;
                    // With no photo file name, the image source is cleared so the previously
                    // reviewed row's photo does not stay on screen.
                    if (!string.IsNullOrEmpty(objItem.PhotoFileName))
                    {
                        imgSummaryPhoto.Source = ImageSource.FromFile(imgSummaryPhoto.FileName);
                    }
                    else
                    {
                        imgSummaryPhoto.Source = null;
                    }

                    GC.Collect();

                }
                catch (Exception objException)
                {
                    Common.UserInterface.Alert_ErrorMessage("lvSummary_ItemTapped()", strClassName, objException.Message, objException.StackTrace);
                }
            }
        }

    }
}
