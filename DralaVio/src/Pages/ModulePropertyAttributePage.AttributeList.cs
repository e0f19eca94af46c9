/*
 * Builds and maintains the letter-grouped list of property attributes for the current property,
 * and handles the edit, save, delete, copy-selection and voice-input actions on the selected row.
 * lvAttributes_Fill reads lookup attributes, rates, recorded values, works and attachment counts
 * through objModule, filters each row, and numbers the visible rows with a running ItemNumber.
 * Later edits find their row again by matching that number against intSelectedItemNumber, and they
 * keep the "Matching" and "Recorded" counters and labels in step without a full refill. The A–Z
 * find buttons are built once, moved when the page size changes, and enabled from the groups the
 * last fill produced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.ViewModels;

namespace DralaVio.Pages
{
    public partial class ModulePropertyAttributePage : ContentPage
    {
        /// <summary>
        /// Rebuilds lstGroupsLV from scratch. It reads the active filter from btnFilter, walks
        /// every lookup attribute, and emits one row per recorded instance, or a single row when
        /// nothing is recorded. Matching rows go into groups keyed by the first character of the
        /// attribute name. At the end it resets the selection and rewrites both counter labels.
        /// </summary>
        protected async Task lvAttributes_Fill()
        {
            // Placeholder group with an empty key. Every real name's first character differs from
            // "", so the first attribute always replaces this group. The placeholder is never
            // added to the list because it stays empty.
            PropertyAttributeGroupData objGroupWork = new PropertyAttributeGroupData("");
            PropertyAttributeCellData objItem;

            int intLookupAttributeId;
            int intLookupValueId;
            int intLookupRateId;
            int intAttributeWorkId;
            int intWorkId;

            bool bIsWork;

            string strComponentGroup;
            string strComponentName;
            string strAlphaTemp = "";
            string firstOne = "";
            string strStatusCode = "";
            string rateType = "";

            string strComponentValue;
            string strAttributeValue;

            string strLocation;
            string strSubLocation;

            string strDataType;
            bool bIsPicklist;
            bool bMobile;
            bool bIsCloneable;

            bool bExistingData;
            bool bExistingDataWork = false;

            bool bVisible;

            string strShowFilter;

            // Both counters restart at zero because this is a full rebuild. The incremental
            // *_Refresh methods below adjust them afterwards.
            intCountMatching =
            intCountRecorded = 0;

            // Commercial mode offers a shorter filter set. Any other button text is passed through
            // unchanged as the filter, and ApplyFilterCommercial decides what it means.
            if (General.SoftwareMode == "Commercial Building")
            {
                // An empty or null button text counts as "show all", so the list shows everything
                // before a filter is ever chosen.
                if (btnFilter.Text == strShowAllAttributes || btnFilter.Text == "" || btnFilter.Text == null)
                    strShowFilter = strShowAllAttributes;
                else if (btnFilter.Text == strShowPropertyAttributes)
                    strShowFilter = strShowPropertyAttributes;
                else if (btnFilter.Text == strShowMaintenance)
                    strShowFilter = strShowMaintenance;
                else if (btnFilter.Text == strShowRecorded)
                    strShowFilter = strShowRecorded;
                else if (btnFilter.Text == strShowNotRecorded)
                    strShowFilter = strShowNotRecorded;
                else
                    strShowFilter = btnFilter.Text;
            }
            else
            {
                // Housing mode recognises more filters: NROSH, non-core, maintenance groups,
                // internal/external and component types. Unlike commercial mode, any unrecognised
                // text falls back to showing all attributes.
                if (btnFilter.Text == strShowAllAttributes || btnFilter.Text == "" || btnFilter.Text == null)
                    strShowFilter = strShowAllAttributes;
                else if (btnFilter.Text == strShowPropertyAttributes)
                    strShowFilter = strShowPropertyAttributes;
                else if (btnFilter.Text == strShowMaintenance)
                    strShowFilter = strShowMaintenance;
                else if (btnFilter.Text == strShowNROSH)
                    strShowFilter = strShowNROSH;
                else if (btnFilter.Text == strShowRecorded)
                    strShowFilter = strShowRecorded;
                else if (btnFilter.Text == strShowNotRecorded)
                    strShowFilter = strShowNotRecorded;
                else if (btnFilter.Text == strShowNonCore)
                    strShowFilter = strShowNonCore;
                else if (btnFilter.Text == strShowGroup_General)
                    strShowFilter = strShowGroup_General;
                else if (btnFilter.Text == strShowGroup_BathroomWC)
                    strShowFilter = strShowGroup_BathroomWC;
                else if (btnFilter.Text == strShowGroup_Communal)
                    strShowFilter = strShowGroup_Communal;
                else if (btnFilter.Text == strShowGroup_ExternalFabric)
                    strShowFilter = strShowGroup_ExternalFabric;
                else if (btnFilter.Text == strShowGroup_ExternalWorks)
                    strShowFilter = strShowGroup_ExternalWorks;
                else if (btnFilter.Text == strShowGroup_InternalFabric)
                    strShowFilter = strShowGroup_InternalFabric;
                else if (btnFilter.Text == strShowGroup_Kitchen)
                    strShowFilter = strShowGroup_Kitchen;
                else if (btnFilter.Text == strShowGroup_RoofFabric)
                    strShowFilter = strShowGroup_RoofFabric;
                else if (btnFilter.Text == strShowGroup_RoofSpace)
                    strShowFilter = strShowGroup_RoofSpace;
                else if (btnFilter.Text == strShowGroup_Services)
                    strShowFilter = strShowGroup_Services;
                else if (btnFilter.Text == strShowExternalAttributes)
                    strShowFilter = strShowExternalAttributes;
                else if (btnFilter.Text == strShowInternalAttributes)
                    strShowFilter = strShowInternalAttributes;
                else if (btnFilter.Text == strShowComponent_Wall)
                    strShowFilter = strShowComponent_Wall;
                else if (btnFilter.Text == strShowComponent_Door)
                    strShowFilter = strShowComponent_Door;
                else if (btnFilter.Text == strShowComponent_Window)
                    strShowFilter = strShowComponent_Window;
                else if (btnFilter.Text == strShowComponent_Chimney)
                    strShowFilter = strShowComponent_Chimney;
                else if (btnFilter.Text == strShowComponent_Ceiling)
                    strShowFilter = strShowComponent_Ceiling;
                else if (btnFilter.Text == strShowComponent_Floor)
                    strShowFilter = strShowComponent_Floor;
                else if (btnFilter.Text == strShowComponent_Security)
                    strShowFilter = strShowComponent_Security;
                else if (btnFilter.Text == strShowComponent_Lifts)
                    strShowFilter = strShowComponent_Lifts;
                else if (btnFilter.Text == strShowComponent_Electrical)
                    strShowFilter = strShowComponent_Electrical;
                else if (btnFilter.Text == strShowComponent_HeatingSystem)
                    strShowFilter = strShowComponent_HeatingSystem;
                else if (btnFilter.Text == strShowComponent_Shower)
                    strShowFilter = strShowComponent_Shower;
                else if (btnFilter.Text == strShowComponent_WC)
                    strShowFilter = strShowComponent_WC;
                else
                    strShowFilter = strShowAllAttributes;
            }

            // The old groups are cleared before the refresh starts, so the list is briefly empty
            // while the new groups are built.
            lstGroupsLV.Clear();
            lvAttributes.BeginRefresh();

            // ShowNonCore is passed to the lookup query, so non-core attributes are filtered at
            // the source and not by the per-row filter below.
            IList<EntityLookupAttribute> colLookupAttributes = objModule.FindLookupAttributes(ShowNonCore);
            foreach (EntityLookupAttribute objLookupAttributeColumn in colLookupAttributes)
            {
                // Every per-attribute local is reset here. This keeps one attribute's location,
                // work id or status from carrying over into the next attribute's row.
                intLookupAttributeId = objLookupAttributeColumn.Id;
                intLookupValueId = 0;
                intLookupRateId = 0;
                intAttributeWorkId = 0;
                intWorkId = 0;
                strLocation = "";
                strSubLocation = "";
                strComponentGroup = objLookupAttributeColumn.Type;
                strComponentName = objLookupAttributeColumn.MaintenanceGroup;
                strComponentValue = objLookupAttributeColumn.Name;
                bIsWork = false;
                bExistingData = false;
                bExistingDataWork = false;
                strDataType = objLookupAttributeColumn.DataType;
                bIsPicklist = objLookupAttributeColumn.IsPickList;
                bMobile = objLookupAttributeColumn.IsMobile;
                bIsCloneable = objLookupAttributeColumn.IsCloneable;
                strStatusCode = "";
                rateType = "";

                // The first character of Name is the grouping key, so Name must be non-empty;
                // Substring(0, 1) throws on an empty string.
                firstOne = strComponentValue.Substring(0, 1);

                // A new group starts whenever the key changes from the previous attribute. For
                // example, names Bath, Boiler, Cistern give group B with two rows and group C with
                // one. A letter that reappears after another letter opens a second group with the
                // same key.
                if (strAlphaTemp != firstOne)
                {
                    strAlphaTemp = firstOne;
                    // The finished group is stored only if some row passed the filter. Letters
                    // whose attributes were all filtered out leave no group, and so no enabled
                    // find button.
                    if (objGroupWork.Count > 0)
                        lstGroupsLV.Add(objGroupWork);
                    objGroupWork = new PropertyAttributeGroupData(firstOne);
                }

                // Check for existing rate data and add Status Code if applicable
                IList<EntityLookupRate> colLookupRates = objModule.FindLookupRates(strComponentValue);
                // Any rate for this attribute name makes it a work item. Only the first rate's
                // RateType is carried into the rows.
                if (colLookupRates.Count > 0)
                {
                    bIsWork = true;
                    EntityLookupRate objColumnLookupRate = colLookupRates.First();
                    rateType = objColumnLookupRate.RateType;
                }

                // Check for existing data ... create item if found
                IList<EntityPropertyAttribute> colPropertyAttributes = objModule.FindPropertyAttributes(objModule.GetPropertyId(), intLookupAttributeId);
                // Each recorded instance of the attribute becomes its own row. An attribute
                // recorded at two locations therefore appears twice, each row with its own
                // PropertyAttributeId, work id and photo count.
                if (colPropertyAttributes.Count > 0)
                {
                    foreach (EntityPropertyAttribute objPropertyAttributeColumn in colPropertyAttributes)
                    {
                        bExistingData = true;
                        intAttributeWorkId = objPropertyAttributeColumn.Id;
                        // The work id, work flag and status are cleared for each instance, so one
                        // instance's work record or attachments never mark a sibling instance.
                        intWorkId = 0;
                        bExistingDataWork = false;
                        strStatusCode = "";
                        strLocation = objPropertyAttributeColumn.Location;
                        strSubLocation = objPropertyAttributeColumn.SubLocation;

                        // Works are looked up only for rate-backed attributes. Only the first
                        // work's Id is kept when several exist.
                        if (bIsWork)
                        {
                            // Check for existing work record for specific PropertyAttribute
                            IList<EntityWork> colWorks = objModule.FindWorks(intAttributeWorkId);
                            if (colWorks.Count > 0)
                            {
                                bExistingDataWork = true;
                                intWorkId = colWorks.First().Id;
                            }
                        }

                        // Check for existing attachment records for specific PropertyAttribute
                        int recCountAttachments = objModule.CountAttachments(intAttributeWorkId);
                        // The status shows the attachment count, for example three attachments
                        // give "P(3)". With no attachments the status stays empty.
                        if (recCountAttachments > 0)
                            strStatusCode = "P(" + recCountAttachments + ")";

                        // The filter runs per instance with the same inputs for every instance of
                        // an attribute. In practice it keeps or drops all of that attribute's rows
                        // together.
                        if (General.SoftwareMode == "Commercial Building")
                            bVisible = ApplyFilterCommercial(strShowFilter, strComponentName, strComponentValue, bIsWork, bExistingData);
                        else
                            bVisible = ApplyFilterHousing(strShowFilter, strComponentValue, bIsWork, bExistingData, bMobile);

                        if (bVisible)
                        {
                            // The running count doubles as the row number. The third matching row
                            // overall gets ItemNumber 2, whatever group it lands in, and these
                            // numbers are what objSelectedItem_Find searches for.
                            intCountMatching += 1;
                            if (bExistingData)
                                intCountRecorded += 1;
                            if (bExistingData)
                                strAttributeValue = objPropertyAttributeColumn.Value;
                            else
                                strAttributeValue = "(NOT RECORDED)";

                            objItem = new PropertyAttributeCellData();
                            objItem.ItemNumber = intCountMatching - 1;
                            objItem.LookupAttributeId = intLookupAttributeId;
                            objItem.LookupValueId = intLookupValueId;
                            objItem.LookupRateId = intLookupRateId;
                            objItem.PropertyAttributeId = intAttributeWorkId;
                            objItem.WorkId = intWorkId;
                            objItem.Location = strLocation;
                            objItem.SubLocation = strSubLocation;
                            objItem.Attribute = strComponentValue;
                            objItem.Value = strAttributeValue;
                            objItem.HasExistingDataAttribute = bExistingData;
                            objItem.HasExistingDataWork = bExistingDataWork;
                            objItem.IsWork = bIsWork;
                            objItem.DataType = strDataType;
                            objItem.IsPickList = bIsPicklist;
                            objItem.IsCloneable = bIsCloneable;
                            objItem.Status = strStatusCode;
                            objItem.RateType = rateType;
                            // LargeText is the page-level setting, copied onto every row.
                            objItem.LargeText = LargeText;
                            objGroupWork.Add(objItem);
                        }
                    }
                }
                else
                {
                    // Branch for attributes with no recorded instance. It adds one "(NOT
                    // RECORDED)" row with zero ids, as long as the filter passes it with
                    // bExistingData false.
                    if (General.SoftwareMode == "Commercial Building")
                        bVisible = ApplyFilterCommercial(strShowFilter, strComponentName, strComponentValue, bIsWork, bExistingData);
                    else
                        bVisible = ApplyFilterHousing(strShowFilter, strComponentValue, bIsWork, bExistingData, bMobile);

                    if (bVisible)
                    {
                        intCountMatching += 1;
                        if (bExistingData)
                            intCountRecorded += 1;
                        strAttributeValue = "(NOT RECORDED)";

                        objItem = new PropertyAttributeCellData();
                        objItem.ItemNumber = intCountMatching - 1;
                        objItem.LookupAttributeId = intLookupAttributeId;
                        objItem.LookupValueId = intLookupValueId;
                        objItem.LookupRateId = intLookupRateId;
                        objItem.PropertyAttributeId = intAttributeWorkId;
                        objItem.WorkId = intWorkId;
                        objItem.Location = strLocation;
                        objItem.Attribute = strComponentValue;
                        objItem.Value = strAttributeValue;
                        objItem.HasExistingDataAttribute = bExistingData;
                        objItem.HasExistingDataWork = bExistingDataWork;
                        objItem.IsWork = bIsWork;
                        objItem.DataType = strDataType;
                        objItem.IsPickList = bIsPicklist;
                        objItem.IsCloneable = bIsCloneable;
                        objItem.Status = strStatusCode;
                        objItem.RateType = rateType;
                        objItem.LargeText = LargeText;
                        objGroupWork.Add(objItem);
                    }
                }
            }

            // The last group under construction is never closed by a letter change inside the
            // loop, so it is added here if it has rows.
            if (objGroupWork.Count > 0)
                lstGroupsLV.Add(objGroupWork);

            lvAttributes.EndRefresh();

            // The previous selection refers to rows that no longer exist, so the selection, the
            // cached item and its number are all reset. intSelectedItemNumber -1 matches no
            // ItemNumber.
            lvAttributes.SelectedItem = null;
            objSelectedItem = null;
            intSelectedItemNumber = -1;

            lblCountMatching.Text = "  Matching Attributes = " + intCountMatching.ToString();
            lblCountRecorded.Text = "  Recorded Attributes = " + intCountRecorded.ToString();
        }

        /// <summary>
        /// Adjusts the matching count by one after a single-row change and rewrites its label. It
        /// avoids a full refill. Copies call it with false; removed copy rows call it with true.
        /// </summary>
        protected void CountMatching_Refresh(bool bDelete)
        {
            if (bDelete)
                intCountMatching -= 1;
            else
                intCountMatching += 1;

            lblCountMatching.Text = "  Matching Attributes = " + intCountMatching.ToString();
        }

        /// <summary>
        /// Same as CountMatching_Refresh, but for the recorded count. Deletes call it with true; a
        /// first save or a copy calls it with false.
        /// </summary>
        protected void CountRecorded_Refresh(bool bDelete)
        {
            if (bDelete)
                intCountRecorded -= 1;
            else
                intCountRecorded += 1;

            lblCountRecorded.Text = "  Recorded Attributes = " + intCountRecorded.ToString();
        }

        /// <summary>
        /// Pushes an edit or delete of the selected row into the list without a refill. Nothing
        /// happens unless lvAttributes has a selection, and objSelectedItem must be set whenever it
        /// does. When bDelete is true, strLocation must be non-null because EndsWith is called on
        /// it.
        /// </summary>
        protected void objSelectedItem_Refresh(bool bDelete, string strLocation = null, string strSubLocation = null, string strValue = null)
        {
            PropertyAttributeGroupData objGroupTemp = null;
            PropertyAttributeCellData objItemTemp = null;
            bool IsWork = false;
            bool bFound = false;

            if (lvAttributes.SelectedItem != null)
            {
                if (bDelete)
                {
                    // A location ending in "(2)" through "(10)" marks the row as an extra copy.
                    // Such a row is removed from the list outright, not reset. For example,
                    // "Kitchen (3)" matches, but "Kitchen", "Kitchen (1)" and "Kitchen (11)" do
                    // not. This local IsWork is unrelated to the row's IsWork property.
                    for (int i = 2; i <= 10; i++)
                    {
                        string s = "(" + i.ToString() + ")";
                        if (strLocation.EndsWith(s))
                        {
                            IsWork = true;
                            break;
                        }
                    }

                    // A deleted non-copy row stays in the list but returns to the same
                    // not-recorded state lvAttributes_Fill gives an unrecorded attribute.
                    objSelectedItem.Location = "";
                    objSelectedItem.SubLocation = "";
                    objSelectedItem.Value = "(NOT RECORDED)";

                    objSelectedItem.HasExistingDataAttribute = false;
                    objSelectedItem.HasExistingDataWork = false;
                    objSelectedItem.Status = "";

                    InitPhoto();
                }
                else
                {
                    // "(NOT RECORDED)" is the placeholder text of the location button. It is
                    // stored as an empty location so it is not saved as a real place name.
                    if (strLocation == "(NOT RECORDED)")
                        objSelectedItem.Location = "";
                    else
                        objSelectedItem.Location = strLocation;

                    objSelectedItem.SubLocation = "";
                    objSelectedItem.Value = strValue;
                    objSelectedItem.HasExistingDataAttribute = true;
                    // A saved work item is treated as having its work record too, so
                    // HasExistingDataWork simply follows IsWork.
                    objSelectedItem.HasExistingDataWork = objSelectedItem.IsWork;
                }

                // Copy rows are found by ItemNumber and removed from their group, and the matching
                // count drops by one. The remaining rows keep their numbers, so ItemNumbers can
                // have gaps until the next fill.
                if (bDelete & IsWork)
                {
                    foreach (PropertyAttributeGroupData objGroup in lstGroupsLV)
                    {
                        foreach (PropertyAttributeCellData objItem in objGroup)
                        {
                            if (intSelectedItemNumber == objItem.ItemNumber)
                            {
                                bFound = true;
                                objGroupTemp = objGroup;
                                objItemTemp = objItem;
                                break;
                            }
                        }
                        if (bFound)
                            break;
                    }

                    if (bFound)
                    {
                        objGroupTemp.Remove(objItemTemp);
                        CountMatching_Refresh(true);
                    }
                }
                else
                {
                    // In all other cases the selected item's fields are copied onto the list row
                    // with the same ItemNumber, so the list shows the new value and location.
                    if (objSelectedItem_Find(ref objItemTemp))
                    {
                        objItemTemp.Location = objSelectedItem.Location;
                        objItemTemp.SubLocation = objSelectedItem.SubLocation;
                        objItemTemp.Value = objSelectedItem.Value;
                        objItemTemp.HasExistingDataAttribute = objSelectedItem.HasExistingDataAttribute;
                        objItemTemp.HasExistingDataWork = objSelectedItem.HasExistingDataWork;
                        objItemTemp.Status = objSelectedItem.Status;
                    }
                }

                // When the address list shows statistics, it is flagged and, if the master page
                // exists, told at once to refresh its selected entry, because the recorded data
                // for this property has changed.
                if (General.AddressListShowStats)
                {
                    General.AddressListRefresh_SelectedItem = true;
                    if (UserInterface.MasterPage != null)
                        UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                }
            }
        }

        /// <summary>
        /// Searches every group for the row whose ItemNumber equals intSelectedItemNumber and stops
        /// at the first match. It returns false and leaves objItemTemp untouched when there is no
        /// match, for example after a fill has set the number to -1.
        /// </summary>
        protected bool objSelectedItem_Find(ref PropertyAttributeCellData objItemTemp)
        {
            bool bItemFound = false;

            foreach (PropertyAttributeGroupData objGroup in lstGroupsLV)
            {
                foreach (PropertyAttributeCellData objItem in objGroup)
                {
                    if (intSelectedItemNumber == objItem.ItemNumber)
                    {
                        bItemFound = true;
                        objItemTemp = objItem;
                        break;
                    }
                }
                if (bItemFound)
                    break;
            }

            return bItemFound;
        }

        /// <summary>
        /// Builds the header grid once. It has two button rows of platform height (44 on iOS, 54
        /// elsewhere), a 1-unit separator row, 26 fixed letter columns and a final star column. All
        /// 26 letter buttons start in row 0; FindButtons_Arrange moves N–Z later.
        /// </summary>
        protected void FindButtons_Create()
        {
            ButtonEx objButton;
            BoxView objBoxHr;

            int intMax = 26;        // Number of Buttons
            int intRow = 0;
            int intCol = 0;
            // Every button starts enabled. FindButtons_Refresh later disables letters with no
            // group.
            bool bVisible = true;

            objGridHeader.RowDefinitions.Add(
                new RowDefinition { Height = new GridLength(Device.OnPlatform(44, 54, 54), GridUnitType.Absolute) }
            );
            objGridHeader.RowDefinitions.Add(
                new RowDefinition { Height = new GridLength(Device.OnPlatform(44, 54, 54), GridUnitType.Absolute) }
            );
            objGridHeader.RowDefinitions.Add(
                new RowDefinition { Height = new GridLength(1, GridUnitType.Absolute) }
            );
            for (int i = 1; i <= intMax; i++)
            {
                objGridHeader.ColumnDefinitions.Add(
                    new ColumnDefinition { Width = new GridLength(dblWidthAlpha, GridUnitType.Absolute) }
            );
            }
            objGridHeader.ColumnDefinitions.Add(
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
            );

            // lstFind holds the buttons in letter order, index 0 for A through index 25 for Z. The
            // arrange and refresh methods rely on that order.
            lstFind = new List<ButtonEx>();

            // Create buttons for letters 'A' -> 'Z' ... 26 Buttons
            for (int i = 65; i <= 90; i++)
            {
                objButton = UserInterface.CreateButtonAlpha(Convert.ToChar(i).ToString(), bVisible, dblWidthAlpha);
                objButton.IsEnabled = bVisible;
                objButton.Clicked += btnFind_OnButtonClicked;
                lstFind.Add(objButton);
                objGridHeader.Children.Add(objButton, intCol, intRow);

                intCol += 1;
            }

            intRow = 2;
            objBoxHr = UserInterface.CreateSeparatorHorizontalNavigationButtons();
            // The separator sits in row 2 and starts at column 0 with a span past the last letter
            // column, so it runs under the full button area.
            objGridHeader.Children.Add(objBoxHr, 0, intMax + 2, intRow, intRow + 1);
        }

        /// <summary>
        /// Re-positions the N–Z buttons only when bPageSizeChanged is set. In landscape they
        /// continue row 0 at columns 13–25 and the second row collapses to zero height. In portrait
        /// they move to row 1 at columns 0–12 under A–M.
        /// </summary>
        protected void FindButtons_Arrange()
        {
            if (bPageSizeChanged)
            {
                bool bLandscape = Width > Height;
                ButtonEx objButton2;
                int intRow = 0;
                int intCol = 13;

                if (bLandscape)
                {
                    objGridHeader.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Absolute);
                }
                else
                {
                    objGridHeader.RowDefinitions[1].Height = new GridLength(Device.OnPlatform(44, 54, 54), GridUnitType.Absolute);
                }

                if (!bLandscape)
                {
                    intRow = 1;
                    intCol = 0;
                }

                // 'N' thru 'Z' buttons
                for (int i = 13; i <= 25; i++)
                {
                    objButton2 = lstFind[i];

                    if (bPageSizeChanged)
                    {
                        objButton2.SetValue(Grid.RowProperty, intRow);
                        objButton2.SetValue(Grid.ColumnProperty, intCol);
                    }

                    intCol += 1;
                }
            }
        }

        /// <summary>
        /// Enables the letter buttons whose letter matches some group's FirstLetter and greys out
        /// the rest, so it must run after lvAttributes_Fill. A group whose key is not an uppercase
        /// A–Z character enables no button. The method always returns true.
        /// </summary>
        protected async Task<bool> FindButtons_Refresh()
        {
            ButtonEx objButton;
            bool bFound = true;
            int intIndex;
            string strAlpha;
            int intCount = 0;

            // 'A' thru 'Z' buttons
            for (intIndex = 65; intIndex <= 90; intIndex++)
            {
                strAlpha = Convert.ToChar(intIndex).ToString();
                bFound = false;

                foreach (PropertyAttributeGroupData objGroup in lstGroupsLV)
                {
                    if (objGroup.FirstLetter == strAlpha)
                    {
                        bFound = true;
                        break;
                    }
                }

                // intCount runs 0–25 in step with intIndex 65–90, so each letter maps to its own
                // button in lstFind.
                objButton = lstFind[intCount];
                if (bFound == false)
                {
                    objButton.IsEnabled = false;
                    objButton.TextColor = UserInterface.objColorFgButton;
                    objButton.BackgroundColor = UserInterface.objColorBgButton;
                }
                else
                {
                    objButton.IsEnabled = true;
                    objButton.TextColor = UserInterface.objColorFgSelected;
                    objButton.BackgroundColor = UserInterface.objColorBgSelected;
                }

                intCount += 1;
            }

            return true;
        }
        /// <summary>
        /// In copy mode, flips the selected row's IsCloneable flag. It writes the new value
        /// straight to the LookupAttribute table, keyed by that row's LookupAttributeId, so the
        /// flag applies to the attribute itself and not only this property's row.
        /// </summary>
        protected void btnSelect_Clicked()
        {
            if (bModeCopy && lvAttributes.SelectedItem != null)
            {
                var objLookupAttribute = lvAttributes.SelectedItem as PropertyAttributeCellData;
                objLookupAttribute.IsCloneable = !(objLookupAttribute.IsCloneable);
                var objAccess = LifespanTableAccess<EntityLookupAttribute>.Create();
                string strTable = "LookupAttribute";
                string strFields;
                string strWhere;
                strFields = "IsCloneable = " + General.BooleanToInt(objLookupAttribute.IsCloneable).ToString();
                strWhere = "Id = " + objLookupAttribute.LookupAttributeId;
                objAccess.Update(strTable, strFields, strWhere);
            }
        }

        /// <summary>
        /// Saves the edit form when bModeUpdate is set. With bSaveAsCopy true it also counts a new
        /// matching row. The recorded count rises on a first save of an unrecorded row or on any
        /// copy. The counters are adjusted before SaveData, so they use HasExistingDataAttribute as
        /// it was before the save.
        /// </summary>
        protected void btnSave_Clicked(bool bSaveAsCopy = false)
        {
            if (bModeUpdate)
            {
                string strLocation = btnLocation.Text;
                string strSubLocation = "";
                string strValue = "";

                // The value is read from whichever control the current input type uses. Dates are
                // stored as day/month/four-digit-year text. Unknown input types fall back to the
                // Entry box.
                if (intInputType == PropertyAttribute.InputType.PickList)
                    strValue = btnValue.Text;
                else if (intInputType == PropertyAttribute.InputType.Entry)
                    strValue = entValue.Text;
                else if (intInputType == PropertyAttribute.InputType.Editor)
                    strValue = edValue.Text;
                else if (intInputType == PropertyAttribute.InputType.Date)
                    strValue = dpValue.Date.ToString("dd/MM/yyyy");
                else
                    strValue = entValue.Text;

                if (bSaveAsCopy)
                    CountMatching_Refresh(false);
                if (!objSelectedItem.HasExistingDataAttribute || bSaveAsCopy)
                    CountRecorded_Refresh(false);

                SaveData(bSaveAsCopy);

                // The list row is updated after SaveData, with an empty sub-location. After this
                // the row counts as recorded, which enables Delete.
                objSelectedItem_Refresh(false, strLocation, strSubLocation, strValue);

                btnDelete.IsEnabled = true;
            }
        }

        /// <summary>
        /// In copy mode, writes the same IsCloneable value for every row currently listed, so only
        /// attributes that pass the active filter are changed. It then refills the list and clears
        /// the form to show the stored flags.
        /// </summary>
        protected async void SelectAll(bool bIsCloneable)
        {
            if (bModeCopy)
            {
                var objAccess = LifespanTableAccess<EntityLookupAttribute>.Create();
                string strTable = "LookupAttribute";
                string strFields;
                string strWhere;
                strFields = "IsCloneable = " + General.BooleanToInt(bIsCloneable).ToString();

                foreach (var objGroup in lstGroupsLV)
                {
                    foreach (var objItem in objGroup)
                    {
                        strWhere = "Id = " + objItem.LookupAttributeId;
                        objAccess.Update(strTable, strFields, strWhere);
                    }
                }
                await lvAttributes_Fill();
                ClearScreen();
            }
        }

        /// <summary>
        /// Starts SelectAll without awaiting it, so this handler returns before the updates and
        /// refill finish.
        /// </summary>
        protected async void btnSelectAll_OnButtonClicked(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        /// <summary>
        /// Same as btnSelectAll_OnButtonClicked, but clears the cloneable flag on every listed row.
        /// </summary>
        protected async void btnUnselectAll_OnButtonClicked(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        protected void btnSave_OnButtonClicked(object sender, EventArgs e)
        {
            btnSave_Clicked(false);
        }

        /// <summary>
        /// The New button saves the form as an additional copy of the selected attribute, not as an
        /// update of it.
        /// </summary>
        protected void btnNew_OnButtonClicked(object sender, EventArgs e)
        {
            btnSave_Clicked(true);
        }

        /// <summary>
        /// After confirmation, deletes the selected attribute's record, its work record for work
        /// items, and every attachment record with its file. It then resets the row, the form and
        /// the counters. This does nothing unless bModeUpdate is set.
        /// </summary>
        protected async void btnDelete_OnButtonClicked(object sender, EventArgs e)
        {
            if (bModeUpdate)
            {
                bool bDeleted = false;

                string strType;
                if (objSelectedItem.IsWork)
                    strType = "Building Component";
                else
                    strType = "Property Attribute";

                if (await UserInterface.Alert_Confirm("You have Chosen to DELETE a " + strType + ".", "ALL Associated Photographic Records will also be Deleted.  Do you wish to continue?", true))
                {
                    // The location is read before ClearScreen resets btnLocation, because
                    // objSelectedItem_Refresh needs it to decide whether the row is a removable
                    // copy.
                    string strLocation = btnLocation.Text;

                    // objModule deletes by its PropertyAttributeId property, so that id must be
                    // set before the delete calls.
                    objModule.PropertyAttributeId = objSelectedItem.PropertyAttributeId;
                    objModule.DeleteDataPropertyAttribute();

                    if (objSelectedItem.IsWork)
                        objModule.DeleteDataWork();

                    // Each attachment needs its id set on objModule before its record is deleted,
                    // and its file removed from storage. bDeleted records whether there was at
                    // least one.
                    foreach (EntityAttachment objAttachmentColumn in lstAttachment)
                    {
                        bDeleted = true;
                        objModule.AttachmentId = objAttachmentColumn.AttachmentId;
                        objModule.DeleteDataAttachment();
                        UserInterface.FileDelete(objAttachmentColumn.FileName);
                    }

                    lstPhoto_Init();

                    // The photo list and detail page are refreshed only when photos were actually
                    // removed.
                    if (bDeleted)
                    {
                        // Force Full PhotoList Refresh on return ...
                        General.PhotoListRefresh = true;
                        RefreshDetailPage();
                    }

                    // The row is refreshed while lvAttributes still has its selection, because the
                    // refresh does nothing without one. Only after that are the selection and
                    // cached item cleared.
                    objSelectedItem_Refresh(true, strLocation);

                    ClearScreen();
                    lvAttributes.SelectedItem = null;
                    objSelectedItem = null;
                    CountRecorded_Refresh(true);
                }
            }
        }

        /// <summary>
        /// Returns the edit area to its idle state. It zeroes the cached item's ids, resets every
        /// input to its placeholder or default, shows the blank panel, hides the detail panels, and
        /// disables Delete. The ids are zeroed only once the page is initialised and an item is
        /// cached.
        /// </summary>
        protected void ClearScreen()
        {
            if (bInitialized && objSelectedItem != null)
            {
                objSelectedItem.LookupValueId = 0;
                objSelectedItem.LookupRateId = 0;
                objSelectedItem.PropertyAttributeId = 0;
                objSelectedItem.WorkId = 0;
            }

            // "(NOT RECORDED)" is the shared placeholder for picker buttons.
            // objSelectedItem_Refresh converts the location's placeholder back to an empty string
            // when saving.
            btnLocation.Text = "(NOT RECORDED)";

            entValue.Text =
            edValue.Text = "";
            dpValue.Date = DateTime.Now;
            btnValue.Text = "(NOT RECORDED)";
            edCommentsPA.Text = "";

            btnValueNew.Text = "(NOT RECORDED)";

            entAction.Text = "";
            btnCondition.Text = "(NOT RECORDED)";
            btnPriority.Text = "(NOT RECORDED)";
            entQuantity.Text = "0";
            entUOM.Text = "";
            entCost.Text = "0";
            entLife.Text = "0";
            dpActionDate.Date = DateTime.Now;
            edCommentsPM.Text = "";
            swCompleted.IsToggled = false;

            entFileName.Text = "";
            entDescription.Text = "";
            InitPhoto();

            objGridBlank.IsVisible = true;
            objGridPropertyAttribute.IsVisible = false;
            objGridMaintenance.IsVisible = false;
            objGridPhoto.IsVisible = false;
            objGridHouse.IsVisible = false;

            btnFilter.IsEnabled = true;
            // ShowHouse follows the house panel's visibility, which is false after the line above.
            ShowHouse = objGridHouse.IsVisible;

            btnDelete.IsEnabled = false;

            Goto_Delete();
        }

        /// <summary>
        /// Records speech and routes the recognised text by the Name of the pressed button. Entry
        /// fields are replaced by the text, Editor fields have it appended through
        /// VoiceRecorder_BuildText, and numeric fields are parsed. The recorder is always finished
        /// before any alert or read-back.
        /// </summary>
        protected async void btnVoiceRecorder_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx objButton = (ButtonEx)sender;
            string strName = objButton.Name;
            float flt;
            bool bInvalidQuantity = false;
            bool bInvalidCost = false;
            string strText = await UserInterface.VoiceRecorder_Start();

            if (! string.IsNullOrWhiteSpace(strText))
            {
                // For the value field, only the visible control is filled: the single-line Entry
                // is replaced and the multi-line Editor has the text appended.
                if (strName == "btnValueVR")
                {
                    if (entValue.IsVisible)
                        entValue.Text = strText;
                    else if (edValue.IsVisible)
                        edValue.Text = UserInterface.VoiceRecorder_BuildText(edValue.Text, strText);
                }
                else if (strName == "btnCommentsPAVR")
                {
                    edCommentsPA.Text = UserInterface.VoiceRecorder_BuildText(edCommentsPA.Text, strText);
                }
                else if (strName == "btnQuantityVR")
                {
                    // A spoken "one" is turned into the digit before parsing. -999.99f is the
                    // result that marks the text as unparsable here; the field is then set to 0
                    // and an alert follows.
                    if (strText == "one")
                        strText = "1";
                    flt = General.StringToFloat(strText);
                    if (flt == -999.99f)
                    {
                        bInvalidQuantity = true;
                        flt = 0;
                    }
                    entQuantity.Text = flt.ToString();
                }
                else if (strName == "btnCostVR")
                {
                    if (strText == "one")
                        strText = "1";
                    flt = General.StringToFloat(strText);
                    if (flt == -999.99f)
                    {
                        bInvalidCost = true;
                        flt = 0;
                    }
                    entCost.Text = flt.ToString();
                }
                else if (strName == "btnCommentsPMVR")
                {
                    edCommentsPM.Text = UserInterface.VoiceRecorder_BuildText(edCommentsPM.Text, strText);
                }

                UserInterface.VoiceRecorder_Finish();
                // Only one message is shown. An invalid quantity or cost is reported; otherwise
                // the recognised text is spoken back.
                if (bInvalidQuantity)
                    UserInterface.Alert("Invalid Quantity Specified.", true);
                else if (bInvalidCost)
                    UserInterface.Alert("Invalid Cost Specified.", true);
                else
                    UserInterface.Speek(strText);
            }
            else
            {
                UserInterface.VoiceRecorder_Finish();
                UserInterface.Alert_VoiceRecorder_NotRecorded();
            }
        }

        /// <summary>
        /// Picks a location. In continuous mode for a work item, it then chains the value steps,
        /// condition and priority. Before each step it checks strLastAction, so a cancelled or
        /// invalid step stops the rest of the chain. objSelectedItem must be set when continuous
        /// mode is on.
        /// </summary>
        protected async void btnLocation_OnButtonClicked(object sender, EventArgs e)
        {
            await SelectLocation();

            if (ContinuousMode && objSelectedItem.IsWork)
            {
                if (UserInterface.IsActionValidNotNR(strLastAction))
                    await Value_Changed(false);

                if (UserInterface.IsActionValidNotNR(strLastAction))
                    await Value_Changed(true);

                if (UserInterface.IsActionValidNotNR(strLastAction))
                    await SelectCondition();

                if (UserInterface.IsActionValidNotNR(strLastAction))
                    await SelectPriority();
            }
        }
    }
}
