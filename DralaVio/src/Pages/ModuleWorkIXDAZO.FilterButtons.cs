/*
 * Partial page logic that resizes the layout for the device orientation, keeps the page's display
 * settings in Application.Current.Properties, and runs the three-level category filters plus a
 * text or prefix filter. Page_SizeChanged sets grid and image widths, reloads overlays and grid 1,
 * then shows only the panel for intPartIndex. Each filter button builds an option list from
 * lookups and shows an action sheet. It writes the choice into button and header texts, refills
 * the rate list and the next grid, recolours frames and overlays, and then enables and navigates
 * to the right level. btnFilter1.Text and btnFilter2.Text hold the current level-1 and level-2
 * choices that the lower levels read. Choosing a higher level resets the lower ones.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;
using DralaVio.Core;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Common;
using SignaturePad.Forms;
using DralaVio.Core.Modules;

namespace DralaVio.Pages
{
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
        /// <summary>
        /// Chooses one set of widths by orientation and pushes them into grids and controls.
        /// Because the test is Width &gt; Height, a square page takes the portrait values. The
        /// landscape switch, house and summary-photo widths come from fields; every other width is
        /// a literal.
        /// </summary>
        private void Page_SizeChanged(object sender, EventArgs e)
        {
            double dblWidthG3C1, dblWidthC4OnOff, dblWidthG4C0, dblWidthG4C1, dblWidthHouse, dblWidthPhoto, dblWidthPhotoSummary, dblWidthPhotoSummaryBig;
            // Landscape only when strictly wider than tall; equal sizes fall to the portrait
            // branch.
            if (Width > Height)
            {
                // Landscape layout
                dblWidthG3C1 = 175.0;
                // Landscape switch width comes from dblWidthSwitch, while portrait uses a fixed
                // 40.0 in the other branch.
                dblWidthC4OnOff = dblWidthSwitch;
                dblWidthG4C0 = 115.0;
                dblWidthG4C1 = 610.0;
                dblWidthHouse = dblWidthHouseLandscape;
                dblWidthPhoto = 690.0;
                dblWidthPhotoSummary = dblWidthPhotoSummaryL;                
                dblWidthPhotoSummaryBig = 430.0;
            }
            else
            {
                // Portrait layout
                dblWidthG3C1 = 100.0;
                dblWidthC4OnOff = 40.0;
                dblWidthG4C0 = 115.0;
                dblWidthG4C1 = 355.0;
                dblWidthHouse = 474.5;
                dblWidthPhoto = 435.0;
                dblWidthPhotoSummary = dblWidthPhotoSummaryP;
                dblWidthPhotoSummaryBig = 280.0;
            }

            // A double converts implicitly to an absolute GridLength, so each cast fixes the
            // column to that many units.
            objGridHouse.ColumnDefinitions[0].Width = (GridLength)dblWidthHouse;
            objGridContent4.ColumnDefinitions[0].Width = (GridLength)dblWidthG3C1;
            objGridPhoto.ColumnDefinitions[0].Width = (GridLength)dblWidthG4C0;
            objGridPhoto.ColumnDefinitions[1].Width = (GridLength)dblWidthG4C1;
            objGridSummaryPhoto.ColumnDefinitions[2].Width = (GridLength)dblWidthPhotoSummary;

            // Overlays are reloaded before RefreshOverlays, so the refresh recolours whatever
            // lstOverlay holds after the reload. Grid 1 is refilled after the new widths are set.
            LoadHouseOverlays();
            RefreshOverlays();
            objGrid1_Fill();

            // Every panel is hidden first, so at most one is visible afterwards. If intPartIndex
            // matches none of the branches below, all stay hidden.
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
            if (intPartIndex == WorkIXDAZO.PartIndex.House)
            {
                // bInitialized is false only for the duration of this ShowHouse_Clicked call and
                // true afterwards, so code reading the flag during the call sees the page as not
                // yet initialized.
                bInitialized = false;
                ShowHouse_Clicked();
                bInitialized = true;
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.C1)
            {
                // The part index is one step ahead of the panel name: C1 shows Content2, C2 shows
                // Content3, and C3 shows Content4. objScrollViewContent1 is never shown here.
                objScrollViewContent2.IsVisible = true;
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.C2)
            {
                objScrollViewContent3.IsVisible = true;
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.C3)
            {
                // For part C3, bShowComponentDetails picks between the full component view and the
                // _PI view.
                if (bShowComponentDetails)
                {
                    objScrollViewContent4.IsVisible = true;
                }
                else
                {
                    objScrollViewContent4_PI.IsVisible = true;
                }
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.BPhotoBefore || intPartIndex == WorkIXDAZO.PartIndex.BPhotoDuring || intPartIndex == WorkIXDAZO.PartIndex.BPhotoAfter)
            {
                // Photos before, during and after all share the single photo scroll view.
                objScrollViewPhoto.IsVisible = true;
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Summary)
            {
                objStackLayoutSummary.IsVisible = true;
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Summary2)
            {
                objStackLayoutSummaryAuth.IsVisible = true;
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Summary3)
            {
                objScrollViewSummaryPhoto.IsVisible = true;
            }

            //----------------------------------------
            // Components Grid
            //----------------------------------------
            objGridContent4.ColumnDefinitions[2].Width = (GridLength)dblWidthC4OnOff;
            // Component grid columns 2 to 5 all take the switch width: dblWidthSwitch in landscape
            // and 40 in portrait.
            objGridContent4.ColumnDefinitions[3].Width = (GridLength)dblWidthC4OnOff;
            objGridContent4.ColumnDefinitions[4].Width = (GridLength)dblWidthC4OnOff;
            objGridContent4.ColumnDefinitions[5].Width = (GridLength)dblWidthC4OnOff;

            //----------------------------------------
            // Photo Navigation Grid
            //----------------------------------------
            edFileName.WidthRequest = dblWidthG4C1;
            entDescriptionPhoto.WidthRequest = dblWidthG4C1;
            imgPhoto.WidthRequest = dblWidthPhoto;
            // Height is the width times the ratio from GetImageAspectRatioV(null). For example, a
            // portrait width of 435 with a ratio of 0.75 gives 326.25.
            imgPhoto.HeightRequest = dblWidthPhoto * UserInterface.GetImageAspectRatioV(null);
            imgSummaryPhoto.WidthRequest = dblWidthPhotoSummaryBig;
            // Same width-times-ratio sizing for the large summary photo: 430 in landscape, 280 in
            // portrait.
            imgSummaryPhoto.HeightRequest = dblWidthPhotoSummaryBig * UserInterface.GetImageAspectRatioV(null);
        }
        /// <summary>
        /// Persisted in the application properties dictionary under a page-specific key. Reads
        /// return "(NOT RECORDED)" until a value has been set.
        /// </summary>
        public string DefaultAssignTo
        {
            get
            {
                var strDefaultAssignTo = "(NOT RECORDED)";
                if (Application.Current.Properties.ContainsKey("WorkIXDAZO_DefaultAssignTo"))
                {
                    strDefaultAssignTo = Convert.ToString(Application.Current.Properties["WorkIXDAZO_DefaultAssignTo"]);
                }
                return strDefaultAssignTo;
            }
            set
            {
                Application.Current.Properties["WorkIXDAZO_DefaultAssignTo"] = value.ToString();
                // The task from SavePropertiesAsync is not awaited, so the setter returns before
                // the save finishes. The in-memory value is visible at once.
                Application.Current.SavePropertiesAsync();
            }
        }
        public bool ShowFullRates
        {
            get
            {
                // True only in project modes STAGE 1, STAGE 2 and STAGE 3. The filter buttons then
                // list every classification instead of only those with data.
                return (General.ProjectMode == "STAGE 1" || General.ProjectMode == "STAGE 2" || General.ProjectMode == "STAGE 3");
            }
        }
        /// <summary>
        /// Stored as the text of a bool and read back with Convert.ToBoolean. It defaults to true
        /// when the key has never been written.
        /// </summary>
        public bool UseDefaultQuantity
        {
            get
            {
                bool bUseDefaultQuantity = true;
                if (Application.Current.Properties.ContainsKey("WorkIXDAZO_UseDefaultQuantity"))
                {
                    bUseDefaultQuantity = Convert.ToBoolean(Application.Current.Properties["WorkIXDAZO_UseDefaultQuantity"]);
                }
                return bUseDefaultQuantity;
            }
            set
            {
                Application.Current.Properties["WorkIXDAZO_UseDefaultQuantity"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }
		/// <summary>
		/// Private flag with the same storage pattern. Unlike the other flags it defaults to false.
		/// </summary>
		private bool ShowHouse
		{
            get
            {
                bool bShowHouse = false;
                if (Application.Current.Properties.ContainsKey("WorkIXDAZO_ShowHouse"))
                {
                    bShowHouse = Convert.ToBoolean(Application.Current.Properties["WorkIXDAZO_ShowHouse"]);
                }
                return bShowHouse;
            }
            set
            {
                Application.Current.Properties["WorkIXDAZO_ShowHouse"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Defaults to true until the user toggles it from the settings sheet.
        /// </summary>
        public bool ShowFilterButtons
        {
            get
            {
                bool bShowFilterButtons = true;
                if (Application.Current.Properties.ContainsKey("WorkIXDAZO_ShowFilterButtons"))
                {
                    bShowFilterButtons = Convert.ToBoolean(Application.Current.Properties["WorkIXDAZO_ShowFilterButtons"]);
                }
                return bShowFilterButtons;
            }
            set
            {
                Application.Current.Properties["WorkIXDAZO_ShowFilterButtons"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Falls back to strColumnLayout4T when no layout has been saved.
        /// </summary>
        public string ColumnLayout
        {
            get
            {
                string strColumnLayout = strColumnLayout4T;
                if (Application.Current.Properties.ContainsKey("WorkIXDAZO_ColumnLayout"))
				{
                    strColumnLayout = Convert.ToString(Application.Current.Properties["WorkIXDAZO_ColumnLayout"]);
                }
				return strColumnLayout;
            }
            set
            {
                Application.Current.Properties["WorkIXDAZO_ColumnLayout"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Defaults to true when unset.
        /// </summary>
        public bool LargeText
        {
            get
            {
                bool bLargeText = true;
                if (Application.Current.Properties.ContainsKey("WorkIXDAZO_LargeText"))
                {
                    bLargeText = Convert.ToBoolean(Application.Current.Properties["WorkIXDAZO_LargeText"]);
                }
                return bLargeText;
            }
            set
            {
                Application.Current.Properties["WorkIXDAZO_LargeText"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Defaults to true when unset.
        /// </summary>
        public bool CellPadding
        {
            get
            {
                bool bCellPadding = true;
                if (Application.Current.Properties.ContainsKey("WorkIXDAZO_CellPadding"))
                {
                    bCellPadding = Convert.ToBoolean(Application.Current.Properties["WorkIXDAZO_CellPadding"]);
                }
                return bCellPadding;
            }
            set
            {
                Application.Current.Properties["WorkIXDAZO_CellPadding"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }
        /// <summary>
        /// Builds each menu label from the current setting so the entry names the change it will
        /// make, then dispatches by comparing the returned text with those labels. Choosing a
        /// separator, cancelling or any other result matches no branch and does nothing. The method
        /// always returns true.
        /// </summary>
        protected async Task<bool> Settings_Clicked()
        {
            bool bOK = true;
            var strDefaultQuantity = "";
            var strShowHouse = "";
            var strShowFilterButtons = "";
            var strColumnLayout = "";
            var strLargeText = "";
            var strCellPadding = "";
            var strThumbnailSize = "";
            if (UseDefaultQuantity)
            {
                // When default quantity is currently on, the entry offers switching it so the
                // default becomes 0, and the reverse when off.
                strDefaultQuantity = "Set Default Quantity = 0 (PHASE 1 Only)";
            }
            else
            {
                strDefaultQuantity = "Set Default Quantity = 1 (PHASE 1 Only)";
            }
            if (ShowHouse)
			{
				strShowHouse = "Hide House Navigation Picture";
            }
            else
			{
				strShowHouse = "Show House Navigation Picture";
            }
            if (ShowFilterButtons)
            {
                strShowFilterButtons = "Hide Filter Buttons";
            }
            else
            {
                strShowFilterButtons = "Show Filter Buttons";
            }
            // This label is chosen from ShowHouse, not from ColumnLayout. With the house picture
            // shown it names CAT(2) and CAT(3); otherwise it names all three categories.
            if (ShowHouse)
            {
                strColumnLayout = "Change Column Layout - CAT(2) and CAT(3)";
            }
            else
            {
                strColumnLayout = "Change Column Layout - CAT(1), CAT(2) and CAT(3)";
            }
            if (LargeText)
            {
                strLargeText = "Use Small Font Size";
            }
            else
            {
                strLargeText = "Use Large Font Size";
            }
            if (CellPadding)
            {
                strCellPadding = "Use Thin Cell Padding (for Components List)";
            }
            else
            {
                strCellPadding = "Use Thick Cell Padding (for Components List)";
            }
            strThumbnailSize = "Change Schedule of Works Thumbnail Size";
            // Dispatch below relies on every label being distinct text. The two identical
            // separator strings have no branch.
            var strAction = await UserInterface.ActionSheet_Select("CHANGE A SETTING", new string[] { strDefaultQuantity, "────────────────────────────", strShowHouse, strShowFilterButtons, strColumnLayout, strLargeText, strCellPadding, "────────────────────────────", strThumbnailSize });
            if (strAction == strDefaultQuantity)
            {
                UseDefaultQuantity_Clicked();
            }
            else if (strAction == strShowHouse)
			{
				ShowHouse_Clicked();
			}
            else if (strAction == strShowFilterButtons)
            {
                ShowFilterButtons_Clicked();
            }
            else if (strAction == strColumnLayout)
			{
				ColumnLayout_Clicked();
			}
            else if (strAction == strLargeText)
            {
                LargeText_Clicked();
            }
            else if (strAction == strCellPadding)
            {
                CellPadding_Clicked();
            }
            else if (strAction == strThumbnailSize)
            {
                ThumbnailSize_Clicked();
            }
            return bOK;
        }
        protected void ShowHelp_Clicked()
		{
			UserInterface.OpenHelp();
		}    
        /// <summary>
        /// Always forgets the selected overlay. Only when the overlay switch is off does it repaint
        /// every overlay: enabled ones become transparent, and disabled ones take the disabled
        /// colour at semi opacity. Enabled overlays keep whatever opacity they already had.
        /// </summary>
        protected void ClearSelectedOverlay()
        {
            objSelectedOverlay = null;
            if (!swShowHouseOverlays.IsToggled)
            {
                foreach (var objBoxViewEx in lstOverlay)
                {
                    if (objBoxViewEx.IsEnabled)
                    {
                        objBoxViewEx.BackgroundColor = Color.Transparent;
                    }
                    else
                    {
                        objBoxViewEx.BackgroundColor = UserInterface.objColorOverlayDisabled;
                        objBoxViewEx.Opacity = dblOpacitySemi;
                    }
                }
            }
        }
        /// <summary>
        /// Runs only when the overlay switch is off and the project mode is STAGE 4. It repaints
        /// each overlay the same way ClearSelectedOverlay does, then re-highlights the one whose
        /// Name matches the selection.
        /// </summary>
        protected void RefreshOverlays()
        {
            if (!swShowHouseOverlays.IsToggled)
            { 
                if (General.ProjectMode == "STAGE 4")
                {
                    foreach (var objBoxViewEx in lstOverlay)
                    {
                        if (objBoxViewEx.IsEnabled)
                        {
                            objBoxViewEx.BackgroundColor = Color.Transparent;
                        }
                        else
                        {
                            objBoxViewEx.BackgroundColor = UserInterface.objColorOverlayDisabled;
                            objBoxViewEx.Opacity = dblOpacitySemi;
                        }
                        if (objSelectedOverlay != null && objSelectedOverlay.Name == objBoxViewEx.Name)
                        {
                            objBoxViewEx.BackgroundColor = UserInterface.objColorOverlaySelected;
                            objBoxViewEx.Opacity = dblOpacitySelected;
                            // The selection is matched by Name and then reassigned to the box in
                            // lstOverlay. After overlays are reloaded, objSelectedOverlay
                            // therefore points at the current box with that name.
                            objSelectedOverlay = objBoxViewEx;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Offers the custom, prefix and component-number filter types. The prefix path opens a
        /// second sheet listing component prefixes. Any valid result resets the three category
        /// levels, refills the rate list and grid 1, and disables deeper navigation.
        /// </summary>
        protected async void btnFilter_OnButtonClicked(object sender, EventArgs e)
        {
			var lstOptions = new List<string>();
			var strPrefixOld = "";
			var strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER", new string[] { strFilterCustom, strFilterPrefix, strFilterComponentNumber });
			if (strAction == strFilterPrefix)
            {
                // Prefixes are the text before the first ':' in each rate description.
                var objLookupRateList = objModule.FindLookupRateIXDAZOList_Description();
                foreach (var objLookupRate in objLookupRateList)
				{
					var astrAuthorisation = objLookupRate.Description.Split(':');
					// Descriptions without a ':' split into one part and are skipped.
					if (astrAuthorisation.Length >= 2)
					{
                        var strPrefix = astrAuthorisation[0];
						// A prefix is skipped only when it equals the one just before it, so
						// duplicates are removed only when adjacent. For example, "AB:x", "AB:y",
						// "CD:z", "AB:w" yields AB, CD, AB.
						if (strPrefix != strPrefixOld)
						{
							strPrefixOld = strPrefix;
                            lstOptions.Add(strPrefix);
                        }
                    }
                }
                var astrActions = lstOptions.ToArray();
                strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER (by Component Prefix)", astrActions);
				if (UserInterface.IsActionValid(strAction))
				{
                    // Puts the chosen prefix with its colon into the text filter; for example,
                    // choosing AB sets "AB:".
                    entFilter.Text = strAction + ":";
                }
            }
            // At this point strAction holds the first sheet's choice, or on the prefix path the
            // chosen prefix. strFilterType receives whichever of these it is.
            if (UserInterface.IsActionValid(strAction))
            {
                strFilterType = strAction;
                ClearSelectedOverlay();
                // All category buttons and headers go back to their show-all texts, because a text
                // filter replaces any category choice.
                btnFilter1.Text = strShowAll1;
                btnFilter2.Text = strShowAll2;
                btnFilter3.Text = strShowAll3;
                lblHeader2.Text = strShowAll2;
                lblHeader3.Text = strShowAll3;
                lvRate_Fill();
                objGrid1_Fill();
                // btnNew_OnButtonClicked is invoked directly with throwaway sender and args after
                // the lists are refilled.
                btnNew_OnButtonClicked(new object(), new EventArgs());
                //----------------------------------------
                // Disable Navigation buttons
                //----------------------------------------
                btnNav2.IsEnabled = false;
                btnNav3.IsEnabled = false;
                btnNav4.IsEnabled = false;
                btnNavPhoto1.IsEnabled = false;
                btnNavPhoto2.IsEnabled = false;
                btnNavPhoto3.IsEnabled = false;
                btnNavPhoto4.IsEnabled = false;
                btnNavPhoto5.IsEnabled = false;
            }
            else
            {
                // A cancelled or invalid choice clears the filter type; the text box and lists are
                // left as they were.
                strFilterType = "";
            }
        }
        /// <summary>
        /// Category 1 filter. The options are show-all, a separator, then each level-1
        /// classification, either all of them under ShowFullRates or only those with data. A valid
        /// choice sets level 1, resets levels 2 and 3, refills the lists and recolours overlays and
        /// frames. It then navigates either to level 2 or back to the house view. The method always
        /// returns true.
        /// </summary>
        protected async Task<bool> btnFilter1_OnButtonClicked()
        {
            //--------------
            // CATEGORY 1
            //--------------
            IList<EntityLookupClassification1IXDAZO> objModelList = objModule.FindLookupClassification1IXDAZOList();
            var lstOptions = new List<string>();
            string[] astrActions;
            var bShowForThisFilter = false;
            var bFilterApplied = false;
            var intIndex = 0;
            var bAlternateCell = false;
            lstOptions.Add(strShowAll1);
            lstOptions.Add("────────────────────────────");
            foreach (EntityLookupClassification1IXDAZO entModel in objModelList)
            {
                if (ShowFullRates)
                {
                    bShowForThisFilter = true;
                }
                else
                {
                    // Outside STAGE 1–3, each classification is checked one by one for data, and
                    // those without data are left off the sheet.
                    bShowForThisFilter = objModule.HasDataForClassification1(entModel.Classification1);
                }
                if (bShowForThisFilter)
                {
                    lstOptions.Add(entModel.Classification1);
                }
            }
            astrActions = lstOptions.ToArray();
            var strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER", astrActions);
            if (UserInterface.IsActionValid(strAction))
            {
                // Any text or prefix filter is cleared, so the category choice applies on its own.
                entFilter.Text = "";
                btnFilter1.Text = strAction;
                btnFilter2.Text = strShowAll2;
                btnFilter3.Text = strShowAll3;
                // lblHeader2 shows the level-1 choice as the heading for the level-2 grid.
                lblHeader2.Text = strAction;
                lblHeader3.Text = strShowAll3;
                lvRate_Fill();
                // objGrid2_Fill's result decides below whether level-2 navigation is enabled.
                bFilterApplied = objGrid2_Fill();
                btnNew_OnButtonClicked(new object(), new EventArgs());
                // With the overlay switch off, enabled overlays whose Filter equals the choice are
                // highlighted and other enabled ones turn transparent. Disabled overlays get the
                // disabled colour at semi opacity.
                if (!swShowHouseOverlays.IsToggled)
                {
                    foreach (var objBoxViewEx in lstOverlay)
                    {
                        if (objBoxViewEx.IsEnabled)
                        {
                            if (objBoxViewEx.Filter == strAction)
                            {
                                objBoxViewEx.BackgroundColor = UserInterface.objColorOverlaySelected;
                                objBoxViewEx.Opacity = dblOpacitySelected;
                            }
                            else
                            {
                                objBoxViewEx.BackgroundColor = Color.Transparent;
                            }
                        }
                        else
                        {
                            objBoxViewEx.BackgroundColor = UserInterface.objColorOverlayDisabled;
                            objBoxViewEx.Opacity = dblOpacitySemi;
                        }
                    }
                }
                // intIndex pairs each frame in lstPictureFrame1 with the cell at the same position
                // in lstClassification1. The two lists must be in the same order, and
                // lstClassification1 must have at least as many items.
                foreach (var objFrame in lstPictureFrame1)
                {
                    if (objFrame.Description == strAction)
                    {
                        objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
                        // A cell is coloured only when its frame has no file name. Frames showing
                        // a picture get a transparent cell so the image is not covered.
                        if (string.IsNullOrWhiteSpace(objFrame.FileName))
                        {
                            lstClassification1[intIndex].BackgroundColor = UserInterface.objColorOverlaySelected;
                        }
                        else
                        {
                            lstClassification1[intIndex].BackgroundColor = Color.Transparent;
                        }
                    }
                    else
                    {
                        objFrame.BackgroundColor = UserInterface.objColorFrame;
                        if (string.IsNullOrWhiteSpace(objFrame.FileName))
                        {
                            if (bAlternateCell)
                            {
                                lstClassification1[intIndex].BackgroundColor = UserInterface.objColorBgRowAlt;
                            }
                            else
                            {
                                lstClassification1[intIndex].BackgroundColor = UserInterface.objColorGrid;
                            }
                        }
                        else
                        {
                            lstClassification1[intIndex].BackgroundColor = Color.Transparent;
                        }
                    }
                    // The stripe toggles for every frame, including selected and pictured ones, so
                    // stripe colour follows position. Index 0 gets objColorGrid, index 1 gets
                    // objColorBgRowAlt, and so on.
                    bAlternateCell = !bAlternateCell;
                    intIndex ++;
                }
                // Show-all, or a choice for which grid 2 reports nothing applied, disables level 2
                // and returns to the house view. Otherwise level 2 is enabled and opened.
                if (strAction == strShowAll1)
                {
                    btnNav2.IsEnabled = false;
                    btnNavHouse_Clicked();
                }
                else
                {
                    if (bFilterApplied)
                    {
                        btnNav2.IsEnabled = true;
                        btnNav2_Clicked(true);
                    }
                    else
                    {
                        btnNav2.IsEnabled = false;
                        btnNavHouse_Clicked();
                    }
                }
                // Deeper levels and all photo steps are disabled whatever was chosen, since levels
                // 2 and 3 were just reset.
                btnNav3.IsEnabled = false;
                btnNav4.IsEnabled = false;
                btnNavPhoto1.IsEnabled = false;
                btnNavPhoto2.IsEnabled = false;
                btnNavPhoto3.IsEnabled = false;
                btnNavPhoto4.IsEnabled = false;
                btnNavPhoto5.IsEnabled = false;
            }
            return true;
        }
        /// <summary>
        /// Category 2 filter. It works like level 1, but it reads the current level-1 choice from
        /// btnFilter1.Text, resets only level 3, leaves the overlays alone, and moves between the
        /// level-2 and level-3 views.
        /// </summary>
        protected async Task<bool> btnFilter2_OnButtonClicked()
        {
            //--------------
            // CATEGORY 2
            //--------------
            var strClassification1 = btnFilter1.Text;
            IList<EntityLookupClassification2IXDAZO> objModelList = objModule.FindLookupClassification2IXDAZOList(strClassification1);
            var lstOptions = new List<string>();
            string[] astrActions;
            var bShowForThisFilter = false;
            var bFilterApplied = false;
            var intIndex = 0;
            var bAlternateCell = false;
            lstOptions.Add(strShowAll2);
            lstOptions.Add("────────────────────────────");
            foreach (EntityLookupClassification2IXDAZO entModel in objModelList)
            {
                if (ShowFullRates)
                {
                    bShowForThisFilter = true;
                }
                else
                {
                    // Data is checked for each pair of level-1 and level-2 classifications.
                    bShowForThisFilter = objModule.HasDataForClassification2(entModel.Classification1, entModel.Classification2);
                }
                if (bShowForThisFilter)
                {
                    lstOptions.Add(entModel.Classification2);
                }
            }
            astrActions = lstOptions.ToArray();
            var strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER", astrActions);
            if (UserInterface.IsActionValid(strAction))
            {
                entFilter.Text = "";
                btnFilter2.Text = strAction;
                btnFilter3.Text = strShowAll3;
                // lblHeader3 shows the level-2 choice as the heading for the level-3 grid;
                // btnFilter1 and lblHeader2 are not changed.
                lblHeader3.Text = strAction;
                lvRate_Fill();
                // objGrid3_Fill's result decides whether level-3 navigation is enabled.
                bFilterApplied = objGrid3_Fill();
                btnNew_OnButtonClicked(new object(), new EventArgs());
                // Same positional pairing and striping as level 1, using lstPictureFrame2 and
                // lstClassification2.
                foreach (var objFrame in lstPictureFrame2)
                {
                    if (objFrame.Description == strAction)
                    {
                        objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
                        if (string.IsNullOrWhiteSpace(objFrame.FileName))
                        {
                            lstClassification2[intIndex].BackgroundColor = UserInterface.objColorOverlaySelected;
                        }
                        else
                        {
                            lstClassification2[intIndex].BackgroundColor = Color.Transparent;
                        }
                    }
                    else
                    {
                        objFrame.BackgroundColor = UserInterface.objColorFrame;
                        if (string.IsNullOrWhiteSpace(objFrame.FileName))
                        {
                            if (bAlternateCell)
                            {
                                lstClassification2[intIndex].BackgroundColor = UserInterface.objColorBgRowAlt;
                            }
                            else
                            {
                                lstClassification2[intIndex].BackgroundColor = UserInterface.objColorGrid;
                            }
                        }
                        else
                        {
                            lstClassification2[intIndex].BackgroundColor = Color.Transparent;
                        }
                    }
                    bAlternateCell = !bAlternateCell;
                    intIndex ++;
                }
                // Show-all, or a choice that fills nothing in grid 3, keeps the user on the
                // level-2 view with level 3 disabled.
                if (strAction == strShowAll2)
                {
                    btnNav3.IsEnabled = false;
                    btnNav2_Clicked(true);
                }
                else
                {
                    if (bFilterApplied)
                    {
                        btnNav3.IsEnabled = true;
                        btnNav3_Clicked(true);
                    }
                    else
                    {
                        btnNav3.IsEnabled = false;
                        btnNav2_Clicked(true);
                    }
                }
                // Component and photo steps are disabled after any level-2 change.
                btnNav4.IsEnabled = false;
                btnNavPhoto1.IsEnabled = false;
                btnNavPhoto2.IsEnabled = false;
                btnNavPhoto3.IsEnabled = false;
                btnNavPhoto4.IsEnabled = false;
                btnNavPhoto5.IsEnabled = false;
            }
            return true;
        }
        /// <summary>
        /// Category 3 filter. It reads the level-1 and level-2 choices from their button texts and
        /// lists the matching level-3 classifications. A valid choice refills only the rate list
        /// and does not fill a grid or change any header. It always ends on the level-3 view.
        /// </summary>
        protected async Task<bool> btnFilter3_OnButtonClicked()
        {
            //--------------
            // CATEGORY 3
            //--------------
            var strClassification1 = btnFilter1.Text;
            var strClassification2 = btnFilter2.Text;
            IList<EntityLookupClassification3IXDAZO> objModelList = objModule.FindLookupClassification3IXDAZOList(strClassification1, strClassification2);
            var lstOptions = new List<string>();
            string[] astrActions;
            var bShowForThisFilter = false;
            var intIndex = 0;
            var bAlternateCell = false;
            lstOptions.Add(strShowAll3);
            lstOptions.Add("────────────────────────────");
            foreach (EntityLookupClassification3IXDAZO entModel in objModelList)
            {
                if (ShowFullRates)
                {
                    bShowForThisFilter = true;
                }
                else
                {
                    // Data is checked for each full combination of the three classifications.
                    bShowForThisFilter = objModule.HasDataForClassification3(entModel.Classification1, entModel.Classification2, entModel.Classification3);
                }
                if (bShowForThisFilter)
                {
                    lstOptions.Add(entModel.Classification3);
                }
            }
            astrActions = lstOptions.ToArray();
            var strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER", astrActions);
            if (UserInterface.IsActionValid(strAction))
            {
                entFilter.Text = "";
                btnFilter3.Text = strAction;
                lvRate_Fill();
                btnNew_OnButtonClicked(new object(), new EventArgs());
                // Same positional pairing and striping as the upper levels, using lstPictureFrame3
                // and lstClassification3.
                foreach (var objFrame in lstPictureFrame3)
                {
                    if (objFrame.Description == strAction)
                    {
                        objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
                        if (string.IsNullOrWhiteSpace(objFrame.FileName))
                        {
                            lstClassification3[intIndex].BackgroundColor = UserInterface.objColorOverlaySelected;
                        }
                        else
                        {
                            lstClassification3[intIndex].BackgroundColor = Color.Transparent;
                        }
                    }
                    else
                    {
                        objFrame.BackgroundColor = UserInterface.objColorFrame;
                        if (string.IsNullOrWhiteSpace(objFrame.FileName))
                        {
                            if (bAlternateCell)
                            {
                                lstClassification3[intIndex].BackgroundColor = UserInterface.objColorBgRowAlt;
                            }
                            else
                            {
                                lstClassification3[intIndex].BackgroundColor = UserInterface.objColorGrid;
                            }
                        }
                        else
                        {
                            lstClassification3[intIndex].BackgroundColor = Color.Transparent;
                        }
                    }
                    bAlternateCell = !bAlternateCell;
                    intIndex ++;
                }
                // The component and photo steps are disabled before navigating, so the level-3
                // view opens with them off.
                btnNav4.IsEnabled = false;
                btnNavPhoto1.IsEnabled = false;
                btnNavPhoto2.IsEnabled = false;
                btnNavPhoto3.IsEnabled = false;
                btnNavPhoto4.IsEnabled = false;
                btnNavPhoto5.IsEnabled = false;
                // Unlike levels 1 and 2, there is no show-all or empty-result branch; every valid
                // choice opens the level-3 view.
                btnNav3_Clicked(true);
            }
            return true;
        }
    }
}
