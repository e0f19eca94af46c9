/*
 * Handles the white goods assessment page's photo, signature, save and email actions, turning the
 * on-screen controls into the module's data and attachment records. The two photo handlers map a
 * button's ClassId and Name to one appliance's photo slot, then fill that slot's file-name editor
 * and image control from the media helpers. Saving runs SetData and SetDataPhotos to copy the
 * controls into objData and lstAttachment, validates, writes a redrawn tenant signature as a PNG
 * when bChangeSignature is set, and saves the module record before each attachment. A successful
 * save may flag the address list to refresh its selected item, then pops the page.
 */
using DralaVio.Access.Entities;
using DralaVio.Common;
using static DralaVio.Core.Modules.WhiteGoods;
using SignaturePad.Forms;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaVio.Pages
{
	public partial class ModuleWhiteGoods : ContentPage
    {

        /// <summary>
        /// Lets the user choose an existing picture for one of eighteen photo slots: six appliances
        /// with three slots each. The button's ClassId picks the appliance and its Name picks the
        /// slot. The slot's description, file-name editor and image control are gathered first, and
        /// are filled only once a file path comes back.
        /// </summary>
        private async void btnSelectPhoto_OnButtonClicked(object sender, EventArgs e)
        {
            // The cast expects a ButtonEx sender; any other control type wired to this handler
            // throws InvalidCastException here.
            var objbtn = (ButtonEx)sender;

            // ClassId and Name carry the part and the slot as plain strings, so the matching below
            // is exact and case-sensitive.
            var strClassID = objbtn.ClassId;
            var strName = objbtn.Name;

            // The description is read from the entry now, before the picker opens, so text typed
            // while the picker is open is not stored on the image control.
            var strDescription = "";
            EditorEx edPhotoFileName = null;
            // Both controls stay null until a branch runs; every path through the branches below
            // ends in an assignment, so both are set before the await.
            ImageEx imgPhoto = null;

            // ClassId is compared with the enum member's name as text, e.g. a button whose ClassId
            // is "DishWasher" matches PartIndex.DishWasher.ToString().
            if (strClassID == PartIndex.Cooker.ToString())
            {
                // Names "1" and "2" pick the first two slots; any other Name, including null or
                // empty, falls through to slot 3.
                if (strName == "1")
                {
                    strDescription = entCooker_PhotoDescription1.Text;
                    edPhotoFileName = edCooker_PhotoFileName1;
                    imgPhoto = imgCooker_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entCooker_PhotoDescription2.Text;
                    edPhotoFileName = edCooker_PhotoFileName2;
                    imgPhoto = imgCooker_Photo2;
                }
                else
                {
                    strDescription = entCooker_PhotoDescription3.Text;
                    edPhotoFileName = edCooker_PhotoFileName3;
                    imgPhoto = imgCooker_Photo3;
                }
            }
            else if (strClassID == PartIndex.DishWasher.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entDishWasher_PhotoDescription1.Text;
                    edPhotoFileName = edDishWasher_PhotoFileName1;
                    imgPhoto = imgDishWasher_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entDishWasher_PhotoDescription2.Text;
                    edPhotoFileName = edDishWasher_PhotoFileName2;
                    imgPhoto = imgDishWasher_Photo2;
                }
                else
                {
                    strDescription = entDishWasher_PhotoDescription3.Text;
                    edPhotoFileName = edDishWasher_PhotoFileName3;
                    imgPhoto = imgDishWasher_Photo3;
                }
            }
            else if (strClassID == PartIndex.FridgeFreezer.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entFridgeFreezer_PhotoDescription1.Text;
                    edPhotoFileName = edFridgeFreezer_PhotoFileName1;
                    imgPhoto = imgFridgeFreezer_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entFridgeFreezer_PhotoDescription2.Text;
                    edPhotoFileName = edFridgeFreezer_PhotoFileName2;
                    imgPhoto = imgFridgeFreezer_Photo2;
                }
                else
                {
                    strDescription = entFridgeFreezer_PhotoDescription3.Text;
                    edPhotoFileName = edFridgeFreezer_PhotoFileName3;
                    imgPhoto = imgFridgeFreezer_Photo3;
                }
            }
            else if (strClassID == PartIndex.SeparateFreezer.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entSeparateFreezer_PhotoDescription1.Text;
                    edPhotoFileName = edSeparateFreezer_PhotoFileName1;
                    imgPhoto = imgSeparateFreezer_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entSeparateFreezer_PhotoDescription2.Text;
                    edPhotoFileName = edSeparateFreezer_PhotoFileName2;
                    imgPhoto = imgSeparateFreezer_Photo2;
                }
                else
                {
                    strDescription = entSeparateFreezer_PhotoDescription3.Text;
                    edPhotoFileName = edSeparateFreezer_PhotoFileName3;
                    imgPhoto = imgSeparateFreezer_Photo3;
                }
            }
            else if (strClassID == PartIndex.WashingMachine.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entWashingMachine_PhotoDescription1.Text;
                    edPhotoFileName = edWashingMachine_PhotoFileName1;
                    imgPhoto = imgWashingMachine_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entWashingMachine_PhotoDescription2.Text;
                    edPhotoFileName = edWashingMachine_PhotoFileName2;
                    imgPhoto = imgWashingMachine_Photo2;
                }
                else
                {
                    strDescription = entWashingMachine_PhotoDescription3.Text;
                    edPhotoFileName = edWashingMachine_PhotoFileName3;
                    imgPhoto = imgWashingMachine_Photo3;
                }
            }
            else
            {
                // Any ClassId that matched none of the five earlier parts, including null, lands
                // here and is treated as the tumble dryer.
                if (strName == "1")
                {
                    strDescription = entTumbleDryer_PhotoDescription1.Text;
                    edPhotoFileName = edTumbleDryer_PhotoFileName1;
                    imgPhoto = imgTumbleDryer_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entTumbleDryer_PhotoDescription2.Text;
                    edPhotoFileName = edTumbleDryer_PhotoFileName2;
                    imgPhoto = imgTumbleDryer_Photo2;
                }
                else
                {
                    strDescription = entTumbleDryer_PhotoDescription3.Text;
                    edPhotoFileName = edTumbleDryer_PhotoFileName3;
                    imgPhoto = imgTumbleDryer_Photo3;
                }
            }

            // The helper receives the target image control and 180f; the take-photo handler passes
            // 0f in the same position. The returned string is used as the full path of the chosen
            // file.
            var strLongFileName = await UserInterface.CrossMedia_SelectPhoto(imgPhoto, 180f);

            // On a null or whitespace result the slot is left exactly as it was: earlier file
            // name, image size and description stay in place.
            if (!string.IsNullOrWhiteSpace(strLongFileName))
            {
                // Setting the editor text is what makes the photo part of the next save, because
                // SetDataPhotos builds attachments only from non-blank file-name editors.
                edPhotoFileName.Text = strLongFileName;
                // The height request is the width request scaled by the factor returned for the
                // file; with a width request of 180 and a factor of 0.75 the height request
                // becomes 135.
                imgPhoto.HeightRequest = imgPhoto.WidthRequest * UserInterface.GetImageAspectRatioV(strLongFileName);
                // FileName and Description on the image control feed imgPhoto_Tapped, which shows
                // them in the selected-photo grid.
                imgPhoto.FileName = strLongFileName;
                imgPhoto.Description = strDescription;
            }
        }

        /// <summary>
        /// Uses the same slot lookup as btnSelectPhoto_OnButtonClicked, but the file comes from the
        /// camera helper instead of the picker. A change to the slot mapping has to be made in both
        /// handlers and in SetDataPhotos, which reads the same eighteen sets of controls.
        /// </summary>
        private async void btnTakePhoto_OnButtonClicked(object sender, EventArgs e)
        {
            var objbtn = (ButtonEx)sender;

            var strClassID = objbtn.ClassId;
            var strName = objbtn.Name;

            var strDescription = "";
            EditorEx edPhotoFileName = null;
            ImageEx imgPhoto = null;

            // The fallback rules match the select handler: an unknown ClassId means tumble dryer,
            // and a Name other than "1" or "2" means slot 3.
            if (strClassID == PartIndex.Cooker.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entCooker_PhotoDescription1.Text;
                    edPhotoFileName = edCooker_PhotoFileName1;
                    imgPhoto = imgCooker_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entCooker_PhotoDescription2.Text;
                    edPhotoFileName = edCooker_PhotoFileName2;
                    imgPhoto = imgCooker_Photo2;
                }
                else
                {
                    strDescription = entCooker_PhotoDescription3.Text;
                    edPhotoFileName = edCooker_PhotoFileName3;
                    imgPhoto = imgCooker_Photo3;
                }
            }
            else if (strClassID == PartIndex.DishWasher.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entDishWasher_PhotoDescription1.Text;
                    edPhotoFileName = edDishWasher_PhotoFileName1;
                    imgPhoto = imgDishWasher_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entDishWasher_PhotoDescription2.Text;
                    edPhotoFileName = edDishWasher_PhotoFileName2;
                    imgPhoto = imgDishWasher_Photo2;
                }
                else
                {
                    strDescription = entDishWasher_PhotoDescription3.Text;
                    edPhotoFileName = edDishWasher_PhotoFileName3;
                    imgPhoto = imgDishWasher_Photo3;
                }
            }
            else if (strClassID == PartIndex.FridgeFreezer.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entFridgeFreezer_PhotoDescription1.Text;
                    edPhotoFileName = edFridgeFreezer_PhotoFileName1;
                    imgPhoto = imgFridgeFreezer_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entFridgeFreezer_PhotoDescription2.Text;
                    edPhotoFileName = edFridgeFreezer_PhotoFileName2;
                    imgPhoto = imgFridgeFreezer_Photo2;
                }
                else
                {
                    strDescription = entFridgeFreezer_PhotoDescription3.Text;
                    edPhotoFileName = edFridgeFreezer_PhotoFileName3;
                    imgPhoto = imgFridgeFreezer_Photo3;
                }
            }
            else if (strClassID == PartIndex.SeparateFreezer.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entSeparateFreezer_PhotoDescription1.Text;
                    edPhotoFileName = edSeparateFreezer_PhotoFileName1;
                    imgPhoto = imgSeparateFreezer_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entSeparateFreezer_PhotoDescription2.Text;
                    edPhotoFileName = edSeparateFreezer_PhotoFileName2;
                    imgPhoto = imgSeparateFreezer_Photo2;
                }
                else
                {
                    strDescription = entSeparateFreezer_PhotoDescription3.Text;
                    edPhotoFileName = edSeparateFreezer_PhotoFileName3;
                    imgPhoto = imgSeparateFreezer_Photo3;
                }
            }
            else if (strClassID == PartIndex.WashingMachine.ToString())
            {
                if (strName == "1")
                {
                    strDescription = entWashingMachine_PhotoDescription1.Text;
                    edPhotoFileName = edWashingMachine_PhotoFileName1;
                    imgPhoto = imgWashingMachine_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entWashingMachine_PhotoDescription2.Text;
                    edPhotoFileName = edWashingMachine_PhotoFileName2;
                    imgPhoto = imgWashingMachine_Photo2;
                }
                else
                {
                    strDescription = entWashingMachine_PhotoDescription3.Text;
                    edPhotoFileName = edWashingMachine_PhotoFileName3;
                    imgPhoto = imgWashingMachine_Photo3;
                }
            }
            else
            {
                if (strName == "1")
                {
                    strDescription = entTumbleDryer_PhotoDescription1.Text;
                    edPhotoFileName = edTumbleDryer_PhotoFileName1;
                    imgPhoto = imgTumbleDryer_Photo1;
                }
                else if (strName == "2")
                {
                    strDescription = entTumbleDryer_PhotoDescription2.Text;
                    edPhotoFileName = edTumbleDryer_PhotoFileName2;
                    imgPhoto = imgTumbleDryer_Photo2;
                }
                else
                {
                    strDescription = entTumbleDryer_PhotoDescription3.Text;
                    edPhotoFileName = edTumbleDryer_PhotoFileName3;
                    imgPhoto = imgTumbleDryer_Photo3;
                }
            }

            // Passes 0f where the select handler passes 180f; a blank returned path leaves the
            // slot untouched.
            var strLongFileName = await UserInterface.CrossMedia_TakePhoto(imgPhoto, 0f);

            if (!string.IsNullOrWhiteSpace(strLongFileName))
            {
                // From here on the steps mirror the select handler, so both sources leave the slot
                // in the same state for saving and for tapping.
                edPhotoFileName.Text = strLongFileName;
                imgPhoto.HeightRequest = imgPhoto.WidthRequest * UserInterface.GetImageAspectRatioV(strLongFileName);
                imgPhoto.FileName = strLongFileName;
                imgPhoto.Description = strDescription;
            }
        }

        /// <summary>
        /// Opens a full view of a photo when its thumbnail is tapped. Nothing happens for an image
        /// control whose FileName is blank, so an empty slot never opens the view.
        /// </summary>
        protected void imgPhoto_Tapped(object sender, EventArgs e)
        {
            var objImage = (ImageEx)sender;

            var strClassID = objImage.ClassId;
            var strName = objImage.Name;

            if (!string.IsNullOrWhiteSpace(objImage.FileName))
            {
                // HideGrids runs first so the selected-photo grid is the only one made visible; it
                // is then filled from the tapped control.
                this.HideGrids();
                objGridPhotoSelected.IsVisible = true;
                edPhotoFileNameSelected.Text = objImage.FileName;
                // This shows the description stored on the image control when the photo was
                // chosen, not the entry's current text, which SetDataPhotos reads at save time.
                entPhotoDescriptionSelected.Text = objImage.Description;
                // The preview is loaded straight from the stored path on disk.
                imgPhotoSelected.Source = ImageSource.FromFile(objImage.FileName);
            }
        }

        /// <summary>
        /// Switches from the stored signature image to the drawing pad. Setting bChangeSignature
        /// makes SaveData write the pad's contents to a PNG; while the flag is false, no signature
        /// file is written on save.
        /// </summary>
        protected void btnClearSignature_OnButtonClicked(object sender, EventArgs e)
        {
            this.bChangeSignature = true;
            imgTenantSignature.Source = null;
            imgTenantSignature.IsVisible = false;
            btnClearSignature.IsVisible = false;
            objTenantSignature.IsVisible = true;
        }

        /// <summary>
        /// Leaves the page only when SaveData returns true; when validation fails the page stays
        /// open with the user's input intact.
        /// </summary>
        protected async void btnSave_OnButtonClicked(object sender, EventArgs e)
        {
            var bOK = await SaveData();

            if (bOK)
            {
                // When the address list shows statistics, the refresh flag is raised and, if a
                // master page exists, its selected row is asked to refresh at once.
                if (DralaVio.Core.Modules.General.AddressListShowStats)
                {
                    DralaVio.Core.Modules.General.AddressListRefresh_SelectedItem = true;

                    if (DralaVio.Common.UserInterface.MasterPage != null)
                        DralaVio.Common.UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                }

                // PopAsync comes last, so the previous page is shown only after the save and the
                // list refresh have both run.
                await this.Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Email is not implemented on this page; the button only raises the work-in-progress
        /// alert.
        /// </summary>
        protected void btnEmail_OnButtonClicked(object sender, EventArgs e)
        {
            UserInterface.Alert_WorkInProgress();
        }

        /// <summary>
        /// Copies the form into the module, validates it and persists it, returning whether
        /// validation passed. Both copy steps run before ValidateData so validation sees the
        /// current screen values; nothing is written to storage or to the shared names unless it
        /// passes.
        /// </summary>
        private async Task<bool> SaveData()
        {
            var strFileName = "";
            var bOK = true;

            SetData();
            SetDataPhotos();

            bOK = ValidateData();

            if (bOK)
            {
                // A signature file is written only after the user cleared the old signature;
                // otherwise objData keeps whatever TenantSignatureFilename it already had.
                if (this.bChangeSignature)
                {
                    // The file name is fixed per property through the UPRN, e.g. a UPRN of 1234
                    // gives WhiteGoodsAssessment_TenantsSignature_1234.png in the app images
                    // folder, so a new signature for the same property replaces the earlier file.
                    strFileName = UserInterface.GetFolderPathAppImages() + "/WhiteGoodsAssessment_TenantsSignature_" + objModule.Property.UPRN + ".png";
                    objData.TenantSignatureFilename = strFileName;
                    // SetData already pushed objData before this file name was known, so it is
                    // pushed again to carry TenantSignatureFilename into the module before
                    // objModule.SaveData runs.
                    objModule.SetData(objData);

                    // Save image
                    UserInterface.FolderCreateAppImages();
                    // The folder is created and any earlier file at this path removed before the
                    // new stream is saved under the same name.
                    UserInterface.FileDelete(strFileName);
                    // The pad's drawing is taken as a PNG stream, matching the .png name built
                    // above.
                    var image = await objTenantSignature.GetImageStreamAsync(SignatureImageFormat.Png, true, true);
                    UserInterface.SaveImageStream(@strFileName, image);
                }

                // The surveyor and organisation names are also kept in static state on General,
                // which outlives this page.
                DralaVio.Core.Modules.General.SurveyorName = entSurveyorName.Text;
                DralaVio.Core.Modules.General.OrganisationName = entOrganisationName.Text;

                // The module record is saved before the attachments; SaveDataPhotos then walks the
                // list that SetDataPhotos built earlier in this same call.
                objModule.SaveData();

                SaveDataPhotos();
            }

            return bOK;
        }

        /// <summary>
        /// Persists each attachment gathered by SetDataPhotos, in list order.
        /// objModule.AttachmentId is set from the entry just before each SaveDataAttachment call,
        /// so the module handles one attachment at a time.
        /// </summary>
        private void SaveDataPhotos()
        {
            foreach (var obj in lstAttachment)
            {
                // The local copy is required because C# doesn't allow a foreach iteration variable
                // to be passed by ref.
                var objAttachment = obj;
                objModule.AttachmentId = objAttachment.AttachmentId;
                objModule.SaveDataAttachment(ref objAttachment);
            }
        }

        /// <summary>
        /// Copies every field on the form into objData and hands it to the module. Each appliance
        /// contributes the same nine values, copied whether or not its Present switch is on, so
        /// turning a switch off leaves that appliance's details in objData.
        /// </summary>
        private void SetData()
        {
            // The surveyor and organisation names copied here are the same entries that SaveData
            // later stores on General.
            objData.SurveyorName = entSurveyorName.Text;
            objData.OrganisationName = entOrganisationName.Text;
            objData.TenantName = entTenantName.Text;
            objData.TenantTelephone = entTenantTelephone.Text;
            objData.TenantEmail = entTenantEmail.Text;

            // Present comes from the switch, the purchase date from the date picker, and both
            // warranty values from the Text of their buttons rather than from entries.
            objData.Cooker_Present = swCooker_Present.IsToggled;
            objData.Cooker_Manufacturer = entCooker_Manufacturer.Text;
            objData.Cooker_Model = entCooker_Model.Text;
            objData.Cooker_PurchaseDate = dpCooker_PurchaseDate.Date;
            objData.Cooker_WarrantyPeriod = btnCooker_WarrantyPeriod.Text;
            objData.Cooker_ExtendedWarrantyPeriod = btnCooker_ExtendedWarrantyPeriod.Text;
            objData.Cooker_RepairsDuringLastYear = entCooker_RepairsDuringLastYear.Text;
            objData.Cooker_DentsAndScratches = entCooker_DentsAndScratches.Text;
            objData.Cooker_MovingArrangements = entCooker_MovingArrangements.Text;

            objData.DishWasher_Present = swDishWasher_Present.IsToggled;
            objData.DishWasher_Manufacturer = entDishWasher_Manufacturer.Text;
            objData.DishWasher_Model = entDishWasher_Model.Text;
            objData.DishWasher_PurchaseDate = dpDishWasher_PurchaseDate.Date;
            objData.DishWasher_WarrantyPeriod = btnDishWasher_WarrantyPeriod.Text;
            objData.DishWasher_ExtendedWarrantyPeriod = btnDishWasher_ExtendedWarrantyPeriod.Text;
            objData.DishWasher_RepairsDuringLastYear = entDishWasher_RepairsDuringLastYear.Text;
            objData.DishWasher_DentsAndScratches = entDishWasher_DentsAndScratches.Text;
            objData.DishWasher_MovingArrangements = entDishWasher_MovingArrangements.Text;

            objData.FridgeFreezer_Present = swFridgeFreezer_Present.IsToggled;
            objData.FridgeFreezer_Manufacturer = entFridgeFreezer_Manufacturer.Text;
            objData.FridgeFreezer_Model = entFridgeFreezer_Model.Text;
            objData.FridgeFreezer_PurchaseDate = dpFridgeFreezer_PurchaseDate.Date;
            objData.FridgeFreezer_WarrantyPeriod = btnFridgeFreezer_WarrantyPeriod.Text;
            objData.FridgeFreezer_ExtendedWarrantyPeriod = btnFridgeFreezer_ExtendedWarrantyPeriod.Text;
            objData.FridgeFreezer_RepairsDuringLastYear = entFridgeFreezer_RepairsDuringLastYear.Text;
            objData.FridgeFreezer_DentsAndScratches = entFridgeFreezer_DentsAndScratches.Text;
            objData.FridgeFreezer_MovingArrangements = entFridgeFreezer_MovingArrangements.Text;

            objData.SeparateFreezer_Present = swSeparateFreezer_Present.IsToggled;
            objData.SeparateFreezer_Manufacturer = entSeparateFreezer_Manufacturer.Text;
            objData.SeparateFreezer_Model = entSeparateFreezer_Model.Text;
            objData.SeparateFreezer_PurchaseDate = dpSeparateFreezer_PurchaseDate.Date;
            objData.SeparateFreezer_WarrantyPeriod = btnSeparateFreezer_WarrantyPeriod.Text;
            objData.SeparateFreezer_ExtendedWarrantyPeriod = btnSeparateFreezer_ExtendedWarrantyPeriod.Text;
            objData.SeparateFreezer_RepairsDuringLastYear = entSeparateFreezer_RepairsDuringLastYear.Text;
            objData.SeparateFreezer_DentsAndScratches = entSeparateFreezer_DentsAndScratches.Text;
            objData.SeparateFreezer_MovingArrangements = entSeparateFreezer_MovingArrangements.Text;

            objData.WashingMachine_Present = swWashingMachine_Present.IsToggled;
            objData.WashingMachine_Manufacturer = entWashingMachine_Manufacturer.Text;
            objData.WashingMachine_Model = entWashingMachine_Model.Text;
            objData.WashingMachine_PurchaseDate = dpWashingMachine_PurchaseDate.Date;
            objData.WashingMachine_WarrantyPeriod = btnWashingMachine_WarrantyPeriod.Text;
            objData.WashingMachine_ExtendedWarrantyPeriod = btnWashingMachine_ExtendedWarrantyPeriod.Text;
            objData.WashingMachine_RepairsDuringLastYear = entWashingMachine_RepairsDuringLastYear.Text;
            objData.WashingMachine_DentsAndScratches = entWashingMachine_DentsAndScratches.Text;
            objData.WashingMachine_MovingArrangements = entWashingMachine_MovingArrangements.Text;

            objData.TumbleDryer_Present = swTumbleDryer_Present.IsToggled;
            objData.TumbleDryer_Manufacturer = entTumbleDryer_Manufacturer.Text;
            objData.TumbleDryer_Model = entTumbleDryer_Model.Text;
            objData.TumbleDryer_PurchaseDate = dpTumbleDryer_PurchaseDate.Date;
            objData.TumbleDryer_WarrantyPeriod = btnTumbleDryer_WarrantyPeriod.Text;
            objData.TumbleDryer_ExtendedWarrantyPeriod = btnTumbleDryer_ExtendedWarrantyPeriod.Text;
            objData.TumbleDryer_RepairsDuringLastYear = entTumbleDryer_RepairsDuringLastYear.Text;
            objData.TumbleDryer_DentsAndScratches = entTumbleDryer_DentsAndScratches.Text;
            objData.TumbleDryer_MovingArrangements = entTumbleDryer_MovingArrangements.Text;

            // Only the signature date is copied here; the signature file name is set later in
            // SaveData, and only when a new signature was drawn.
            objData.TenantSignatureDate = dpTenantSignatureDate.Date;

            // Hands the filled objData to the module; SaveData calls this again after adding the
            // signature file name.
            objModule.SetData(objData);
        }

        /// <summary>
        /// Rebuilds lstAttachment from scratch on every call, so a slot whose file name is now
        /// blank drops out of the list. Slots are checked in a fixed order, cooker through tumble
        /// dryer and 1 to 3 within each, giving at most eighteen entries; e.g. with only cooker
        /// slot 2 and fridge freezer slot 1 filled, the list holds those two in that order.
        /// </summary>
        private void SetDataPhotos()
        {
            lstAttachment = new List<EntityAttachment>();

            EntityAttachment objAttachment;

            // A slot counts only when its file-name editor has non-blank text, which the photo
            // handlers set when a file is chosen or taken.
            if (!string.IsNullOrWhiteSpace(edCooker_PhotoFileName1.Text))
            {
                // Each entry starts from the module's InitDataAttachment, then takes the slot's
                // AttachmentId from the image control, the path from the editor and the
                // description from the entry as it reads now.
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgCooker_Photo1.AttachmentId;
                objAttachment.FileName = edCooker_PhotoFileName1.Text;
                objAttachment.Description = entCooker_PhotoDescription1.Text;
                // DataChanged is set on every collected entry, whether or not its photo changed
                // since the page opened, so each one reaches SaveDataAttachment marked as changed.
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edCooker_PhotoFileName2.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgCooker_Photo2.AttachmentId;
                objAttachment.FileName = edCooker_PhotoFileName2.Text;
                objAttachment.Description = entCooker_PhotoDescription2.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edCooker_PhotoFileName3.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgCooker_Photo3.AttachmentId;
                objAttachment.FileName = edCooker_PhotoFileName3.Text;
                objAttachment.Description = entCooker_PhotoDescription3.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            // Dishwasher slots follow the same rule as the cooker slots, using their own editors,
            // entries and image controls.
            if (!string.IsNullOrWhiteSpace(edDishWasher_PhotoFileName1.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgDishWasher_Photo1.AttachmentId;
                objAttachment.FileName = edDishWasher_PhotoFileName1.Text;
                objAttachment.Description = entDishWasher_PhotoDescription1.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edDishWasher_PhotoFileName2.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgDishWasher_Photo2.AttachmentId;
                objAttachment.FileName = edDishWasher_PhotoFileName2.Text;
                objAttachment.Description = entDishWasher_PhotoDescription2.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edDishWasher_PhotoFileName3.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgDishWasher_Photo3.AttachmentId;
                objAttachment.FileName = edDishWasher_PhotoFileName3.Text;
                objAttachment.Description = entDishWasher_PhotoDescription3.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edFridgeFreezer_PhotoFileName1.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgFridgeFreezer_Photo1.AttachmentId;
                objAttachment.FileName = edFridgeFreezer_PhotoFileName1.Text;
                objAttachment.Description = entFridgeFreezer_PhotoDescription1.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edFridgeFreezer_PhotoFileName2.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgFridgeFreezer_Photo2.AttachmentId;
                objAttachment.FileName = edFridgeFreezer_PhotoFileName2.Text;
                objAttachment.Description = entFridgeFreezer_PhotoDescription2.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edFridgeFreezer_PhotoFileName3.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgFridgeFreezer_Photo3.AttachmentId;
                objAttachment.FileName = edFridgeFreezer_PhotoFileName3.Text;
                objAttachment.Description = entFridgeFreezer_PhotoDescription3.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            // The separate freezer has its own three sets of controls, distinct from the fridge
            // freezer's, so each appliance yields its own attachment entries.
            if (!string.IsNullOrWhiteSpace(edSeparateFreezer_PhotoFileName1.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgSeparateFreezer_Photo1.AttachmentId;
                objAttachment.FileName = edSeparateFreezer_PhotoFileName1.Text;
                objAttachment.Description = entSeparateFreezer_PhotoDescription1.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edSeparateFreezer_PhotoFileName2.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgSeparateFreezer_Photo2.AttachmentId;
                objAttachment.FileName = edSeparateFreezer_PhotoFileName2.Text;
                objAttachment.Description = entSeparateFreezer_PhotoDescription2.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edSeparateFreezer_PhotoFileName3.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgSeparateFreezer_Photo3.AttachmentId;
                objAttachment.FileName = edSeparateFreezer_PhotoFileName3.Text;
                objAttachment.Description = entSeparateFreezer_PhotoDescription3.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edWashingMachine_PhotoFileName1.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgWashingMachine_Photo1.AttachmentId;
                objAttachment.FileName = edWashingMachine_PhotoFileName1.Text;
                objAttachment.Description = entWashingMachine_PhotoDescription1.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edWashingMachine_PhotoFileName2.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgWashingMachine_Photo2.AttachmentId;
                objAttachment.FileName = edWashingMachine_PhotoFileName2.Text;
                objAttachment.Description = entWashingMachine_PhotoDescription2.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edWashingMachine_PhotoFileName3.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgWashingMachine_Photo3.AttachmentId;
                objAttachment.FileName = edWashingMachine_PhotoFileName3.Text;
                objAttachment.Description = entWashingMachine_PhotoDescription3.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edTumbleDryer_PhotoFileName1.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgTumbleDryer_Photo1.AttachmentId;
                objAttachment.FileName = edTumbleDryer_PhotoFileName1.Text;
                objAttachment.Description = entTumbleDryer_PhotoDescription1.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            if (!string.IsNullOrWhiteSpace(edTumbleDryer_PhotoFileName2.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgTumbleDryer_Photo2.AttachmentId;
                objAttachment.FileName = edTumbleDryer_PhotoFileName2.Text;
                objAttachment.Description = entTumbleDryer_PhotoDescription2.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }

            // Tumble dryer slot 3 is the last check, so when it is filled its entry is always the
            // final one in the list.
            if (!string.IsNullOrWhiteSpace(edTumbleDryer_PhotoFileName3.Text))
            {
                objAttachment = objModule.InitDataAttachment();
                objAttachment.AttachmentId = imgTumbleDryer_Photo3.AttachmentId;
                objAttachment.FileName = edTumbleDryer_PhotoFileName3.Text;
                objAttachment.Description = entTumbleDryer_PhotoDescription3.Text;
                objAttachment.DataChanged = true;
                lstAttachment.Add(objAttachment);
            }
        }
    }
}
