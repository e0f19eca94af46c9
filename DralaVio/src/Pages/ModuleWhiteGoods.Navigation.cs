/*
 * Holds the navigation, progress, settings and data-loading logic of the white-goods survey page.
 * LoadData fills objData through objModule and sets bEditMode. ShowData then copies the record
 * into the controls, and in edit mode ShowDataPhotos places each stored attachment into a photo
 * slot by matching its description. Each navigation button handler calls NavButtonClicked, which
 * resets every button's colours, hides all grids through HideGrids, and shows the chosen part's
 * grid. That part's appliance and photo grids are shown only when its Present switch is on, and
 * the progress bar then advances. These members share page fields such as objData, bEditMode,
 * bChangeSignature, lstAttachment, intPartIndex, dblProgressStep and pbStatus.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms.Xaml;

using DralaVio.Core;
using DralaVio.Common;
using static DralaVio.Core.Modules.WhiteGoods;
using DralaVio.Access.Entities;

using static DralaVio.Common.UserInterface;

namespace DralaVio.Pages
{
	public partial class ModuleWhiteGoods : ContentPage
	{

		/// <summary>
		/// Builds a progress bar whose initial fill is one step, dblProgressStep. This is the same
		/// value NavButtonClicked computes for a part whose PartIndex value is 0, as (0 + 1) *
		/// dblProgressStep. The caller must store the returned bar where UpdateProgressBar can
		/// reach it, because that method writes only to pbStatus.
		/// </summary>
		protected ProgressBarEx CreateProgressBar()
		{
			var objProgressBarEx = new ProgressBarEx()
			{
				Progress = dblProgressStep,
				BackgroundColor = Color.Transparent,
				ProgressColor = "#6A287E",  // Light Purple
				TrackColor = "#F3E9F5"      // Very Light Purple
			};
			objProgressBarEx.Margin = dblPadding;
			objProgressBarEx.VerticalOptions = LayoutOptions.CenterAndExpand;
			objProgressBarEx.HorizontalOptions = LayoutOptions.FillAndExpand;
			return objProgressBarEx;
		}

		/// <summary>
		/// Sets the fill of pbStatus directly, with no clamping, so the caller supplies the final
		/// value. NavButtonClicked passes (index + 1) * dblProgressStep.
		/// </summary>
		protected void UpdateProgressBar(double dblValue)
		{
			pbStatus.Progress = dblValue;
		}

		private void Page_SizeChanged(object sender, EventArgs e)
		{
		}

		// This is the stored Bool value for the Large Text Setting
		public bool LargeText
		{
			// Defaults to true when the key has never been saved, so large text is on for a first
			// run. The setter stores the bool as its ToString text ("True" or "False"), and
			// Convert.ToBoolean parses that text back here. A stored value that is not one of
			// those strings would make this throw.
			get
			{
				// New UserSetting - See if it already exists
				bool blnValue = true;
				if (Application.Current.Properties.ContainsKey("WhiteGoods_LargeText"))
				{
					blnValue = Convert.ToBoolean(Application.Current.Properties["WhiteGoods_LargeText"]);
				}
				return blnValue;
			}
			set
			{
				// Storing the value as a string keeps the property dictionary to a simple
				// serialisable type, and the getter converts it back with Convert.ToBoolean.
				Application.Current.Properties["WhiteGoods_LargeText"] = value.ToString();
				// The save task is not awaited, so the setter returns before persistence
				// completes. The in-memory Properties dictionary already holds the new value, so
				// an immediate read through the getter sees it.
				Application.Current.SavePropertiesAsync();
			}
		}

		/// <summary>
		/// Offers a single action whose label is the opposite of the current font setting. When
		/// large text is on the user sees "Use Small Font Size", and choosing it calls
		/// LargeText_Clicked. Any other result, such as a cancel, fails the string comparison and
		/// leaves the setting unchanged. The returned bool is true on every path.
		/// </summary>
		protected async Task<bool> Settings_Clicked()
		{
			bool bOK = true;

			string strLargeText;
			if(LargeText)
			{
				strLargeText = "Use Small Font Size";
			}
			else
			{
				strLargeText = "Use Large Font Size";
			}

			string strResult = await UserInterface.ActionSheet_Select("CHANGE A SETTING", strLargeText);
			if(strResult == strLargeText)
			{
				LargeText_Clicked();
			}

			return bOK;
		}

		/// <summary>
		/// Delegates entirely to UserInterface.OpenHelp, and no page state is read or changed here.
		/// </summary>
		protected void ShowHelp_Clicked()
		{
			UserInterface.OpenHelp();
		}

		/// <summary>
		/// Order matters here. bEditMode must be set from objModule.LoadData before ShowData runs,
		/// because ShowData reads it to choose between the stored signature image and the signature
		/// pad. LoadData fills objData through the ref argument.
		/// </summary>
		private void LoadData()
		{
			bEditMode = objModule.LoadData(ref objData);
			ShowData();
			if (bEditMode)
			{
				// Attachments are fetched before ShowDataPhotos runs, because that method only
				// iterates whatever lstAttachment holds.
				LoadDataPhotos();
				ShowDataPhotos();
			}
			else
			{
				// When the record is not in edit mode, an empty list replaces any earlier
				// attachments. Later code that walks lstAttachment then finds nothing instead of
				// stale or null data.
				lstAttachment = new List<EntityAttachment>();
			}
		}

		private void LoadDataPhotos()
		{
			lstAttachment = objModule.FindAttachments();
		}

		/// <summary>
		/// Pushes every field of objData into its control. It covers the contact details, then six
		/// appliance groups that each have a Present switch, text entries, a purchase date and two
		/// warranty buttons. The text of those warranty buttons carries the stored warranty value.
		/// It ends with the tenant signature area.
		/// </summary>
		private void ShowData()
		{
			entSurveyorName.Text = objData.SurveyorName;
			entOrganisationName.Text = objData.OrganisationName;
			entTenantName.Text = objData.TenantName;
			entTenantTelephone.Text = objData.TenantTelephone;
			entTenantEmail.Text = objData.TenantEmail;

			// NavButtonClicked reads these Present switches, so their state decides whether the
			// appliance and photo grids appear for each part.
			swCooker_Present.IsToggled = objData.Cooker_Present;
			entCooker_Manufacturer.Text = objData.Cooker_Manufacturer;
			entCooker_Model.Text = objData.Cooker_Model;
			dpCooker_PurchaseDate.Date = objData.Cooker_PurchaseDate;
			btnCooker_WarrantyPeriod.Text = objData.Cooker_WarrantyPeriod;
			btnCooker_ExtendedWarrantyPeriod.Text = objData.Cooker_ExtendedWarrantyPeriod;
			entCooker_RepairsDuringLastYear.Text = objData.Cooker_RepairsDuringLastYear;
			entCooker_DentsAndScratches.Text = objData.Cooker_DentsAndScratches;
			entCooker_MovingArrangements.Text = objData.Cooker_MovingArrangements;

			swDishWasher_Present.IsToggled = objData.DishWasher_Present;
			entDishWasher_Manufacturer.Text = objData.DishWasher_Manufacturer;
			entDishWasher_Model.Text = objData.DishWasher_Model;
			dpDishWasher_PurchaseDate.Date = objData.DishWasher_PurchaseDate;
			btnDishWasher_WarrantyPeriod.Text = objData.DishWasher_WarrantyPeriod;
			btnDishWasher_ExtendedWarrantyPeriod.Text = objData.DishWasher_ExtendedWarrantyPeriod;
			entDishWasher_RepairsDuringLastYear.Text = objData.DishWasher_RepairsDuringLastYear;
			entDishWasher_DentsAndScratches.Text = objData.DishWasher_DentsAndScratches;
			entDishWasher_MovingArrangements.Text = objData.DishWasher_MovingArrangements;

			swFridgeFreezer_Present.IsToggled = objData.FridgeFreezer_Present;
			entFridgeFreezer_Manufacturer.Text = objData.FridgeFreezer_Manufacturer;
			entFridgeFreezer_Model.Text = objData.FridgeFreezer_Model;
			dpFridgeFreezer_PurchaseDate.Date = objData.FridgeFreezer_PurchaseDate;
			btnFridgeFreezer_WarrantyPeriod.Text = objData.FridgeFreezer_WarrantyPeriod;
			btnFridgeFreezer_ExtendedWarrantyPeriod.Text = objData.FridgeFreezer_ExtendedWarrantyPeriod;
			entFridgeFreezer_RepairsDuringLastYear.Text = objData.FridgeFreezer_RepairsDuringLastYear;
			entFridgeFreezer_DentsAndScratches.Text = objData.FridgeFreezer_DentsAndScratches;
			entFridgeFreezer_MovingArrangements.Text = objData.FridgeFreezer_MovingArrangements;

			swSeparateFreezer_Present.IsToggled = objData.SeparateFreezer_Present;
			entSeparateFreezer_Manufacturer.Text = objData.SeparateFreezer_Manufacturer;
			entSeparateFreezer_Model.Text = objData.SeparateFreezer_Model;
			dpSeparateFreezer_PurchaseDate.Date = objData.SeparateFreezer_PurchaseDate;
			btnSeparateFreezer_WarrantyPeriod.Text = objData.SeparateFreezer_WarrantyPeriod;
			btnSeparateFreezer_ExtendedWarrantyPeriod.Text = objData.SeparateFreezer_ExtendedWarrantyPeriod;
			entSeparateFreezer_RepairsDuringLastYear.Text = objData.SeparateFreezer_RepairsDuringLastYear;
			entSeparateFreezer_DentsAndScratches.Text = objData.SeparateFreezer_DentsAndScratches;
			entSeparateFreezer_MovingArrangements.Text = objData.SeparateFreezer_MovingArrangements;

			swWashingMachine_Present.IsToggled = objData.WashingMachine_Present;
			entWashingMachine_Manufacturer.Text = objData.WashingMachine_Manufacturer;
			entWashingMachine_Model.Text = objData.WashingMachine_Model;
			dpWashingMachine_PurchaseDate.Date = objData.WashingMachine_PurchaseDate;
			btnWashingMachine_WarrantyPeriod.Text = objData.WashingMachine_WarrantyPeriod;
			btnWashingMachine_ExtendedWarrantyPeriod.Text = objData.WashingMachine_ExtendedWarrantyPeriod;
			entWashingMachine_RepairsDuringLastYear.Text = objData.WashingMachine_RepairsDuringLastYear;
			entWashingMachine_DentsAndScratches.Text = objData.WashingMachine_DentsAndScratches;
			entWashingMachine_MovingArrangements.Text = objData.WashingMachine_MovingArrangements;

			swTumbleDryer_Present.IsToggled = objData.TumbleDryer_Present;
			entTumbleDryer_Manufacturer.Text = objData.TumbleDryer_Manufacturer;
			entTumbleDryer_Model.Text = objData.TumbleDryer_Model;
			dpTumbleDryer_PurchaseDate.Date = objData.TumbleDryer_PurchaseDate;
			btnTumbleDryer_WarrantyPeriod.Text = objData.TumbleDryer_WarrantyPeriod;
			btnTumbleDryer_ExtendedWarrantyPeriod.Text = objData.TumbleDryer_ExtendedWarrantyPeriod;
			entTumbleDryer_RepairsDuringLastYear.Text = objData.TumbleDryer_RepairsDuringLastYear;
			entTumbleDryer_DentsAndScratches.Text = objData.TumbleDryer_DentsAndScratches;
			entTumbleDryer_MovingArrangements.Text = objData.TumbleDryer_MovingArrangements;

			// Signature
			if (bEditMode && UserInterface.FileExists(objData.TenantSignatureFilename))
			{
				// In edit mode with an existing signature file, the saved image is shown in place
				// of the drawing pad. Clearing bChangeSignature marks the stored signature as the
				// current one, and btnClearSignature is made visible so the user can replace it.
				bChangeSignature = false;
				objTenantSignature.IsVisible = false;
				imgTenantSignature.IsVisible = true;
				btnClearSignature.IsVisible = true;
				imgTenantSignature.Source = ImageSource.FromFile(objData.TenantSignatureFilename);
			}
			else
			{
				// This branch covers a new record, or an edit whose signature file no longer
				// exists. The drawing pad is shown and bChangeSignature is set. Setting Source to
				// null drops any image left from an earlier load.
				bChangeSignature = true;
				objTenantSignature.IsVisible = true;
				imgTenantSignature.IsVisible = false;
				btnClearSignature.IsVisible = false;
				imgTenantSignature.Source = null;
			}
			// The signature date is copied in both branches, so it shows even when no signature
			// image exists.
			dpTenantSignatureDate.Date = objData.TenantSignatureDate;
		}

		/// <summary>
		/// Walks lstAttachment and places each attachment by exact equality of its Description with
		/// one of eighteen strPhotoDescription constants, three per appliance. Only the first
		/// matching branch runs, and an attachment whose description matches none is skipped
		/// silently. If two attachments share a description, the later one overwrites the earlier
		/// one in the same slot.
		/// </summary>
		private void ShowDataPhotos()
		{
			int intAttachmentId;
			string strFilename;
			string strDescription;
			foreach (EntityAttachment entAttachment in lstAttachment)
			{
				intAttachmentId = entAttachment.AttachmentId;
				strFilename = entAttachment.FileName;
				strDescription = entAttachment.Description;
				if (strDescription == strPhotoDescription_Cooker1)
				{
					edCooker_PhotoFileName1.Text = strFilename;
					entCooker_PhotoDescription1.Text = strDescription;
					imgCooker_Photo1.AttachmentId = intAttachmentId;
					imgCooker_Photo1.FileName = strFilename;
					imgCooker_Photo1.Description = strDescription;
					// Each branch declares its own aImageData, so each lambda captures a separate
					// array. The lambda builds a fresh MemoryStream on every call, so the image
					// source can be read more than once without reusing a stream that was already
					// consumed.
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgCooker_Photo1.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_Cooker2)
				{
					edCooker_PhotoFileName2.Text = strFilename;
					entCooker_PhotoDescription2.Text = strDescription;
					imgCooker_Photo2.AttachmentId = intAttachmentId;
					imgCooker_Photo2.FileName = strFilename;
					imgCooker_Photo2.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgCooker_Photo2.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_Cooker3)
				{
					edCooker_PhotoFileName3.Text = strFilename;
					entCooker_PhotoDescription3.Text = strDescription;
					imgCooker_Photo3.AttachmentId = intAttachmentId;
					imgCooker_Photo3.FileName = strFilename;
					imgCooker_Photo3.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgCooker_Photo3.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_DishWasher1)
				{
					edDishWasher_PhotoFileName1.Text = strFilename;
					entDishWasher_PhotoDescription1.Text = strDescription;
					imgDishWasher_Photo1.AttachmentId = intAttachmentId;
					imgDishWasher_Photo1.FileName = strFilename;
					imgDishWasher_Photo1.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgDishWasher_Photo1.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_DishWasher2)
				{
					edDishWasher_PhotoFileName2.Text = strFilename;
					entDishWasher_PhotoDescription2.Text = strDescription;
					imgDishWasher_Photo2.AttachmentId = intAttachmentId;
					imgDishWasher_Photo2.FileName = strFilename;
					imgDishWasher_Photo2.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgDishWasher_Photo2.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_DishWasher3)
				{
					edDishWasher_PhotoFileName3.Text = strFilename;
					entDishWasher_PhotoDescription3.Text = strDescription;
					imgDishWasher_Photo3.AttachmentId = intAttachmentId;
					imgDishWasher_Photo3.FileName = strFilename;
					imgDishWasher_Photo3.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgDishWasher_Photo3.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_FridgeFreezer1)
				{
					edFridgeFreezer_PhotoFileName1.Text = strFilename;
					entFridgeFreezer_PhotoDescription1.Text = strDescription;
					imgFridgeFreezer_Photo1.AttachmentId = intAttachmentId;
					imgFridgeFreezer_Photo1.FileName = strFilename;
					imgFridgeFreezer_Photo1.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgFridgeFreezer_Photo1.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_FridgeFreezer2)
				{
					edFridgeFreezer_PhotoFileName2.Text = strFilename;
					entFridgeFreezer_PhotoDescription2.Text = strDescription;
					imgFridgeFreezer_Photo2.AttachmentId = intAttachmentId;
					imgFridgeFreezer_Photo2.FileName = strFilename;
					imgFridgeFreezer_Photo2.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgFridgeFreezer_Photo2.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_FridgeFreezer3)
				{
					edFridgeFreezer_PhotoFileName3.Text = strFilename;
					entFridgeFreezer_PhotoDescription3.Text = strDescription;
					imgFridgeFreezer_Photo3.AttachmentId = intAttachmentId;
					imgFridgeFreezer_Photo3.FileName = strFilename;
					imgFridgeFreezer_Photo3.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgFridgeFreezer_Photo3.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_SeparateFreezer1)
				{
					edSeparateFreezer_PhotoFileName1.Text = strFilename;
					entSeparateFreezer_PhotoDescription1.Text = strDescription;
					imgSeparateFreezer_Photo1.AttachmentId = intAttachmentId;
					imgSeparateFreezer_Photo1.FileName = strFilename;
					imgSeparateFreezer_Photo1.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgSeparateFreezer_Photo1.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_SeparateFreezer2)
				{
					edSeparateFreezer_PhotoFileName2.Text = strFilename;
					entSeparateFreezer_PhotoDescription2.Text = strDescription;
					imgSeparateFreezer_Photo2.AttachmentId = intAttachmentId;
					imgSeparateFreezer_Photo2.FileName = strFilename;
					imgSeparateFreezer_Photo2.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgSeparateFreezer_Photo2.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_SeparateFreezer3)
				{
					edSeparateFreezer_PhotoFileName3.Text = strFilename;
					entSeparateFreezer_PhotoDescription3.Text = strDescription;
					imgSeparateFreezer_Photo3.AttachmentId = intAttachmentId;
					imgSeparateFreezer_Photo3.FileName = strFilename;
					imgSeparateFreezer_Photo3.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgSeparateFreezer_Photo3.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_WashingMachine1)
				{
					// The pattern continues for the washing machine and tumble dryer slots. Each
					// slot records AttachmentId, FileName and Description on its image control, so
					// the attachment identity stays with the displayed picture.
					edWashingMachine_PhotoFileName1.Text = strFilename;
					entWashingMachine_PhotoDescription1.Text = strDescription;
					imgWashingMachine_Photo1.AttachmentId = intAttachmentId;
					imgWashingMachine_Photo1.FileName = strFilename;
					imgWashingMachine_Photo1.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgWashingMachine_Photo1.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_WashingMachine2)
				{
					edWashingMachine_PhotoFileName2.Text = strFilename;
					entWashingMachine_PhotoDescription2.Text = strDescription;
					imgWashingMachine_Photo2.AttachmentId = intAttachmentId;
					imgWashingMachine_Photo2.FileName = strFilename;
					imgWashingMachine_Photo2.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgWashingMachine_Photo2.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_WashingMachine3)
				{
					edWashingMachine_PhotoFileName3.Text = strFilename;
					entWashingMachine_PhotoDescription3.Text = strDescription;
					imgWashingMachine_Photo3.AttachmentId = intAttachmentId;
					imgWashingMachine_Photo3.FileName = strFilename;
					imgWashingMachine_Photo3.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgWashingMachine_Photo3.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_TumbleDryer1)
				{
					edTumbleDryer_PhotoFileName1.Text = strFilename;
					entTumbleDryer_PhotoDescription1.Text = strDescription;
					imgTumbleDryer_Photo1.AttachmentId = intAttachmentId;
					imgTumbleDryer_Photo1.FileName = strFilename;
					imgTumbleDryer_Photo1.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgTumbleDryer_Photo1.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_TumbleDryer2)
				{
					edTumbleDryer_PhotoFileName2.Text = strFilename;
					entTumbleDryer_PhotoDescription2.Text = strDescription;
					imgTumbleDryer_Photo2.AttachmentId = intAttachmentId;
					imgTumbleDryer_Photo2.FileName = strFilename;
					imgTumbleDryer_Photo2.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgTumbleDryer_Photo2.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
				else if (strDescription == strPhotoDescription_TumbleDryer3)
				{
					// This is the last branch, and there is no final else, so any description
					// outside the eighteen known values leaves every slot untouched.
					edTumbleDryer_PhotoFileName3.Text = strFilename;
					entTumbleDryer_PhotoDescription3.Text = strDescription;
					imgTumbleDryer_Photo3.AttachmentId = intAttachmentId;
					imgTumbleDryer_Photo3.FileName = strFilename;
					imgTumbleDryer_Photo3.Description = strDescription;
					byte[] aImageData = UserInterface.ResizeImageFile(strFilename, 180.0f);
					imgTumbleDryer_Photo3.Source = ImageSource.FromStream(() => new MemoryStream(aImageData));
				}
			}
		}

		/// <summary>
		/// Switches the visible part of the form and records it in intPartIndex. All eight
		/// navigation buttons are first reset to the normal colours, and then only btnNav is
		/// highlighted. The grids are passed by ref, but the method only sets their IsVisible
		/// property.
		/// </summary>
		private void NavButtonClicked(PartIndex intIndex, ref ButtonEx btnNav, ref Grid objGridNew, ref Grid objGridApplianceNew, ref Grid objGridPhotoNew)
		{
			Color ObjFgClr = UserInterface.objColorFgButton;
			Color ObjBgClr = UserInterface.objColorBgButton;

			intPartIndex = intIndex;
			btnNavStart.TextColor = ObjFgClr;
			btnNavStart.BackgroundColor = ObjBgClr;
			btnNav1.TextColor = ObjFgClr;
			btnNav1.BackgroundColor = ObjBgClr;
			btnNav2.TextColor = ObjFgClr;
			btnNav2.BackgroundColor = ObjBgClr;
			btnNav3.TextColor = ObjFgClr;
			btnNav3.BackgroundColor = ObjBgClr;
			btnNav4.TextColor = ObjFgClr;
			btnNav4.BackgroundColor = ObjBgClr;
			btnNav5.TextColor = ObjFgClr;
			btnNav5.BackgroundColor = ObjBgClr;
			btnNav6.TextColor = ObjFgClr;
			btnNav6.BackgroundColor = ObjBgClr;
			btnNavEnd.TextColor = ObjFgClr;
			btnNavEnd.BackgroundColor = ObjBgClr;

			// HideGrids must run before the chosen grids are shown. Otherwise the grids of the
			// previously selected part would stay visible next to the new ones.
			HideGrids();
			btnNav.TextColor = UserInterface.objColorFgSelected;
			btnNav.BackgroundColor = UserInterface.objColorBgSelected;
			bool bApplianceFound;
			// Appliance and photo grids are shown only when the part is an appliance and that
			// appliance's Present switch is on. Start and End never match any branch, so
			// bApplianceFound is false for them. For example, btnNav3 passes FridgeFreezer, and
			// with swFridgeFreezer_Present off only objGridMain3 becomes visible.
			if (intIndex == PartIndex.Cooker && swCooker_Present.IsToggled)
			{
				bApplianceFound = true;
			}
			else if (intIndex == PartIndex.DishWasher && swDishWasher_Present.IsToggled)
			{
				bApplianceFound = true;
			}
			else if (intIndex == PartIndex.FridgeFreezer && swFridgeFreezer_Present.IsToggled)
			{
				bApplianceFound = true;
			}
			else if (intIndex == PartIndex.SeparateFreezer && swSeparateFreezer_Present.IsToggled)
			{
				bApplianceFound = true;
			}
			else if (intIndex == PartIndex.WashingMachine && swWashingMachine_Present.IsToggled)
			{
				bApplianceFound = true;
			}
			else if (intIndex == PartIndex.TumbleDryer && swTumbleDryer_Present.IsToggled)
			{
				bApplianceFound = true;
			}
			else
			{
				bApplianceFound = false;
			}
			objGridNew.IsVisible = true;
			objGridApplianceNew.IsVisible = bApplianceFound;
			objGridPhotoNew.IsVisible = bApplianceFound;

			// On the End part the scroll view content ignores touches. On every other part,
			// including a return from End, input is restored.
			objScrollViewContent.InputTransparent = (intIndex == PartIndex.End);
			// Progress grows linearly with the enum value. If dblProgressStep were 0.125, a part
			// whose PartIndex value is 3 would give (3 + 1) × 0.125 = 0.5.
			double dblNewValue = (((int)intIndex) + 1) * dblProgressStep;
			this.UpdateProgressBar(dblNewValue);
		}

		/// <summary>
		/// Hides every section, appliance and photo grid, and objGridPhotoSelected as well. Any
		/// navigation therefore also closes a selected-photo view.
		/// </summary>
		protected void HideGrids()
		{
			objGridStart.IsVisible = false;
			objGridMain1.IsVisible = false;
			objGridMain2.IsVisible = false;
			objGridMain3.IsVisible = false;
			objGridMain4.IsVisible = false;
			objGridMain5.IsVisible = false;
			objGridMain6.IsVisible = false;

			objGridAppliance1.IsVisible = false;
			objGridAppliance2.IsVisible = false;
			objGridAppliance3.IsVisible = false;
			objGridAppliance4.IsVisible = false;
			objGridAppliance5.IsVisible = false;
			objGridAppliance6.IsVisible = false;

			objGridPhoto1.IsVisible = false;
			objGridPhoto2.IsVisible = false;
			objGridPhoto3.IsVisible = false;
			objGridPhoto4.IsVisible = false;
			objGridPhoto5.IsVisible = false;
			objGridPhoto6.IsVisible = false;

			objGridEnd.IsVisible = false;
			objGridPhotoSelected.IsVisible = false;
		}

		protected void btnNavStart_Clicked()
		{
			// Start has no appliance, so objGridAppliance1 and objGridPhoto1 only fill the
			// parameters. They stay hidden because bApplianceFound is false for PartIndex.Start.
			NavButtonClicked(PartIndex.Start, ref btnNavStart, ref objGridStart, ref objGridAppliance1, ref objGridPhoto1);
		}
		protected void btnNav1_Clicked()
		{
			// Buttons 1 to 6 map in order to Cooker, DishWasher, FridgeFreezer, SeparateFreezer,
			// WashingMachine and TumbleDryer. Each button uses its matching Main, Appliance and
			// Photo grid numbers.
			NavButtonClicked(PartIndex.Cooker, ref btnNav1, ref objGridMain1, ref objGridAppliance1, ref objGridPhoto1);
		}
		protected void btnNav2_Clicked()
		{
			NavButtonClicked(PartIndex.DishWasher, ref btnNav2, ref objGridMain2, ref objGridAppliance2, ref objGridPhoto2);
		}
		protected void btnNav3_Clicked()
		{
			NavButtonClicked(PartIndex.FridgeFreezer, ref btnNav3, ref objGridMain3, ref objGridAppliance3, ref objGridPhoto3);
		}
		protected void btnNav4_Clicked()
		{
			NavButtonClicked(PartIndex.SeparateFreezer, ref btnNav4, ref objGridMain4, ref objGridAppliance4, ref objGridPhoto4);
		}
		protected void btnNav5_Clicked()
		{
			NavButtonClicked(PartIndex.WashingMachine, ref btnNav5, ref objGridMain5, ref objGridAppliance5, ref objGridPhoto5);
		}
		protected void btnNav6_Clicked()
		{
			NavButtonClicked(PartIndex.TumbleDryer, ref btnNav6, ref objGridMain6, ref objGridAppliance6, ref objGridPhoto6);
		}
		protected void btnNavEnd_Clicked()
		{
			// As with Start, the appliance and photo grids passed here remain hidden. This call
			// also makes the scroll content input-transparent, because the index is End.
			NavButtonClicked(PartIndex.End, ref btnNavEnd, ref objGridEnd, ref objGridAppliance1, ref objGridPhoto1);
		}

		// Nav Buttons
		protected void btnNavStart_OnButtonClicked(object sender, EventArgs e) { btnNavStart_Clicked(); }
		/// <summary>
		/// These event handlers discard sender and args and forward to the parameterless _Clicked
		/// methods. Those methods can also be called directly from code to move between parts.
		/// </summary>
		protected void btnNav1_OnButtonClicked(object sender, EventArgs e) { btnNav1_Clicked(); }
		protected void btnNav2_OnButtonClicked(object sender, EventArgs e) { btnNav2_Clicked(); }
		protected void btnNav3_OnButtonClicked(object sender, EventArgs e) { btnNav3_Clicked(); }
		protected void btnNav4_OnButtonClicked(object sender, EventArgs e) { btnNav4_Clicked(); }
		protected void btnNav5_OnButtonClicked(object sender, EventArgs e) { btnNav5_Clicked(); }
		protected void btnNav6_OnButtonClicked(object sender, EventArgs e) { btnNav6_Clicked(); }
		protected void btnNavEnd_OnButtonClicked(object sender, EventArgs e) { btnNavEnd_Clicked(); }

	}

}
