/*
 * Drives a survey page where tapping a rate item loads either a building component record or a
 * property-information question, then moves the page to one of its parts (house, details,
 * sundries, component, five photo slots or summary). The tap handler sets the shared selection
 * fields (objSelectedItem, bAppend, bShowComponentDetails), then calls LoadData, which fills
 * objData or objData_PI and calls ShowData to push them into the controls. A five-slot attachment
 * list (lstAttachment) is rebuilt for every selection and filled from stored attachments.
 * NavButtonClicked is the single place that recolours the navigation buttons, swaps visible panels
 * and selects the photo slot. Photo display runs through ShowPart, which calls SelectPhoto, then
 * ShowPhoto.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.ViewModels;

namespace DralaVio.Pages
{
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
        /// <summary>
        /// Handles a tap on a rate item and leaves the page showing it, staying on the part that
        /// was open before when the new item still allows that part.
        /// </summary>
        protected void lvWork_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Highlight selected item. Then tranfer data in to the right group.
            if (objSelectedItem != null)
            {
                // Clear the highlight on the previously selected item before replacing the
                // reference, so only one row stays highlighted.
                objSelectedItem.Selected = false;
            }
            objSelectedItem = lvRate.SelectedItem as RateIXDAZOCellData;
            objSelectedItem.Selected = true;
            // A WorkId of 0 means no stored record exists yet, so ShowData treats this as a new
            // answer and fills defaults instead of the stored answer.
            bAppend = (objSelectedItem.WorkId == 0);
            // Only items typed "Building Component" use the cost and quantity panel; every other
            // item is shown as a question with a single answer control.
            bShowComponentDetails = (objSelectedItem._Type == "Building Component");
            if (!bShowComponentDetails)
            {
                // Hide all five answer controls first so that exactly one is visible after the
                // input type is checked below.
                entAnswer_PI.IsVisible = false;
                dpAnswer_PI.IsVisible = false;
                btnToday_PI.IsVisible = false;
                swAnswer_PI.IsVisible = false;
                btnAnswer_PI.IsVisible = false;
                if (objSelectedItem.InputType == InputType.Text)
                {
                    entAnswer_PI.IsVisible = true;
                    // The keyboard is chosen from the lower-cased description, e.g. "Company
                    // Telephone Number" contains "telephone" and gets the telephone keypad.
                    string strText = objSelectedItem.Description.ToLower();
                    if (strText.Contains("telephone"))
                    {
                        entAnswer_PI.Keyboard = Keyboard.Telephone;
                    }
                    else if (strText.Contains("email"))
                    {
                        entAnswer_PI.Keyboard = Keyboard.Email;
                    }
                    else
                    {
                        entAnswer_PI.Keyboard = Keyboard.Text;
                    }
                }
                else if (objSelectedItem.InputType == InputType.Date)
                {
                    dpAnswer_PI.IsVisible = true;
                    btnToday_PI.IsVisible = true;
                }
                else if (objSelectedItem.InputType == InputType.Switch)
                {
                    swAnswer_PI.IsVisible = true;
                }
                else if (objSelectedItem.InputType == InputType.Choice)
                {
                    btnAnswer_PI.IsVisible = true;
                }
                else
                {
                    // Any input type not matched above falls back to the plain text entry.
                    entAnswer_PI.IsVisible = true;
                }
            }
            // These run before LoadData, so controls are enabled and the attachment list holds
            // five blank slots before any data is loaded into them.
            InitCalculator();
            EnableControls();
            lstPhoto_Init();    // Prepare the list of attachments.
            // In STAGE 1 only the original quantity can be edited; in any other mode only the
            // adjusted quantity can be edited.
            if (General.ProjectMode == "STAGE 1")
            {
                lblQuantity.IsEnabled = true;
                entQuantity.IsEnabled = true;
                lblAdjustedQuantity.IsEnabled = false;
                entAdjustedQuantity.IsEnabled = false;
            }
            else
            {
                lblQuantity.IsEnabled = false;
                entQuantity.IsEnabled = false;
                lblAdjustedQuantity.IsEnabled = true;
                entAdjustedQuantity.IsEnabled = true;
            }
            btnNav4.IsEnabled = true;
            // Each photo button is enabled only up to the item's limit, e.g. MaxPhotosAllowed = 3
            // enables photos 1 to 3 and disables 4 and 5.
            btnNavPhoto1.IsEnabled = objSelectedItem.MaxPhotosAllowed >= 1;
            btnNavPhoto2.IsEnabled = objSelectedItem.MaxPhotosAllowed >= 2;
            btnNavPhoto3.IsEnabled = objSelectedItem.MaxPhotosAllowed >= 3;
            btnNavPhoto4.IsEnabled = objSelectedItem.MaxPhotosAllowed >= 4;
            btnNavPhoto5.IsEnabled = objSelectedItem.MaxPhotosAllowed >= 5;
            LoadData();
            // Runs after LoadData so bShowComponentDetails has already picked which attachment
            // table to read.
            lstPhoto_Fill(objSelectedItem.WorkId);  // Load from the database
            // With the photo number at 0, the navigation below will not call SetDataPhoto, so the
            // previous item's photo fields are not saved into this item's slots.
            intSelectedPhotoNumber = 0; // Deselect displayed attachment.
            // If the open part is a photo slot the new item does not allow, fall back to the
            // component part, e.g. Photo4 open and MaxPhotosAllowed = 2 gives Component.
            if ((intPartIndex == WorkIXDAZO.PartIndex.Photo1) & (objSelectedItem.MaxPhotosAllowed < 1))
            {
                intPartIndex = WorkIXDAZO.PartIndex.Component; // Jump back to the component.
            }
            else if ((intPartIndex == WorkIXDAZO.PartIndex.Photo2) & (objSelectedItem.MaxPhotosAllowed < 2))
            {
                intPartIndex = WorkIXDAZO.PartIndex.Component; // Jump back to the component.
            }
            else if ((intPartIndex == WorkIXDAZO.PartIndex.Photo3) & (objSelectedItem.MaxPhotosAllowed < 3))
            {
                intPartIndex = WorkIXDAZO.PartIndex.Component; // Jump back to the component.
            }
            else if ((intPartIndex == WorkIXDAZO.PartIndex.Photo4) & (objSelectedItem.MaxPhotosAllowed < 4))
            {
                intPartIndex = WorkIXDAZO.PartIndex.Component; // Jump back to the component.
            }
            else if ((intPartIndex == WorkIXDAZO.PartIndex.Photo5) & (objSelectedItem.MaxPhotosAllowed < 5))
            {
                intPartIndex = WorkIXDAZO.PartIndex.Component; // Jump back to the component.
            }
            // Re-run the navigation for the current part so its panel, highlight and photo slot
            // are refreshed for the new item.
            if (intPartIndex == WorkIXDAZO.PartIndex.Photo1)
            {
                btnNavPhoto1_Clicked();
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Photo2)
            {
                btnNavPhoto2_Clicked();
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Photo3)
            {
                btnNavPhoto3_Clicked();
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Photo4)
            {
                btnNavPhoto4_Clicked();
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Photo5)
            {
                btnNavPhoto5_Clicked();
            }
            else
            {
                btnNav4_Clicked();
            }
            return;
        }

        /// <summary>
        /// Gets the record for the selected item, or makes a new one with defaults when none is
        /// stored, then displays it.
        /// </summary>
        private void LoadData()
        {
            if (bShowComponentDetails)
            {
                // Load from a database
                objData = objModule.FindData(objSelectedItem.WorkId);
                if (objData != null)
                {
                    // A stored component record with status 0 is raised to status code 101 in
                    // STAGE 1 and stays 0 in any other mode.
                    if (objData.Status == 0)
                    {
                        if (General.ProjectMode == "STAGE 1")
                        {
                            objData.Status = 101;
                        }
                        else
                        {
                            objData.Status = 0;
                        }
                    }
                }
                else
                {
                    objData = objModule.InitData();
                    if (UseDefaultQuantity && General.ProjectMode == "STAGE 1")
                    {
                        // With default quantities on in STAGE 1, a new record whose unit of
                        // measure is "NO" or "IT" in any letter case starts with a quantity of 1.
                        if (objSelectedItem.UOM.ToUpper() == "NO" | objSelectedItem.UOM.ToUpper() == "IT")
                        {
                            objData.Quantity = 1;
                        }
                    }
                    if (General.ProjectMode == "STAGE 1")
                    {
                        objData.Status = 101;
                    }
                }
                // The status button is usable only outside STAGE 1, so in STAGE 1 the status stays
                // at the value set above.
                btnStatus.IsEnabled = (General.ProjectMode != "STAGE 1");
            }
            else
            {
                // Load from a database
                objData_PI = objModule.FindDataPropertyInformation(objSelectedItem.WorkId);
                if (objData_PI == null)
                {
                    objData_PI = objModule.InitDataPropertyInformation();
                    // New answers are prefilled by matching the whole lower-cased question text
                    // exactly; a question with any other wording keeps the answer from
                    // InitDataPropertyInformation.
                    string strDescription = objSelectedItem.Description.ToLower();
                    if ((strDescription == "customer name") | (strDescription == "organisation name") | (strDescription == "who owns the property?"))
                    {
                        // These settings are used only when they are not null or empty; otherwise
                        // the answer keeps its initial value.
                        if (!string.IsNullOrEmpty(General.OrganisationName))
                        {
                            objData_PI.Answer = General.OrganisationName;
                        }
                    }
                    else if (strDescription == "customer's surveyor name" && !string.IsNullOrEmpty(General.OrganisationSurveyorName))
                    {
                        objData_PI.Answer = General.OrganisationSurveyorName;
                    }
                    else if (strDescription == "surveyor name" && !string.IsNullOrEmpty(General.SurveyorName))
                    {
                        objData_PI.Answer = General.SurveyorName;
                    }
                    else if (strDescription == "company name" && !string.IsNullOrEmpty(General.ContractorName))
                    {
                        objData_PI.Answer = General.ContractorName;
                    }
                    else if (strDescription == "company telephone number" && !string.IsNullOrEmpty(General.ContractorTelephone))
                    {
                        objData_PI.Answer = General.ContractorTelephone;
                    }
                    else if (strDescription == "company email" && !string.IsNullOrEmpty(General.ContractorEmail))
                    {
                        objData_PI.Answer = General.ContractorEmail;
                    }
                    else if (strDescription == "installation address")
                    {
                        objData_PI.Answer = objModule.Property.FormattedAddress;
                    }
                    else if (strDescription == "ownership/tenure")
                    {
                        // These two questions get fixed default answers rather than values taken
                        // from settings.
                        objData_PI.Answer = "Rented (social)";
                    }
                    else if (strDescription == "occupant's name")
                    {
                        objData_PI.Answer = "Not Provided";
                    }
                }
            }
            ShowData();
            return;
        }

        /// <summary>
        /// Copies the loaded record and the selected item into the on-screen controls; nothing is
        /// written when no item is selected.
        /// </summary>
        private void ShowData()
        {
            if (objSelectedItem != null)
            {
                if (bShowComponentDetails)
                {
                    string strAssignTo;
                    // An unrecorded assignee is replaced by DefaultAssignTo when the module has
                    // data for it, and the choice is written back to the record so it is kept.
                    if (objData.AssignTo == "(NOT RECORDED)")
                    {
                        if (objModule.HasDataForAssignTo(DefaultAssignTo))
                        {
                            strAssignTo = DefaultAssignTo;
                        }
                        else
                        {
                            strAssignTo = "(NOT RECORDED)";
                        }
                        objData.AssignTo = strAssignTo;
                    }
                    else
                    {
                        strAssignTo = objData.AssignTo;
                    }
                    lblComponentId.Text = "Component ID: " + objSelectedItem.ComponentId + " ";
                    btnAssignTo.Text = strAssignTo;
                    entDescription.Text = objSelectedItem.Description;
                    entUOM.Text = objSelectedItem.UOM;
                    // Unit cost comes from the selected item's adjusted rate, not from the stored
                    // record.
                    entUnitCost.Text = objSelectedItem.AdjustedRate.ToString();
                    // Each entry's TextChanged recalculates objData from both entries, so the
                    // record's adjusted quantity goes in before its quantity.
                    string strQuantity = objData.Quantity.ToString();
                    entAdjustedQuantity.Text = objData.AdjustedQuantity.ToString();
                    entQuantity.Text = strQuantity;
                    entTotalCost.Text = objData.TotalCost.ToString();
                    btnStatus.Text = WorkIXDAZO.StatusCodeToStatusDescription(objData.Status);
                    edComments.Text = objData.Comments;
                    if (UseDefaultQuantity)
                    {
                        // With default quantities on, the total is recalculated after the entries
                        // are filled so it matches a quantity defaulted in LoadData.
                        CalculateTotalCost();
                    }
                }
                else
                {
                    lblComponentId_PI.Text = "Information ID: " + objSelectedItem.ComponentId + " ";
                    entQuestion_PI.Text = objSelectedItem.Description;
                    // A new answer (no stored WorkId) shows the prefilled text or choice, today's
                    // date, or an off switch, depending on the input type.
                    if (bAppend)
                    {
                        if (objSelectedItem.InputType == InputType.Text)
                        {
                            entAnswer_PI.Text = objData_PI.Answer;
                        }
                        else if (objSelectedItem.InputType == InputType.Date)
                        {
                            dpAnswer_PI.Date = DateTime.Now;
                        }
                        else if (objSelectedItem.InputType == InputType.Switch)
                        {
                            swAnswer_PI.IsToggled = false;
                        }
                        else if (objSelectedItem.InputType == InputType.Choice)
                        {
                            btnAnswer_PI.Text = objData_PI.Answer;
                        }
                        else
                        {
                            entAnswer_PI.Text = "";
                        }
                    }
                    else
                    {
                        // An existing answer is read from the selected item's Answer, while the
                        // comments below come from objData_PI in both cases.
                        if(objSelectedItem.InputType == InputType.Text)
                        {
                            entAnswer_PI.Text = objSelectedItem.Answer;
                        }
                        else if (objSelectedItem.InputType == InputType.Date)
                        {
                            // DateTime.Parse throws on text that is not a date, so a stored date
                            // answer must parse under the current culture.
                            dpAnswer_PI.Date = DateTime.Parse(objSelectedItem.Answer);
                        }
                        else if (objSelectedItem.InputType == InputType.Switch)
                        {
                            // Switch answers are stored as text and converted to a boolean by
                            // General.YesNoToBoolean.
                            swAnswer_PI.IsToggled = General.YesNoToBoolean(objSelectedItem.Answer);
                        }
                        else if (objSelectedItem.InputType == InputType.Choice)
                        {
                            btnAnswer_PI.Text = objSelectedItem.Answer;
                        }
                        else
                        {
                            entAnswer_PI.Text = objSelectedItem.Answer;
                        }
                    }
                    edComments_PI.Text = objData_PI.Comments;
                }
            }
            return;
        }

        /// <summary>
        /// Replaces the attachment list with five blank slots of the kind that matches the selected
        /// item and resets the photo count to zero.
        /// </summary>
        protected void lstPhoto_Init()
        {
            lstAttachment = new List<EntityAttachment>();
            EntityAttachment objDataAttachment;
            intNumPhotos = 0;
            for (int i = 1; i <= 5; i++)
            {
                if (bShowComponentDetails)
                {
                    objDataAttachment = objModule.InitDataAttachment();
                }
                else
                {
                    objDataAttachment = objModule.InitDataAttachment_PI();
                }
                if (objSelectedItem != null)
                {
                    // Each blank slot is tied to the selected item's WorkId so a photo added later
                    // belongs to it; with no selection the reference is 0.
                    objDataAttachment.ReferenceId = objSelectedItem.WorkId;
                }
                else
                {
                    objDataAttachment.ReferenceId = 0;  // cross-reference WorkId
                }
                lstAttachment.Add(objDataAttachment);
            }
            return;
        }

        /// <summary>
        /// Copies stored attachments for a WorkId into the slots in the order they are returned,
        /// one record per slot.
        /// </summary>
        protected void lstPhoto_Fill(int intWorkId)
        {
            // Load any data from the database.
            try
            {
                // A WorkId of 0 or less has no stored record, so the slots from lstPhoto_Init stay
                // blank.
                if (intWorkId > 0)   // For new instances, there should not be any detail records.
                {
                    IList<EntityAttachment> lstDataAttachment;
                    if (bShowComponentDetails)
                    {
                        lstDataAttachment = objModule.FindAttachments(intWorkId);
                    }
                    else
                    {
                        lstDataAttachment = objModule.FindAttachments_PI(intWorkId);
                    }
                    int intNumber = lstDataAttachment.Count;
                    int intIndex = 0;
                    // Re-initialising here empties the slots and resets intNumPhotos to 0 before
                    // counting the records copied.
                    lstPhoto_Init();
                    foreach (EntityAttachment objRecord in lstDataAttachment)
                    {
                        lstAttachment[intIndex].AttachmentId = objRecord.AttachmentId;
                        lstAttachment[intIndex].PropertyId = objRecord.PropertyId;
                        lstAttachment[intIndex].FileName = objRecord.FileName;
                        lstAttachment[intIndex].Description = objRecord.Description;
                        lstAttachment[intIndex].Show = objRecord.Show;
                        lstAttachment[intIndex].FileType = objRecord.FileType;
                        lstAttachment[intIndex].ReferenceId = objRecord.ReferenceId;
                        lstAttachment[intIndex].CreatedOn = objRecord.CreatedOn;
                        lstAttachment[intIndex].IsDeleted = objRecord.IsDeleted;
                        if (bShowComponentDetails)
                        {
                            // The attachment type is set from the item kind, not copied from the
                            // stored record.
                            lstAttachment[intIndex].AttachmentType = "Project - Building Components";
                        }
                        else
                        {
                            lstAttachment[intIndex].AttachmentType = "Project - Property Information";
                        }
                        // Freshly loaded slots are marked unchanged.
                        lstAttachment[intIndex].DataChanged = false;
                        intIndex++; // index for the attachment list.
                        intNumPhotos++; // Number of photos
                        // At most five records are copied, e.g. seven stored attachments fill
                        // slots 1 to 5 and the other two are not loaded.
                        if (intNumPhotos >= 5) break; // Exit from loop if there is no space left in the attachment list.
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while reading is shown as an error alert instead of being thrown to
                // the tap handler.
                UserInterface.Alert_ErrorMessage("lstPhoto_Fill()", strClassName, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Resets the photo control to an empty attachment with no image.
        /// </summary>
        protected void InitPhoto()
        {
            imgPhoto.AttachmentId = 0;
            imgPhoto.FileName = "";
            imgPhoto.Description = "";
            imgPhoto.ReferenceId = 0;
            imgPhoto.Source = null;
            return;
        }

        /// <summary>
        /// Loads the selected photo slot's fields into the photo control; photo numbers are
        /// 1-based, so photo 3 reads slot index 2.
        /// </summary>
        protected void SelectPhoto()
        {
            int intIndex = intSelectedPhotoNumber - 1;
            if (intPartIndex != WorkIXDAZO.PartIndex.Summary)
            {
                if (intSelectedPhotoNumber > 0)
                {
                    imgPhoto.AttachmentId = lstAttachment[intIndex].AttachmentId;
                    imgPhoto.FileName = lstAttachment[intIndex].FileName;
                    imgPhoto.Description = lstAttachment[intIndex].Description;
                    imgPhoto.ReferenceId = lstAttachment[intIndex].ReferenceId;
                    // The image source is cleared here and loaded by ShowPhoto from the file name.
                    imgPhoto.Source = null;
                }
                else
                {
                    InitPhoto();
                }
            }
            return;
        }

        /// <summary>
        /// Shows the photo control's fields and image; it relies on SelectPhoto having filled the
        /// control first, and does nothing on the summary part or with no photo selected.
        /// </summary>
        protected void ShowPhoto()
        {
            if (intPartIndex != WorkIXDAZO.PartIndex.Summary)
            {
                if (intSelectedPhotoNumber > 0)
                {
                    // An empty slot gets a generated description, e.g. component "Roof" in slot 2
                    // gives "ROOF (2)".
                    if ((imgPhoto.AttachmentId == 0) | (imgPhoto.FileName == ""))
                    {
                        imgPhoto.Description = FormatAttachmentDescription(intSelectedPhotoNumber, objSelectedItem.Description);
                    }
                    try
                    {
                        edFileName.Text = imgPhoto.FileName;
                        entDescriptionPhoto.Text = imgPhoto.Description;
                        // A full garbage collection is forced on both sides of the image swap.
                        GC.Collect();
                        if (imgPhoto.FileName != string.Empty)
                        {
                            // The image is loaded from the file only when a file name is set; an
                            // empty name leaves no image.
                            imgPhoto.Source = ImageSource.FromFile(imgPhoto.FileName);
                        }
                        else
                        {
                            imgPhoto.Source = null;
                        }
                        GC.Collect();
                    }
                    catch (Exception ex)
                    {
                        UserInterface.Alert_ErrorMessage("ShowPhoto()", strClassName, ex.Message, ex.StackTrace);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Shows the photo control's current file name and description in the entries and removes
        /// the image.
        /// </summary>
        protected void ClearPhoto()
        {
            try
            {
                edFileName.Text = imgPhoto.FileName;
                entDescriptionPhoto.Text = imgPhoto.Description;
                GC.Collect();
                imgPhoto.Source = null;
                GC.Collect();
            }
            catch (Exception ex)
            {
                UserInterface.Alert_ErrorMessage("ClearPhoto()", strClassName, ex.Message, ex.StackTrace);
            }
            return;
        }

        protected void ChangeTitlePhoto()
        {
            if (intSelectedPhotoNumber > 0)
            {
                lblHeaderPhoto.Text = "Photographic Record (" + intSelectedPhotoNumber + ")";
            }
        }

        /// <summary>
        /// Builds a photo description from the upper-cased component description and the 1-based
        /// slot number in brackets.
        /// </summary>
        protected string FormatAttachmentDescription(int intInstance, string strComponentDescription)
        {
            return strComponentDescription.ToUpper() + " (" + intInstance.ToString() + ")";
        }

        /// <summary>
        /// Displays the current photo slot, or a blank photo when the photo number is 0; InitPhoto
        /// must run before ClearPhoto so the cleared values are the ones shown.
        /// </summary>
        protected void ShowPart()
        {
            if (intSelectedPhotoNumber == 0)
            {
                InitPhoto();
                ClearPhoto();
            }
            else
            {
                ChangeTitlePhoto();
                SelectPhoto();
                ShowPhoto();
            }
        }

        /// <summary>
        /// Saves the photo being shown before switching, then shows the new slot; a part number of
        /// 0 means no photo.
        /// </summary>
        protected void GotoPart_Clicked(int intPart, ref ButtonEx btnSelected)
        {
            // Saving is required in certain circumstances.
            if (intSelectedPhotoNumber > 0)
            {
                // SetDataPhoto runs while intSelectedPhotoNumber still names the old slot.
                SetDataPhoto();
            }
            intSelectedPhotoNumber = intPart;
            ShowPart();
        }

        /// <summary>
        /// Switches the page to a part: restyles every navigation button, hides every panel,
        /// highlights the chosen button and shows its panel, then selects the matching photo slot.
        /// </summary>
        private void NavButtonClicked(WorkIXDAZO.PartIndex intIndex, ref ButtonEx btnNav, ref ScrollView objScrollViewNew)
        {
            Color objColorFg = UserInterface.objColorFgButton;
            Color objColorBg = UserInterface.objColorBgButton;
            // The photo number is the part index minus 3; results outside 0 to 5 become 0 (no
            // photo), e.g. an index value of 5 gives 2 and a value of 10 gives 0.
            int intValue = ((short)intIndex - 3);
            if (intValue < 0)
            {
                intValue = 0;
            }
            else if (intValue > 5)
            {
                intValue = 0;
            }
            // intPartIndex must be set before GotoPart_Clicked, because SelectPhoto and ShowPhoto
            // check it for the summary part.
            intPartIndex = intIndex;
            // Every button is reset to the normal colours so the chosen one is the only one
            // highlighted.
            btnNavHouse.TextColor = objColorFg;
            btnNavHouse.BackgroundColor = objColorBg;
            btnNav2.TextColor = objColorFg;
            btnNav2.BackgroundColor = objColorBg;
            btnNav3.TextColor = objColorFg;
            btnNav3.BackgroundColor = objColorBg;
            btnNav4.TextColor = objColorFg;
            btnNav4.BackgroundColor = objColorBg;
            btnNavPhoto1.TextColor = objColorFg;
            btnNavPhoto1.BackgroundColor = objColorBg;
            btnNavPhoto2.TextColor = objColorFg;
            btnNavPhoto2.BackgroundColor = objColorBg;
            btnNavPhoto3.TextColor = objColorFg;
            btnNavPhoto3.BackgroundColor = objColorBg;
            btnNavPhoto4.TextColor = objColorFg;
            btnNavPhoto4.BackgroundColor = objColorBg;
            btnNavPhoto5.TextColor = objColorFg;
            btnNavPhoto5.BackgroundColor = objColorBg;
            btnNavSummary.TextColor = objColorFg;
            btnNavSummary.BackgroundColor = objColorBg;
            objScrollViewHouse.IsVisible = false;
            objScrollViewContent1.IsVisible = false;
            objScrollViewContent2.IsVisible = false;
            objScrollViewContent3.IsVisible = false;
            objScrollViewContent4.IsVisible = false;
            objScrollViewContent4_PI.IsVisible = false;
            objScrollViewPhoto.IsVisible = false;
            objStackLayoutSummary.IsVisible = false;
            objStackLayoutSummaryAuth.IsVisible = false;
            objScrollViewSummaryPhoto.IsVisible = false;
            btnNav.TextColor = UserInterface.objColorFgSelected;
            btnNav.BackgroundColor = UserInterface.objColorBgSelected;
            // The summary part hides the left stack and shows the summary layout; the panel passed
            // in is not shown in that case.
            if (intPartIndex == WorkIXDAZO.PartIndex.Summary)
            {
                objStackLayoutLeft.IsVisible = false;
                objStackLayoutSummary.IsVisible = true;
            }
            else
            {
                objStackLayoutLeft.IsVisible = true;
                objScrollViewNew.IsVisible = true;
            }
            GotoPart_Clicked(intValue, ref btnNav);
            // Controls are enabled again after the part and photo slot change.
            EnableControls();
        }

        /// <summary>
        /// Opens the house part, using the house panel when ShowHouse is set and the first content
        /// panel otherwise.
        /// </summary>
        protected void btnNavHouse_Clicked()
        {
            // Each navigation handler rebuilds the summary list first, so no summary selection or
            // photo carries over into another part.
            lvSummary_Clear();
            if (ShowHouse)
            {
                NavButtonClicked(WorkIXDAZO.PartIndex.House, ref btnNavHouse, ref objScrollViewHouse);
            }
            else
            {
                NavButtonClicked(WorkIXDAZO.PartIndex.House, ref btnNavHouse, ref objScrollViewContent1);
            }
            // Scrolling to the top is done only once bInitialized is set; the scroll call is not
            // awaited.
            if (bInitialized)
            {
                if (ShowHouse)
                {
                    objScrollViewHouse.ScrollToAsync(0, 0, false);
                }
                else
                {
                    objScrollViewContent1.ScrollToAsync(0, 0, false);
                }
            }
        }

        /// <summary>
        /// Opens the details part; callers can pass false to keep the panel's scroll position.
        /// </summary>
        protected void btnNav2_Clicked(bool bScrollToTop = true)
        {
            lvSummary_Clear();
            NavButtonClicked(WorkIXDAZO.PartIndex.Details, ref btnNav2, ref objScrollViewContent2);
            if (bInitialized & bScrollToTop)
            {
                objScrollViewContent2.ScrollToAsync(0, 0, false);
            }
        }

        protected void btnNav3_Clicked(bool bScrollToTop = true)
        {
            lvSummary_Clear();
            NavButtonClicked(WorkIXDAZO.PartIndex.Sundries, ref btnNav3, ref objScrollViewContent3);
            if (bInitialized & bScrollToTop)
            {
                objScrollViewContent3.ScrollToAsync(0, 0, false);
            }
        }

        /// <summary>
        /// Opens the component part, using the property-information panel when the selected item is
        /// a question rather than a building component.
        /// </summary>
        protected void btnNav4_Clicked()
        {
            lvSummary_Clear();
            if (bShowComponentDetails)
            {
                NavButtonClicked(WorkIXDAZO.PartIndex.Component, ref btnNav4, ref objScrollViewContent4);
                if (bInitialized)
                {
                    objScrollViewContent4.ScrollToAsync(0, 0, false);
                }
            }
            else
            {
                NavButtonClicked(WorkIXDAZO.PartIndex.Component, ref btnNav4, ref objScrollViewContent4_PI);
                if (bInitialized)
                {
                    objScrollViewContent4_PI.ScrollToAsync(0, 0, false);
                }
            }
        }

        /// <summary>
        /// Each photo button opens the one shared photo panel; the part index passed picks which of
        /// the five slots is shown.
        /// </summary>
        protected void btnNavPhoto1_Clicked()
        {
            lvSummary_Clear();
            NavButtonClicked(WorkIXDAZO.PartIndex.Photo1, ref btnNavPhoto1, ref objScrollViewPhoto);
            if (bInitialized)
            {
                objScrollViewPhoto.ScrollToAsync(0, 0, false);
            }
        }

        protected void btnNavPhoto2_Clicked()
        {
            lvSummary_Clear();
            NavButtonClicked(WorkIXDAZO.PartIndex.Photo2, ref btnNavPhoto2, ref objScrollViewPhoto);
            if (bInitialized)
            {
                objScrollViewPhoto.ScrollToAsync(0, 0, false);
            }
        }
        protected void btnNavPhoto3_Clicked()
        {
            lvSummary_Clear();
            NavButtonClicked(WorkIXDAZO.PartIndex.Photo3, ref btnNavPhoto3, ref objScrollViewPhoto);
            if (bInitialized)
            {
                objScrollViewPhoto.ScrollToAsync(0, 0, false);
            }
        }
        protected void btnNavPhoto4_Clicked()
        {
            lvSummary_Clear();
            NavButtonClicked(WorkIXDAZO.PartIndex.Photo4, ref btnNavPhoto4, ref objScrollViewPhoto);
            if (bInitialized)
            {
                objScrollViewPhoto.ScrollToAsync(0, 0, false);
            }
        }
        protected void btnNavPhoto5_Clicked()
        {
            lvSummary_Clear();
            NavButtonClicked(WorkIXDAZO.PartIndex.Photo5, ref btnNavPhoto5, ref objScrollViewPhoto);
            if (bInitialized)
            {
                objScrollViewPhoto.ScrollToAsync(0, 0, false);
            }
        }

        /// <summary>
        /// Replaces the summary list view with a new empty one and clears the summary photo and
        /// selection.
        /// </summary>
        protected void lvSummary_Clear()
        {
            GC.Collect();

            objSelectedItemSummary = null;

            // List of summary records.
            DataTemplate objDataTemplate = new DataTemplate(typeof(PropertySummaryCell));
            lstSummary = new ObservableCollection<PropertySummaryCellData>();
            if (lvSummary != null)
            {
                // The tap handler is removed from the old list view before it leaves the grid, so
                // only the new view raises summary taps.
                lvSummary.ItemTapped -= lvSummary_ItemTapped;
                objGridSummary.Children.Remove(lvSummary);
            }
            lvSummary = UserInterface.CreateListView(ListViewCachingStrategy.RetainElement);
            lvSummary.ItemTemplate = objDataTemplate;
            lvSummary.ItemTapped += lvSummary_ItemTapped;
            // The new list view spans grid columns 0 to 2 in the row held by
            // intRowListViewSummary.
            objGridSummary.Children.Add(lvSummary, 0, 2, intRowListViewSummary, intRowListViewSummary + 1);

            // Clear any photo.
            imgSummaryPhoto.Source = null;
            GC.Collect();
        }
    }
}
