/*
 * Switches the property attribute page between its details view and its numbered photographic
 * records, and toggles optional controls and display settings. The shared field
 * intSelectedPhotoNumber picks the view: 0 shows the attribute and maintenance grids, and 1 to
 * MaxPhotos shows the photo grid for that record. The previous, next and goto handlers call
 * SetDataPhoto while the old photo number is still set, then change the number and redraw. The
 * settings handlers flip their stored flag only once bInitialized is true and then apply it to the
 * controls, so a call before initialization just applies the current value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using DralaVio.Common;
using DralaVio.Core.Modules;

using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using Plugin.Media.Abstractions;
using Plugin.Permissions.Abstractions;

using SignaturePad.Forms;

using SkiaSharp;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DralaVio.Pages
{
    public partial class ModulePropertyAttributePage : ContentPage
    {
        /// <summary>
        /// Redraws the page for the current intSelectedPhotoNumber. The previous, next and
        /// MaxPhotos handlers set the number first and then call this method to show the matching
        /// grids.
        /// </summary>
        protected void ShowPart()
        {
            // A number of 0 selects the details view. Any other value is taken to be a photo
            // number from 1 to MaxPhotos.
            if (intSelectedPhotoNumber == 0)
            {
                objGridPropertyAttribute.IsVisible = true;
                // The maintenance grid is shown only for work items. This reads objSelectedItem,
                // so a selected item must exist whenever the details view is drawn.
                objGridMaintenance.IsVisible = objSelectedItem.IsWork;
                objGridPhoto.IsVisible = false;
                objGridHouse.IsVisible = false;
                btnFilter.IsEnabled = true;

                // Leaving photo view resets the photo state, so the photo controls hold nothing
                // when the user comes back to a record.
                InitPhoto();
                ClearPhoto();
            }
            else
            {
                objGridPropertyAttribute.IsVisible = false;
                objGridMaintenance.IsVisible = false;
                objGridPhoto.IsVisible = true;
                objGridHouse.IsVisible = false;
                btnFilter.IsEnabled = true;

                // The title, photo selection and display are refreshed in this order for the
                // number already stored in intSelectedPhotoNumber.
                ChangeTitle();
                SelectPhoto();
                ShowPhoto();
            }

            // Both branches hide objGridHouse, so this always sets ShowHouse to false.
            ShowHouse = objGridHouse.IsVisible;
        }

        /// <summary>
        /// Steps back one record and wraps from the details view to the last photo. With MaxPhotos
        /// 5, moving back from 3 gives 2, from 1 gives 0 (details), and from 0 gives 5.
        /// </summary>
        protected void GotoPrev_Clicked()
        {
            // SetDataPhoto runs while intSelectedPhotoNumber still names the photo being left.
            // Calling it after the number changes would apply it to the wrong record. The details
            // view (0) skips it.
            if (intSelectedPhotoNumber > 0)
            {
                SetDataPhoto();
            }

            if (intSelectedPhotoNumber > 0)
            {
                intSelectedPhotoNumber--;
            }
            else
            {
                intSelectedPhotoNumber = MaxPhotos;
            }

            ShowPart();
        }

        /// <summary>
        /// Steps forward one record and wraps from the last photo back to the details view. With
        /// MaxPhotos 5, moving forward from 0 gives 1, and from 5 gives 0.
        /// </summary>
        protected void GotoNext_Clicked()
        {
            if (intSelectedPhotoNumber > 0)
            {
                SetDataPhoto();
            }

            if (intSelectedPhotoNumber < MaxPhotos)
            {
                intSelectedPhotoNumber++;
            }
            else
            {
                intSelectedPhotoNumber = 0;
            }

            ShowPart();
        }

        /// <summary>
        /// Lets the user jump straight to the details view or to any photo record through an action
        /// sheet. It does nothing when no item is selected, and it always returns true.
        /// </summary>
        protected async Task<bool> GotoPart_Clicked()
        {
            string[] aOptions;
            string strAction;
            int intCount;
            bool bOK = true;

            if (objSelectedItem != null)
            {
                // Photo options start at index 2, after the details entry at 0 and the separator
                // at 1. Photo i therefore sits at index i + 1.
                intCount = 2;
                int intAttachmentsCount = objModule.CountAttachments(objSelectedItem.PropertyAttributeId);

                // The array holds the details entry, the separator and one entry for each photo.
                // With MaxPhotos 3 it has 5 entries.
                aOptions = new string[MaxPhotos + 2];
                if (objSelectedItem.IsWork)
                {
                    aOptions[0] = "Building Component Details";
                }
                else
                {
                    aOptions[0] = "Property Attribute Details";
                }
                // The separator is offered like any other option, but picking it does nothing.
                aOptions[1] = "────────────────────────────";
                // Photos numbered up to the attachment count are marked with a check. With
                // MaxPhotos 3 and 2 attachments, the entries are "(√) Photographic Record (1)",
                // "(√) Photographic Record (2)" and "Photographic Record (3)".
                for (int i = 1; i <= MaxPhotos; i++)
                {
                    aOptions[intCount] = "Photographic Record (" + i + ")";
                    if (i <= intAttachmentsCount)
                    {
                        aOptions[intCount] = "(√) " + aOptions[intCount];
                    }
                    intCount++;
                }

                strAction = await UserInterface.ActionSheet_Select("GOTO", aOptions);
                // A choice goes ahead only if it is valid and is not the separator, which is
                // compared by its text at index 1.
                if (UserInterface.IsActionValid(strAction) && strAction != aOptions[1])
                {
                    // As in the step handlers, the photo being left is passed to SetDataPhoto
                    // before intSelectedPhotoNumber is overwritten.
                    if (intSelectedPhotoNumber > 0)
                    {
                        SetDataPhoto();
                    }

                    if (strAction == aOptions[0])
                    {
                        objGridPropertyAttribute.IsVisible = true;
                        objGridMaintenance.IsVisible = objSelectedItem.IsWork;
                        objGridPhoto.IsVisible = false;
                        objGridHouse.IsVisible = false;
                        btnFilter.IsEnabled = true;

                        // Resetting the number to 0 keeps it in line with the details grids shown
                        // above, which ShowPart and the step handlers expect.
                        intSelectedPhotoNumber = 0;

                        InitPhoto();
                        ClearPhoto();
                    }
                    else
                    {
                        objGridPropertyAttribute.IsVisible = false;
                        objGridMaintenance.IsVisible = false;
                        objGridPhoto.IsVisible = true;
                        objGridHouse.IsVisible = false;
                        btnFilter.IsEnabled = true;

                        // The photo number is recovered by stripping the check mark, the prefix
                        // and the closing bracket. For example, "(√) Photographic Record (12)"
                        // becomes "12", then 12. This works only while these texts match the ones
                        // built above.
                        int intValue = Convert.ToInt32(strAction.Replace("(√) ", "").Replace("Photographic Record (", "").Replace(")", ""));
                        intSelectedPhotoNumber = intValue;

                        ChangeTitle();
                        SelectPhoto();
                        ShowPhoto();
                    }

                    ShowHouse = objGridHouse.IsVisible;
                }
            }


            return bOK;
        }

        /// <summary>
        /// Offers one action sheet of setting toggles. Each label shows the action a pick will
        /// take, based on the current flag value.
        /// </summary>
        protected async Task<bool> Settings_Clicked()
        {
            bool bOK = true;
            string strAction;
            string strShowNonCore;
            string strShowHouseButtons;
            string strContinuousMode;
            string strShowFindButtons;
            string strShowNonEssential;
            string strLargeText;
            // This entry keeps the same text in both states, because picking it opens a second
            // sheet instead of flipping a flag.
            string strMaxPhotos = "Maximum Number of Photographic Records (1-50)";

            if (ShowNonCore)
            {
                strShowNonCore = "Hide Non-Core Attributes";
            }
            else
            {
                strShowNonCore = "Show Non-Core Attributes";
            }

            if (ShowHouseButtons)
            {
                strShowHouseButtons = 
                    "Hide Exterior and Interior House Buttons"; 
            }
            else
            {
                strShowHouseButtons = 
                    "Show Exterior and Interior House Buttons"; 
            }

            if (ContinuousMode)
            {
                strContinuousMode = @"Use Single Selection Mode (for Component Number, Existing Component Name, Replacement Component Name, Condition and Priority)";
            }
            else
            {
                strContinuousMode = @"Use Continuous Selection Mode (for Component Number, Existing Component Name, Replacement Component Name, Condition and Priority)";
            }

            if (ShowFindButtons)
            {
                strShowFindButtons =
                    "Hide Attribute Finder (A-Z) Buttons";
            }
            else
            {
                strShowFindButtons =
                    "Show Attribute Finder (A-Z) Buttons";
            }

            if (ShowNonEssential)
            {
                strShowNonEssential = @"Hide Non-Essential Information (Component Type, Action Type, UOM, Total Cost, Design Life and Completion Date)";
            }
            else
            {
                strShowNonEssential = @"Show Non-Essential Information (Component Type, Action Type, UOM, Total Cost, Design Life and Completion Date)";
            }

            if (LargeText)
            {
                strLargeText = @"Use Small Font Size";
            }
            else
            {
                strLargeText = @"Use Large Font Size";
            }

            // The separator is offered as an entry, but it matches none of the labels compared
            // below.
            strAction = await UserInterface.ActionSheet_Select("CHANGE A SETTING", new string[] { strShowNonCore, "────────────────────────────", strShowHouseButtons, strContinuousMode, strShowFindButtons, strShowNonEssential, strLargeText, strMaxPhotos });
            // The result is compared with each label in turn. A result that matches none of them,
            // including the separator, leaves every setting unchanged.
            if (strAction == strShowNonCore)
            {
                bOK = await ShowNonCore_Clicked();
            }
            else if (strAction == strShowHouseButtons)
            {
                ShowHouseButtons_Clicked();
            }
            else if (strAction == strContinuousMode)
            {
                // Continuous mode is only flipped here. No controls change at this point, and
                // there is no bInitialized check as the other toggles have.
                ContinuousMode = !ContinuousMode;
            }
            else if (strAction == strShowFindButtons)
            {
                ShowFindButtons_Clicked();
            }
            else if (strAction == strShowNonEssential)
            {
                ShowNonEssential_Clicked();
            }
            else if (strAction == strLargeText)
            {
                LargeText_Clicked();
            }
            else if (strAction == strMaxPhotos)
            {
                // The limit picked in MaxPhotos_Clicked is ignored here. Only the ShowNonCore
                // branch can change bOK.
                await MaxPhotos_Clicked();
            }

            return bOK;
        }

        /// <summary>
        /// Flips the non-core flag once bInitialized is true, then refills the attribute list and
        /// clears the screen to match. It always returns true.
        /// </summary>
        protected async Task<bool> ShowNonCore_Clicked()
        {
            bool bOK = true;

            if (bInitialized)
            {
                ShowNonCore = !ShowNonCore;
            }

            // btnNonCore is usable only while non-core attributes are shown.
            btnNonCore.IsEnabled = ShowNonCore;

            // The list refill is awaited before ClearScreen, so the screen is cleared only after
            // the new list is in place.
            await lvAttributes_Fill();

            ClearScreen();

            return bOK;
        }

        /// <summary>
        /// Applies the house button flag by adding or removing the four toolbar items. Before
        /// initialization it applies the stored value without flipping it.
        /// </summary>
        protected void ShowHouseButtons_Clicked()
        {
            if (bInitialized)
            {
                ShowHouseButtons = !ShowHouseButtons;
            }

            if (ShowHouseButtons)
            {
                HouseButtons_Add();
            }
            else
            {
                HouseButtons_Delete();
            }
        }

        /// <summary>
        /// The four items are inserted at positions 0 to 3, which leaves objShowHouseExternal at
        /// index 1.
        /// </summary>
        protected void HouseButtons_Add()
        {
            // IndexOf gives -1 when the item is absent. The test also passes when the item sits at
            // index 0.
            if (ToolbarItems.IndexOf(objShowHouseExternal) <= 0)
            {
                ToolbarItems.Insert(0, objShowHouseExternalSeparator);
                ToolbarItems.Insert(1, objShowHouseExternal);
                ToolbarItems.Insert(2, objShowHouseInternalSeparator);
                ToolbarItems.Insert(3, objShowHouseInternal);
            }
        }

        /// <summary>
        /// The guard matches the layout built by HouseButtons_Add, where objShowHouseExternal sits
        /// at index 1. If it is absent, nothing is removed.
        /// </summary>
        protected void HouseButtons_Delete()
        {
            if (ToolbarItems.IndexOf(objShowHouseExternal) > 0)
            {
                ToolbarItems.Remove(objShowHouseExternalSeparator);
                ToolbarItems.Remove(objShowHouseExternal);
                ToolbarItems.Remove(objShowHouseInternalSeparator);
                ToolbarItems.Remove(objShowHouseInternal);
            }
        }

        /// <summary>
        /// Shows or hides the calculator shading and all its buttons together. Passing false for
        /// bToggleShowCalculator reapplies the current ShowCalculator value without flipping it.
        /// </summary>
        protected void ShowCalculator_Clicked(bool bToggleShowCalculator=true)
        {
            // This uses the non-short-circuit & on two bools, so it flips only when both are true.
            // The result is the same as with &&.
            if (bInitialized & bToggleShowCalculator)
            {
                ShowCalculator = !ShowCalculator;
            }

            objShadingCalc.IsVisible = ShowCalculator;
            btnCalc0.IsVisible = ShowCalculator;
            btnCalc1.IsVisible = ShowCalculator;
            btnCalc2.IsVisible = ShowCalculator;
            btnCalc3.IsVisible = ShowCalculator;
            btnCalc4.IsVisible = ShowCalculator;
            btnCalc5.IsVisible = ShowCalculator;
            btnCalc6.IsVisible = ShowCalculator;
            btnCalc7.IsVisible = ShowCalculator;
            btnCalc8.IsVisible = ShowCalculator;
            btnCalc9.IsVisible = ShowCalculator;
            btnCalcDecimalPoint.IsVisible = ShowCalculator;
            btnCalcEquals.IsVisible = ShowCalculator;
            btnCalcPlus.IsVisible = ShowCalculator;
            btnCalcMinus.IsVisible = ShowCalculator;
            btnCalcMultiply.IsVisible = ShowCalculator;
            btnCalcDivide.IsVisible = ShowCalculator;
            btnCalcClear.IsVisible = ShowCalculator;
        }

        /// <summary>
        /// The finder header grid follows ShowFindButtons. The flag is flipped only once
        /// initialized.
        /// </summary>
        protected void ShowFindButtons_Clicked()
        {
            if (bInitialized)
            {
                ShowFindButtons = !ShowFindButtons;
            }

            objGridHeader.IsVisible = ShowFindButtons;
        }
        
        /// <summary>
        /// Shows or hides each label and its input for the non-essential fields as a pair, so a
        /// label is never left without its input.
        /// </summary>
        protected void ShowNonEssential_Clicked()
        {
            if (bInitialized)
            {
                ShowNonEssential = !ShowNonEssential;
            }

            lblAttribute.IsVisible = ShowNonEssential;
            entAttribute.IsVisible = ShowNonEssential;
            lblAction.IsVisible = ShowNonEssential;
            entAction.IsVisible = ShowNonEssential;
            lblUOM.IsVisible = ShowNonEssential;
            entUOM.IsVisible = ShowNonEssential;
            lblCost.IsVisible = ShowNonEssential;
            entCost.IsVisible = ShowNonEssential;
            lblLife.IsVisible = ShowNonEssential;
            entLife.IsVisible = ShowNonEssential;
            lblActionDate.IsVisible = ShowNonEssential;
            dpActionDate.IsVisible = ShowNonEssential;
        }

        /// <summary>
        /// Flips the large text flag once initialized, then sets font sizes and row heights across
        /// the whole page from one of two presets.
        /// </summary>
        protected void LargeText_Clicked()
        {
            if (bInitialized)
            {
                LargeText = !LargeText;
            }

            double dblLargeLabel;
            double dblSmallLabel;
            double dblLargeButton;
            double dblLargeEntry;
            double dblLargeEditor;
            int intHeight;

            // In large mode, headers use Medium, captions use Small and inputs use Small, with a
            // height of 46. In small mode each size drops one step (Small, Micro, Micro) and the
            // height becomes 38.
            if (LargeText)
            {
                dblLargeLabel = Device.GetNamedSize(NamedSize.Medium, typeof(Xamarin.Forms.Label));
                dblSmallLabel = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Label));
                dblLargeButton = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Button));
                dblLargeEntry = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Entry));
                dblLargeEditor = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Editor));
                intHeight = 46;
            }
            else
            {
                dblLargeLabel = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Label));
                dblSmallLabel = Device.GetNamedSize(NamedSize.Micro, typeof(Xamarin.Forms.Label));
                dblLargeButton = Device.GetNamedSize(NamedSize.Micro, typeof(Xamarin.Forms.Button));
                dblLargeEntry = Device.GetNamedSize(NamedSize.Micro, typeof(Xamarin.Forms.Entry));
                dblLargeEditor = Device.GetNamedSize(NamedSize.Micro, typeof(Xamarin.Forms.Editor));
                intHeight = 38;
            }

            lblHeaderPropertyAttribute.FontSize = dblLargeLabel; 
            lblLocation.FontSize = dblSmallLabel; 
            lblAttribute.FontSize = dblSmallLabel; 
            lblValue.FontSize = dblSmallLabel; 
            lblCommentsPA.FontSize = dblSmallLabel; 
            lblValueNew.FontSize = dblSmallLabel; 
            lblAction.FontSize = dblSmallLabel; 
            lblCondition.FontSize = dblSmallLabel; 
            lblPriority.FontSize = dblSmallLabel; 
            lblQuantity.FontSize = dblSmallLabel; 
            lblUOM.FontSize = dblSmallLabel; 
            lblCost.FontSize = dblSmallLabel; 
            lblLife.FontSize = dblSmallLabel; 
            lblActionDate.FontSize = dblSmallLabel; 
            lblCommentsPM.FontSize = dblSmallLabel; 
            lblCompleted.FontSize = dblSmallLabel; 
            lblHeaderPhoto.FontSize = dblLargeLabel; 
            lblFileName.FontSize = dblSmallLabel; 
            lblDescription.FontSize = dblSmallLabel; 
            btnLocation.FontSize = dblLargeButton; 
            entAttribute.FontSize = dblLargeEntry; 
            btnValue.FontSize = dblLargeButton; 
            entValue.FontSize = dblLargeEntry; 
            edValue.FontSize = dblLargeEditor; 
            dpValue.FontSize = (float)dblLargeEditor; 
            edCommentsPA.FontSize = dblLargeEditor; 
            btnValueNew.FontSize = dblLargeButton; 
            entAction.FontSize = dblLargeEntry; 
            btnCondition.FontSize = dblLargeButton; 
            btnPriority.FontSize = dblLargeButton; 
            entQuantity.FontSize = dblLargeEntry; 
            entUOM.FontSize = dblLargeEntry; 
            entCost.FontSize = dblLargeEntry; 
            entLife.FontSize = dblLargeEntry; 
            dpActionDate.FontSize = (float)dblLargeEditor; 
            edCommentsPM.FontSize = dblLargeEditor; 
            entFileName.FontSize = dblLargeEntry; 
            entDescription.FontSize = dblLargeEntry; 
            btnValueVR.FontSize = dblLargeButton; 
            btnQuantityVR.FontSize = dblLargeButton; 
            btnCommentsPAVR.FontSize = dblLargeButton; 
            btnCommentsPMVR.FontSize = dblLargeButton; 
            btnCalc0.FontSize = dblLargeButton; 
            btnCalc1.FontSize = dblLargeButton; 
            btnCalc2.FontSize = dblLargeButton; 
            btnCalc3.FontSize = dblLargeButton; 
            btnCalc4.FontSize = dblLargeButton; 
            btnCalc5.FontSize = dblLargeButton; 
            btnCalc6.FontSize = dblLargeButton; 
            btnCalc7.FontSize = dblLargeButton; 
            btnCalc8.FontSize = dblLargeButton; 
            btnCalc9.FontSize = dblLargeButton; 
            btnCalcDecimalPoint.FontSize = dblLargeButton; 
            btnCalcEquals.FontSize = dblLargeButton; 
            btnCalcPlus.FontSize = dblLargeButton; 
            btnCalcMinus.FontSize = dblLargeButton; 
            btnCalcMultiply.FontSize = dblLargeButton; 
            btnCalcDivide.FontSize = dblLargeButton; 
            btnCalcClear.FontSize = dblLargeButton; 
            btnFilter.FontSize = dblLargeButton; 

            // Each cell in the grouped attribute list gets the flag as well, so list rows follow
            // the same size setting as the form controls.
            foreach (ViewModels.PropertyAttributeGroupData objGroup in lstGroupsLV)
            {
                foreach (ViewModels.PropertyAttributeCellData objData in objGroup)
                {
                    objData.LargeText = LargeText;
                }
            }

            lblCountMatching.FontSize = dblSmallLabel; 
            lblCountRecorded.FontSize = dblSmallLabel; 
            btnCamera.FontSize = dblLargeButton; 
            lblShowHouseOverlays.FontSize = dblSmallLabel; 
            btnGeneralInfo.FontSize = dblLargeButton; 
            btnNROSH.FontSize = dblLargeButton; 
            btnAllAttributes.FontSize = dblLargeButton; 
            btnPropertyAttributes.FontSize = dblLargeButton; 
            btnMaintenance.FontSize = dblLargeButton; 
            btnRecorded.FontSize = dblLargeButton; 
            btnNotRecorded.FontSize = dblLargeButton; 
            btnNonCore.FontSize = dblLargeButton; 
            btnSave.FontSize = dblLargeButton; 
            btnNew.FontSize = dblLargeButton; 
            btnDelete.FontSize = dblLargeButton; 
            lblStatus.FontSize = dblSmallLabel;

            // Row heights are set after the font sizes and use the same height value for inputs,
            // calculator icons, voice buttons, the keypad and the filter bar buttons.
            btnLocation.HeightRequest = intHeight;
            entAttribute.HeightRequest = intHeight;
            btnValue.HeightRequest = intHeight;
            entValue.HeightRequest = intHeight;
            dpValue.HeightRequest = intHeight;
            btnValueNew.HeightRequest = intHeight;
            entAction.HeightRequest = intHeight;
            btnCondition.HeightRequest = intHeight;
            btnPriority.HeightRequest = intHeight;
            entQuantity.HeightRequest = intHeight;
            entUOM.HeightRequest = intHeight;
            entCost.HeightRequest = intHeight;
            entLife.HeightRequest = intHeight;
            dpActionDate.HeightRequest = intHeight;
            entFileName.HeightRequest = intHeight;
            entDescription.HeightRequest = intHeight;

            imgQuantityCalc.HeightRequest = intHeight;
            imgCostCalc.HeightRequest = intHeight;
            imgLifeCalc.HeightRequest = intHeight;

            btnValueVR.HeightRequest = intHeight;
            btnQuantityVR.HeightRequest = intHeight;
            btnCostVR.HeightRequest = intHeight;
            btnLifeVR.HeightRequest = intHeight;
            btnCommentsPAVR.HeightRequest = intHeight;
            btnCommentsPMVR.HeightRequest = intHeight;

            btnCalc0.HeightRequest = intHeight;
            btnCalc1.HeightRequest = intHeight;
            btnCalc2.HeightRequest = intHeight;
            btnCalc3.HeightRequest = intHeight;
            btnCalc4.HeightRequest = intHeight;
            btnCalc5.HeightRequest = intHeight;
            btnCalc6.HeightRequest = intHeight;
            btnCalc7.HeightRequest = intHeight;
            btnCalc8.HeightRequest = intHeight;
            btnCalc9.HeightRequest = intHeight;
            btnCalcDecimalPoint.HeightRequest = intHeight;
            btnCalcEquals.HeightRequest = intHeight;
            btnCalcPlus.HeightRequest = intHeight;
            btnCalcMinus.HeightRequest = intHeight;
            btnCalcMultiply.HeightRequest = intHeight;
            btnCalcDivide.HeightRequest = intHeight;
            btnCalcClear.HeightRequest = intHeight;

            btnGeneralInfo.HeightRequest = intHeight;
            btnNROSH.HeightRequest = intHeight;
            btnAllAttributes.HeightRequest = intHeight;
            btnPropertyAttributes.HeightRequest = intHeight;
            btnMaintenance.HeightRequest = intHeight;
            btnRecorded.HeightRequest = intHeight;
            btnNotRecorded.HeightRequest = intHeight;
            btnNonCore.HeightRequest = intHeight;
        }

        /// <summary>
        /// Lets the user pick a new photo limit from a fixed list of 1 to 50. It returns the number
        /// picked, or 5 when no valid choice is made, in which case MaxPhotos keeps its previous
        /// value.
        /// </summary>
        protected async Task<int> MaxPhotos_Clicked()
        {
            int intMaxPhotos = 5;

            string strAction = await UserInterface.ActionSheet_Select("MAXIMUM NUMBER OF PHOTOGRAPHIC RECORDS (1-50)", new string[] { "1", "2", "3", "4", "5", "10", "15", "20", "30", "40", "50" });
            if (UserInterface.IsActionValid(strAction))
            {
                // The options are all numeric text, so Convert.ToInt32 parses any valid choice.
                intMaxPhotos = Convert.ToInt32(strAction);
                MaxPhotos = intMaxPhotos;

                // The photo list is refilled only when an item is selected.
                if (objSelectedItem != null)
                {
                    // The list is refilled after MaxPhotos changes, so the refill uses the new
                    // limit.
                    lstPhoto_Fill(objSelectedItem.PropertyAttributeId);
                }

                // If the photo being viewed is now above the new limit, the view returns to the
                // details view (0). For example, with photo 8 open and MaxPhotos set to 5, the
                // number becomes 0. ShowPart then switches the grids to the details view.
                if (intSelectedPhotoNumber > MaxPhotos)
                {
                    intSelectedPhotoNumber = 0;
                    ShowPart();
                }
            }

            return intMaxPhotos;
        }

        protected void ShowHelp_Clicked()
        {
            UserInterface.OpenHelp();
        }

        /// <summary>
        /// Chooses the filter dialog by software mode and returns its result unchanged.
        /// </summary>
        protected async Task<bool> btnFilter_OnButtonClicked()
        {
            bool bResult;

            // Only the exact text "Commercial Building" selects the commercial filter. Every other
            // mode value, including null, uses the housing filter.
            if (Core.Modules.General.SoftwareMode == "Commercial Building")
            {
                bResult = await SelectFilterCommercial();
            }
            else
            {
                bResult = await SelectFilterHousing();
            }

            return bResult;
        }
    }
}
