/*
 * Sets up the attribute editor when a row in the attribute list is tapped, and decides which rows
 * pass the current list filter. The tap handler clears the page, copies the tapped item into
 * objSelectedItem, and picks one value editor from the item's DataType. It then loads any stored
 * attribute, work and rate records through objModule and reshapes the labels and grids for
 * component or attribute entry. bInitialized is false while the controls are being filled and is
 * set back to true as the last step. The two filter methods return true when a row belongs to the
 * chosen filter, one for housing mode and one for commercial mode, and both return false for
 * mandatory attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.ViewModels;
using DralaVio.Core.Modules;
using Microsoft.AppCenter.Analytics;
using SignaturePad.Forms;
using SkiaSharp.Views.Forms;

namespace DralaVio.Pages
{
    public partial class ModulePropertyAttributePage
    {
        /// <summary>
        /// Runs the whole editor setup for the tapped row. The previous item's LookupAttributeId is
        /// read before CopySelectedItem replaces objSelectedItem, so the photo list is rebuilt only
        /// when the attribute type changes. Stored ids are reset and then reloaded from the
        /// database. The layout is chosen last, from IsWork, RateType and Location.
        /// </summary>
        protected void lvAttributes_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var objItemData = e.Item as PropertyAttributeCellData;
            // Records the tapped row's number in page state before the helpers below run.
            intSelectedItemNumber = objItemData.ItemNumber;
            int intLookupAttributeIdNew = objItemData.LookupAttributeId;
            int intLookupAttributeIdOld;

            // At this point objSelectedItem still holds the item from the previous tap. On the
            // first tap it is null, so the old id becomes 0. Example: old 12 and new 12 keeps the
            // current photo list, while old 0 and new 12 re-initialises it.
            if (objSelectedItem != null)
                intLookupAttributeIdOld = objSelectedItem.LookupAttributeId;
            else
                intLookupAttributeIdOld = 0;

            //Initialise Calculator
            InitCalculator();

            //Clear Old Maintenance Item Details
            btnSelect_Clicked();

            // Copy Selected Item
            CopySelectedItem();

            // Initialise Photos
            if (intLookupAttributeIdNew != intLookupAttributeIdOld)
                lstPhoto_Init();


            // * * * * * *     A T T R I B U T E     S E T     U P     * * * * * *
            string strAttribute = objSelectedItem.Attribute;
            // The value is trimmed so the "(NOT RECORDED)" comparisons below still match when the
            // stored text has leading or trailing spaces.
            string strValue = objSelectedItem.Value.Trim();

            // Cleared for the whole time the controls are being filled, and set to true again as
            // the very last statement of this handler.
            bInitialized = false;

            // Keeps the item's rate type in page state alongside intInputType.
            strRateType = objSelectedItem.RateType;

            // Hide Fields
            btnValueVR.IsVisible = false;
            // Every value editor is hidden first so that the DataType branches below can show
            // exactly one: the picklist button, the single-line entry, the multiline editor or the
            // date picker.
            entValue.IsVisible = false;

            edValue.IsVisible = false;
            dpValue.IsVisible = false;
            btnValue.IsVisible = false;

            // If PICKLIST
            if (objSelectedItem.DataType == "FreeText" && objSelectedItem.IsPickList)
            {
               // *** PICKLIST ***
                intInputType = PropertyAttribute.InputType.Picklist;
                // For a picklist the chosen value is shown as the button's text, not in an entry.
                btnValue.IsVisible = true;
            }
            // If FREE TEXT
            else if (objSelectedItem.DataType == "FreeText" && !objSelectedItem.IsPickList)
            {
                // Free-text attributes whose names end in "Notes" or "Comments", such as "Surveyor
                // Notes", are given the multiline editor instead of the single-line entry.
                if (strAttribute.EndsWith("Notes") || strAttribute.EndsWith("Comments"))
                {
                    // *** MULTILINE TEXT ***
                    intInputType = PropertyAttribute.InputType.MultilineText;
                    // The voice recorder button appears only when General.EnableVoiceRecorder is
                    // set, and only for the text-type editors.
                    btnValueVR.IsVisible = General.EnableVoiceRecorder;
                    edValue.IsVisible = true;
                }
                else
                {
                    intInputType = PropertyAttribute.InputType.Text;
                    btnValueVR.IsVisible = General.EnableVoiceRecorder;
                    entValue.IsVisible = true;

                    // Names such as "Number of Bedrooms", "Year ..." or anything ending "(m2)" get
                    // the numeric keyboard. Every other free-text name gets the text keyboard.
                    if (strAttribute.StartsWith("Number of") || strAttribute.StartsWith("Year") || strAttribute.EndsWith("(m2)"))
                        entValue.Keyboard = Keyboard.Numeric;
                    else
                        entValue.Keyboard = Keyboard.Text;
                }
            }
            // If MULTILINE TEXT
            else if (objSelectedItem.DataType == "FreeTextMultiline")
            {
                // An explicit FreeTextMultiline type behaves the same as a free-text Notes or
                // Comments attribute.
                intInputType = PropertyAttribute.InputType.MultilineText;
                btnValueVR.IsVisible = General.EnableVoiceRecorder;
                edValue.IsVisible = true;
            }
            // If DATE
            else if (objSelectedItem.DataType == "Date")
            {
                // Date values use the date picker, with no voice button.
                intInputType = PropertyAttribute.InputType.Date;
                dpValue.IsVisible = true;
            }
            else
            {
                // Any other DataType falls back to a plain text entry with InputType None.
                intInputType = PropertyAttribute.InputType.None;
                entValue.IsVisible = true;
                entValue.Keyboard = Keyboard.Text;
            }

            
            // Set Fields
            btnLocation.Text = "(NOT RECORDED)";

            // All fields are reset before loading, so no value from the previously tapped item
            // remains on screen.
            entAttribute.Text = strAttribute;
            entValue.Text = "";
            edValue.Text = "";
            dpValue.Date = DateTime.Now;
            // "(NOT RECORDED)" is the placeholder text for an empty choice button, and the value
            // checks below test for that same text.
            btnValue.Text = "(NOT RECORDED)";

            edCommentsPA.Text = "";

            // Maintenance Details
            btnValueNew.Text = "(NOT RECORDED)";
            entAction.Text = "";
            btnCondition.Text = "(NOT RECORDED)";
            btnPriority.Text = "(NOT RECORDED)";

            // The unit cost is zeroed here so that CalculateCost below works from 0 when no rate
            // record is found, not from the previous item's rate.
            dblUnitCost = 0;
            btnCondition.Text = "(NOT RECORDED)";
            // After these resets the priority default shown is "0 - Not Prioritised".
            btnPriority.Text = "0 - Not Prioritised";
            entQuantity.Text = "0";
            entUOM.Text = "";
            entCost.Text = "0";
            entLife.Text = "0";
            dpActionDate.Date = DateTime.Now;
            edCommentsPM.Text = "";

            swCompleted.IsToggled = false;

            // The value label is centred by default and only moved to the top for multiline
            // values, so it lines up with the taller editor.
            lblValue.VerticalOptions = LayoutOptions.CenterAndExpand;

            if (intInputType == PropertyAttribute.InputType.Picklist)
                btnValue.Text = strValue;
            else if (intInputType == PropertyAttribute.InputType.Text)
            {
                // The placeholder is shown as an empty entry, so the user types into a blank
                // field.
                if (strValue == "(NOT RECORDED)")
                    entValue.Text = "";
                else
                    entValue.Text = strValue;
            }
            else if (intInputType == PropertyAttribute.InputType.MultilineText)
            {
                // Multiline values anchor the label to the top of the row.
                lblValue.VerticalOptions = LayoutOptions.StartAndExpand;

                if (strValue == "(NOT RECORDED)")
                    edValue.Text = "";
                else
                    edValue.Text = strValue;
            }
            else if (intInputType == PropertyAttribute.InputType.Date)
            {
                // A recorded date is parsed with DateTime.Parse using the current culture. The
                // placeholder shows today's date instead.
                if (strValue == "(NOT RECORDED)")
                    dpValue.Date = DateTime.Now;
                else
                    dpValue.Date = DateTime.Parse(strValue);
            }
            else
            {
                // InputType None fills the plain entry in the same way as Text.
                if (strValue == "(NOT RECORDED)")
                    entValue.Text = "";
                else
                    entValue.Text = strValue;
            }

            // Both comment editors are hidden by default. They are shown again only in "Commercial
            // Building" mode.
            lblCommentsPA.IsVisible = false;
            btnCommentsPAVR.IsVisible = false;
            edCommentsPA.IsVisible = false;
            lblCommentsPM.IsVisible = false;
            btnCommentsPMVR.IsVisible = false;
            edCommentsPM.IsVisible = false;

            if (General.SoftwareMode == "Commercial Building")
            {
                // Non-work items get the attribute comments editor unless their value is already
                // multiline; work items get the maintenance comments editor. Example: a non-work
                // FreeTextMultiline item shows neither.
                if (!objSelectedItem.IsWork && intInputType != PropertyAttribute.InputType.MultilineText)
                {
                    lblCommentsPA.IsVisible = true;
                    btnCommentsPAVR.IsVisible = General.EnableVoiceRecorder;
                    edCommentsPA.IsVisible = true;
                }
                else if (objSelectedItem.IsWork)
                {
                    lblCommentsPM.IsVisible = true;
                    btnCommentsPMVR.IsVisible = General.EnableVoiceRecorder;
                    edCommentsPM.IsVisible = true;
                }
            }

            // *** IDENTIFICATION NUMBERS ***
            // Lookup Value Id
            // Lookup Rate Id
            // Property Attribute Id
            // Work Id
            objSelectedItem.LookupValueId = 0;
            // All four ids are zeroed so the item counts as unsaved unless a stored record is
            // found below. A PropertyAttributeId left at 0 is what FindWorks and lstPhoto_Fill
            // then receive.
            objSelectedItem.LookupRateId = 0;
            objSelectedItem.PropertyAttributeId = 0;
            objSelectedItem.WorkId = 0;

            // Check for Existing Data
            if (objSelectedItem.HasExistingDataAttribute)
            {
                // Only read when HasExistingDataAttribute is set; otherwise the ids stay 0 and the
                // fields keep their reset values.
                IList<EntityPropertyAttribute> entPropertyAttributes;

                // The lookup is narrowed by both location and sublocation when both are non-empty,
                // by location alone when only it is set, and otherwise by property and attribute
                // only. A sublocation without a location falls to the last form.
                if (objSelectedItem.Location != null && objSelectedItem.Location != "" && objSelectedItem.SubLocation != null && objSelectedItem.SubLocation != "")
                    entPropertyAttributes = objModule.FindPropertyAttributes(objModule.GetPropertyId(), objSelectedItem.LookupAttributeId, objSelectedItem.Location, objSelectedItem.SubLocation);
                else if (objSelectedItem.Location != null && objSelectedItem.Location != "")
                    entPropertyAttributes = objModule.FindPropertyAttributes(objModule.GetPropertyId(), objSelectedItem.LookupAttributeId, objSelectedItem.Location);
                else
                    entPropertyAttributes = objModule.FindPropertyAttributes(objModule.GetPropertyId(), objSelectedItem.LookupAttributeId);

                // When several records match, only the first one returned is used.
                if (entPropertyAttributes.Count > 0)
                {
                    // Set Fields
                    EntityPropertyAttribute entPropertyAttribute = entPropertyAttributes.First();

                    // These ids link the screen to the stored record. PropertyAttributeId also
                    // keys the work and photo lookups below.
                    objSelectedItem.LookupValueId = entPropertyAttribute.ValueId;
                    objSelectedItem.PropertyAttributeId = entPropertyAttribute.Id;

                    // An empty stored location is shown as the placeholder text.
                    if (entPropertyAttribute.Location == "")
                        btnLocation.Text = "(NOT RECORDED)";
                    else
                        btnLocation.Text = entPropertyAttribute.Location;

                    // The same stored comments are loaded into both editors. The visibility rules
                    // above decide which one the user sees.
                    edCommentsPA.Text = entPropertyAttribute.Comments;
                    edCommentsPM.Text = entPropertyAttribute.Comments;
                }
            }

            // Load Maintenance Details
            if (objSelectedItem.IsWork && objSelectedItem.HasExistingDataWork)
            {
                // Works are found by the PropertyAttributeId set just above. If no attribute
                // record was found, this searches with 0.
                IList<EntityWork> entWorks = objModule.FindWorks(objSelectedItem.PropertyAttributeId);

                if (entWorks.Count > 0)
                {
                    EntityWork entWork = entWorks.First();

                    // These ids link the screen to the stored work record and its rate.
                    objSelectedItem.LookupRateId = entWork.RateId;
                    objSelectedItem.WorkId = entWork.Id;

                    // Set Fields
                    btnCondition.Text = entWork.Condition;

                    btnPriority.Text = entWork.Priority;

                    // Quantity and cost are shown using the default ToString formatting of their
                    // stored types.
                    entQuantity.Text = entWork.Quantity.ToString();

                    entCost.Text = entWork.Cost.ToString();

                    dpActionDate.Date = entWork.ActionDate;

                    swCompleted.IsToggled = entWork.Completed;

                    // The rate record supplies the description, action, unit of measure, life and
                    // unit cost. When none is found these keep their reset values and dblUnitCost
                    // stays 0.
                    IList<EntityLookupRate> entLookupRate = objModule.FindLookupRates(entWork.RateId);

                    if (entLookupRate.Count > 0)
                    {
                        EntityLookupRate entRate = entLookupRate.First();

                        btnValueNew.Text = entRate.Description;

                        entAction.Text = entRate.RateType;

                        entUOM.Text = entRate.UOM;

                        entLife.Text = entRate.Life.ToString();

                        dblUnitCost = entRate.Cost;
                    }

                    // Runs only after dblUnitCost and the quantity and cost entries have been
                    // filled, so the cost is computed from the loaded values.
                    CalculateCost();
                }
            }

            // Photos
            lstPhoto_Fill(objSelectedItem.PropertyAttributeId);

            // After the photo list is refilled for the current PropertyAttributeId, the selection
            // restarts at index 0 before SelectPhoto and ShowPhoto run.
            intSelectedPhotoNumber = 0;

            SelectPhoto();


            // * * * * * *     S C R E E N    D I S P L A Y     * * * * * *
            ChangeTitle();

            ShowPhoto();
            
            // Work items use component wording and keep the grid at its natural height. Attribute
            // items let the grid fill the space.
            if (objSelectedItem.IsWork)
            {
                objGridPropertyAttribute.VerticalOptions = LayoutOptions.Start;
                lblHeaderPropertyAttribute.Text = "Building Component Details";
                lblLocation.Text = "Component Number :";
                lblAttribute.Text = "Component Type :";
                lblValue.Text = "*Component Name :";
            }
            else
            {
                objGridPropertyAttribute.VerticalOptions = LayoutOptions.FillAndExpand;
                lblHeaderPropertyAttribute.Text = "Property Attribute Details";
                lblLocation.Text = "Attribute Number :";
                lblAttribute.Text = "Attribute Type :";
                lblValue.Text = "*Value :";
            }

            // Only the property attribute grid is shown, plus the maintenance grid for work items.
            // The blank, photo and house grids are hidden.
            objGridBlank.IsVisible = false;
            objGridPropertyAttribute.IsVisible = true;
            objGridMaintenance.IsVisible = objSelectedItem.IsWork;
            objGridPhoto.IsVisible = false;

            objGridHouse.IsVisible = false;
            btnFilter.IsEnabled = true;
            // ShowHouse mirrors the house grid's visibility, which is always false at this point.
            ShowHouse = objGridHouse.IsVisible;

            if (objSelectedItem.IsWork)
            {
                // For "Repair" work, intCalculatedField is Cost. The cost entry, its voice button
                // and calculator are enabled, and quantity is disabled and narrowed to
                // dblWidthEntryShort. The replacement value and action date are hidden.
                if (objSelectedItem.RateType == "Repair")
                {
                    intCalculatedField = PropertyAttribute.CalculatedField.Cost;
                    

                    lblValueNew.IsVisible = false;
                    btnValueNew.IsVisible = false;

                    lblQuantity.IsEnabled = false;
                    btnQuantityVR.IsVisible = false;
                    entQuantity.IsEnabled = false;
                    entQuantity.WidthRequest = dblWidthEntryShort;
                    imgQuantityCalc.IsVisible = false;
                    // Disabled calculator images are dimmed to 0.25 opacity. Active ones use full
                    // opacity.
                    imgQuantityCalc.Opacity = 0.25f;

                    lblCost.IsEnabled = true;
                    btnCostVR.IsVisible = true;
                    entCost.IsEnabled = true;
                    entCost.WidthRequest = 154;
                    imgCostCalc.IsVisible = true;
                    imgCostCalc.Opacity = 1;

                    // The life field stays editable for Repair and is labelled as life until
                    // repair. Its calculator image is shown but dimmed.
                    lblLife.Text = "Life Until Repair : ";
                    lblLife.IsEnabled = true;
                    btnLifeVR.IsVisible = true;
                    entLife.IsEnabled = true;
                    entLife.WidthRequest = 154;
                    imgLifeCalc.IsVisible = true;
                    imgLifeCalc.Opacity = 0.25f;

                    lblActionDate.IsVisible = false;
                    dpActionDate.IsVisible = false;
                }
                else
                {
                    // Any other rate type sets intCalculatedField to Quantity. The replacement
                    // value, quantity and action date become editable, while cost and life are
                    // disabled and narrowed.
                    intCalculatedField = PropertyAttribute.CalculatedField.Quantity;

                    lblValueNew.IsVisible = true;
                    btnValueNew.IsVisible = true;

                    lblQuantity.IsEnabled = true;
                    btnQuantityVR.IsVisible = true;
                    entQuantity.IsEnabled = true;
                    entQuantity.WidthRequest = 154;
                    imgQuantityCalc.IsVisible = true;
                    imgQuantityCalc.Opacity = 1;

                    lblCost.IsEnabled = false;
                    btnCostVR.IsVisible = false;
                    entCost.IsEnabled = false;
                    entCost.WidthRequest = dblWidthEntryShort;
                    imgCostCalc.IsVisible = false;
                    imgCostCalc.Opacity = 0.25f;

                    // The component life comes from the rate record and is shown read-only.
                    lblLife.Text = "Component Life :";
                    lblLife.IsEnabled = false;
                    btnLifeVR.IsVisible = false;
                    entLife.IsEnabled = false;
                    entLife.WidthRequest = dblWidthEntryShort;
                    imgLifeCalc.IsVisible = false;
                    imgLifeCalc.Opacity = 0.25f;

                    lblActionDate.IsVisible = true;
                    dpActionDate.IsVisible = true;
                }
            }

            // If N/A Location only allow notes.
            if (objSelectedItem.Location == "Not Applicable")
            {
                // Disable UI
                lblValue.IsEnabled = false;
                // For a "Not Applicable" location, the value editors and attribute comments are
                // disabled and the maintenance grid is hidden, overriding the visibility set
                // above.
                btnValueVR.IsEnabled = false;
                btnValue.IsEnabled = false;
                entValue.IsEnabled = false;
                edValue.IsEnabled = false;
                dpValue.IsEnabled = false;
                lblCommentsPA.IsEnabled = false;
                btnCommentsPAVR.IsEnabled = false;
                edCommentsPA.IsEnabled = false;

                objGridMaintenance.IsVisible = false;
            }
            else
            {
                // Enable UI
                lblValue.IsEnabled = true;
                // Re-enabling is needed because these controls keep their state between taps, and
                // a previously tapped "Not Applicable" item may have disabled them.
                btnValueVR.IsEnabled = true;
                btnValue.IsEnabled = true;
                entValue.IsEnabled = true;
                edValue.IsEnabled = true;
                dpValue.IsEnabled = true;
                lblCommentsPA.IsEnabled = true;
                btnCommentsPAVR.IsEnabled = true;
                edCommentsPA.IsEnabled = true;

                // Restores the maintenance grid for work items, matching the earlier visibility
                // rule.
                objGridMaintenance.IsVisible = objSelectedItem.IsWork;
            }

            // Deleting is offered only when a stored attribute record exists for the item.
            if (objSelectedItem.HasExistingDataAttribute)
                btnDelete.IsEnabled = true;
            else
                btnDelete.IsEnabled = false;

            // The mode switch comes before bInitialized is set back to true.
            Goto_Add();

            bInitialized = true;
        }

        /// <summary>
        /// Decides whether a housing-mode row passes strFilter. The branches are tested top to
        /// bottom and the first matching condition decides, so a name listed in several groups is
        /// settled by the earliest branch that applies. strShowInternalAttributes and
        /// strShowExternalAttributes act as umbrella filters spanning many groups. Any match is
        /// turned back to false for mandatory attributes.
        /// </summary>
        protected bool ApplyFilterHousing(string strFilter, string strAttribute, bool bIsWork, bool bHasExistingDataAttribute, bool bIsMobile)
        {
            bool blnApplyFilter;

            if (strFilter == strShowAllAttributes)
            {
                // The show-all filter accepts every row, apart from mandatory attributes, which
                // are removed at the end.
                blnApplyFilter = true;
            }
            else if (strFilter == strShowPropertyAttributes && !bIsWork)
            {
                blnApplyFilter = true;
            }
            else if (strFilter == strShowMaintenance && bIsWork)
            {
                blnApplyFilter = true;
            }
            else if (btnFilter.Text == strShowNROSH && strAttribute.StartsWith("NROSH"))
            {
                // This branch reads the filter button's current text rather than strFilter, and
                // matches attribute names that begin with "NROSH".
                blnApplyFilter = true;
                // End NROSH
            }
            else if (strFilter == strShowRecorded && bHasExistingDataAttribute)
            {
                // The recorded and not-recorded filters depend only on whether stored attribute
                // data exists.
                blnApplyFilter = true;
                // End Data Recorded
            }
            else if (strFilter == strShowNotRecorded && !bHasExistingDataAttribute)
            {
                blnApplyFilter = true;
            }
            else if (strFilter == strShowNonCore && bIsMobile == false)
            {
                // The non-core filter accepts rows whose bIsMobile flag is false.
                blnApplyFilter = true;
            }
            else if (strFilter == strShowGroup_General && (strAttribute == "Age Bands" || strAttribute == "Construction Type" || strAttribute == "Fitness Standards" || strAttribute == "Number of Bedrooms" || strAttribute == "Number of Dwellings in Block" || strAttribute == "Number of Storeys" || strAttribute == "Property Type Description" || strAttribute == "Refusal" || strAttribute == "Roof Orientation" || strAttribute == "Secondary Property Type" || strAttribute == "Survey Date" || strAttribute == "Surveyor Notes" || strAttribute == "Trees in front garden" || strAttribute == "Trees in rear garden" || strAttribute == "Trees in side garden"))
            {
                // The General group is a fixed list of exact attribute names. Exact matching means
                // a name with a different spelling or case does not match.
                blnApplyFilter = true;
                // End General
            }
            else if ((strFilter == strShowGroup_BathroomWC ||
                        strFilter == strShowInternalAttributes) &&
                        (strAttribute == "Additional W/C" || strAttribute == "Complete Bathroom" || strAttribute == "Complete Bathroom with Walk-in-Shower" || strAttribute == "Disabled Complete Bathroom" || strAttribute == "En-suite Bathroom" || strAttribute == "Extract Fan - Bathroom" || strAttribute == "Separate Shower"))
            {
                // Bathroom names match either their own group filter or the internal umbrella
                // filter.
                blnApplyFilter = true;
                // End Bathroom
            }
            else if ((strFilter == strShowGroup_Communal ||
                        strFilter == strShowInternalAttributes) &&
                        (strAttribute == "Accessibility of common areas" || strAttribute == "CCTV" || strAttribute == "Communal Bathroom" || strAttribute == "Communal Kitchen" || strAttribute == "Door Entry System" || strAttribute == strShowComponent_Lifts || strAttribute == "Warden Call System"))
            {
                blnApplyFilter = true;
                // End Communal
            }
            else if ((strFilter == strShowGroup_ExternalFabric ||
                        strFilter == strShowExternalAttributes) &&
                        (strAttribute == "External Decorations" || strAttribute == "Doors (Front)" || strAttribute == "Doors (Rear)" || strAttribute == "Fascias/Barges/Soffits" || strAttribute == "Front Entrance" || strAttribute == "Patio Door" || strAttribute == "Pointing" || strAttribute == "Rainwater Goods" || strAttribute == "Rear Entrance" || strAttribute == "Wall Claddings Type 1" || strAttribute == "Wall Claddings Type 2" || strAttribute == "Wall Ties" || strAttribute == "Windows (Casement)" || strAttribute == "Windows (Sash)" || strAttribute == "Window Glazing" || strAttribute == "Windows (Secondary) UPVC"))
            {
                // Entrance names are listed here too, so with the external filter they already
                // match at this branch.
                blnApplyFilter = true;
                // End External Fabric
            }
            else if ((strFilter == strShowGroup_ExternalWorks ||
                        strFilter == strShowExternalAttributes) &&
                        (strAttribute == "Boundaries (Front)" || strAttribute == "Boundaries (Rear)" || strAttribute == "Gates Type 1 (N/E 1m high)" || strAttribute == "Gates Type 2 (N/E 2m high)" || strAttribute == "Hardstanding Type 1" || strAttribute == "Hardstanding Type 2" || strAttribute == "Outbuilding/Store"))
            {
                blnApplyFilter = true;
                // End External Works
            }
            else if ((strFilter == strShowGroup_InternalFabric ||
                        strFilter == strShowInternalAttributes) &&
                        (strAttribute == "Contingency Floor Boards" || strAttribute == "Contingency Plastered Walls & Ceiling" || strAttribute == "Ceiling Track Hoists" || strAttribute == strShowComponent_Ceiling || strAttribute == "Decorations" || strAttribute == "Floor Finishes" || strAttribute == "Internal Doors Type 2" || strAttribute == "Internal Doors Type 1" || strAttribute == "Sarking Felt Condition"))
            {
                blnApplyFilter = true;
                // End Internal Fabric
            }
            else if ((strFilter == strShowGroup_Kitchen ||
                        strFilter == strShowInternalAttributes) &&
                        (strAttribute == "Complete Kitchen" || strAttribute == "Extract Fan - Kitchen"))
            {
                blnApplyFilter = true;
                // End Kitchen
            }
            else if ((strFilter == strShowGroup_RoofFabric ||
                        strFilter == strShowExternalAttributes) &&
                        (strAttribute == "Bay Roofs" || strAttribute == "Chimney Stack" || strAttribute == "Covering (Flat)" || strAttribute == "Covering (Pitched)"))
            {
                blnApplyFilter = true;
                // End Roof Fabric
            }
            else if ((strFilter == strShowGroup_RoofSpace ||
                        strFilter == strShowInternalAttributes) &&
                        (strAttribute == "Insulation (Ceiling)"))
            {
                blnApplyFilter = true;
                // End Roof Space
            }
            else if ((strFilter == strShowGroup_Services ||
                        strFilter == strShowInternalAttributes) &&
              (strAttribute == "Boiler" || strAttribute == "Boiler Manufacturer and Model" || strAttribute == "Central Heating" || strAttribute == "Central Heating System" || strAttribute == "Electrical Inst Wiring" || strAttribute == "Electrical Renewable Heating & Hot Water System" || strAttribute == "Electrical Upgrade" || strAttribute == "External Lighting" || strAttribute == "Fire Alarm" || strAttribute == "Hot Water Heating" || strAttribute == "Individual Heaters" || strAttribute == "Lighting (Circuit & Fittings)" || strAttribute == "Mechanical Ventilation" || strAttribute == "Smoke/Heat Detectors" || strAttribute == "Stairlift" || strAttribute == "Storage Radiators" || strAttribute == "Through Floor Lift" || strAttribute == "Underfloor Heating" || strAttribute == "Warm Air Heating"))
            {
                // "External Lighting" is in the Services list but is rejected under the internal
                // filter, and the chain stops here. With the external filter this branch's
                // condition is false, so the name falls to the next branch and is accepted.
                // Example: internal plus "External Lighting" gives false, and external plus
                // "External Lighting" gives true.
                if (strFilter == strShowInternalAttributes && strAttribute == "External Lighting")
                {
                    blnApplyFilter = false;
                }
                else
                {
                    blnApplyFilter = true;
                }

                // End Service
            }
            else if (strFilter == strShowExternalAttributes && strAttribute == "External Lighting")
            {
                blnApplyFilter = true;
            }
            else if ((strFilter == strShowComponent_Wall
                      || strFilter == strShowExternalAttributes) &&
                        (strAttribute == "External Decorations" || strAttribute == "Pointing" || strAttribute == "Rainwater Goods" || strAttribute == "Wall Claddings Type 1" || strAttribute == "Wall Claddings Type 2" || strAttribute == "Wall Ties"))
            {
                // Wall names are also External Fabric names, so under the external filter the
                // earlier branch matches first. This branch decides them for the wall component
                // filter.
                blnApplyFilter = true;
                // End Walls
            }
            else if (strFilter == strShowComponent_Door
                     && (strAttribute.Contains(strShowComponent_Door) || strAttribute == "Front Entrance" || strAttribute == "Rear Entrance"))
            {
                // Door matching uses Contains on strShowComponent_Door, so any name holding that
                // text matches, as do the two entrance names.
                blnApplyFilter = true;
                // End Doors
            }
            else if ((strFilter == strShowExternalAttributes) && (strAttribute == "Front Entrance" || strAttribute == "Rear Entrance"))
            {
                blnApplyFilter = true;
                // End Doors - Entrance Special Case
            }
            else if ((strFilter == strShowComponent_Window
                      || strFilter == strShowExternalAttributes)
                     && strAttribute.Contains(strShowComponent_Window))
            {
                // Window and chimney matching use Contains, so every name holding the component
                // text matches, such as each "Windows (...)" variant.
                blnApplyFilter = true;
                // End Windows
            }
            else if ((strFilter == strShowComponent_Chimney
                      || strFilter == strShowExternalAttributes)
                     && strAttribute.Contains(strShowComponent_Chimney))
            {
                blnApplyFilter = true;
                // End Chimney Stack
            }
            else if ((strFilter == strShowComponent_Ceiling
                      || strFilter == strShowInternalAttributes)
                     && (strAttribute == "Contingency Plastered Walls & Ceiling" || strAttribute == "Ceiling Track Hoists" || strAttribute == strShowComponent_Ceiling || strAttribute == "Decorations"))
            {
                // Ceiling names overlap with Internal Fabric, which is tested earlier and decides
                // them first under the internal filter.
                blnApplyFilter = true;
                // End Ceilings
            }
            else if ((strFilter == strShowComponent_Floor
                      || strFilter == strShowInternalAttributes)
                     && (strAttribute == "Contingency Floor Boards" || strAttribute == "Floor Finishes"))
            {
                blnApplyFilter = true;
                // End Flooring
            }
            else if ((strFilter == strShowComponent_Security
                      || strFilter == strShowInternalAttributes)
                     && (strAttribute == "CCTV" || strAttribute == "Door Entry System" || strAttribute == "Warden Call System"))
            {
                blnApplyFilter = true;
                // End Security
            }
            else if ((strFilter == strShowComponent_Lifts
                      || strFilter == strShowInternalAttributes)
                     && strAttribute == strShowComponent_Lifts)
            {
                // Lifts match only the exact name held in strShowComponent_Lifts.
                blnApplyFilter = true;
                // End Lifts
            }
            else if ((strFilter == strShowComponent_Electrical
                      || strFilter == strShowInternalAttributes)
                     && (strAttribute == "Electrical Inst Wiring" || strAttribute == "Electrical Upgrade" || strAttribute == "Lighting (Circuit & Fittings)"))
            {
                blnApplyFilter = true;
                // End Electrical
            }
            else if ((strFilter == strShowComponent_HeatingSystem
                      || strFilter == strShowInternalAttributes)
                     && (strAttribute == "Boiler" || strAttribute == "Boiler Manufacturer and Model" || strAttribute == "Central Heating" || strAttribute == "Central Heating System" || strAttribute == "Electrical Renewable Heating & Hot Water System" || strAttribute == "Individual Heaters" || strAttribute == "Storage Radiators" || strAttribute == "Underfloor Heating" || strAttribute == "Warm Air Heating" || strAttribute == "Hot Water Heating"))
            {
                // Heating names overlap with Services, which is tested earlier and decides them
                // first under the internal filter.
                blnApplyFilter = true;
                // End Heating Systems
            }
            else if ((strFilter == strShowComponent_Shower
                      || strFilter == strShowInternalAttributes)
                     && (strAttribute == "Complete Bathroom with Walk-in-Shower" || strAttribute == "Separate Shower"))
            {
                blnApplyFilter = true;
                // End Showers
            }
            else if ((strFilter == strShowComponent_WC
                      || strFilter == strShowInternalAttributes)
                     && (strAttribute == "Additional W/C"))
            {
                blnApplyFilter = true;
                // End WC
            }
            else
            {
                // Any filter text not handled above, including one that matches no branch, rejects
                // the row.
                blnApplyFilter = false;
            }

            // Mandatory attributes are never accepted by any filter, even show-all, because
            // IsAttributeMandatory overrides every match.
            if (blnApplyFilter)
                blnApplyFilter = !PropertyAttribute.IsAttributeMandatory(strAttribute);

            return blnApplyFilter;
        }

        /// <summary>
        /// Decides whether a commercial-mode row passes strFilter. It has the same general filters
        /// as housing mode, and otherwise accepts a row only when the filter text equals that row's
        /// maintenance group. There are no fixed name lists here.
        /// </summary>
        protected bool ApplyFilterCommercial(string strFilter, string strMaintenanceGroup, string strAttribute, bool bIsWork, bool bHasExistingDataAttribute)
        {
            bool blnApplyFilter;

            if (strFilter == strShowAllAttributes)
            {
                blnApplyFilter = true;
            }
            else if (strFilter == strShowPropertyAttributes && !bIsWork)
            {
                blnApplyFilter = true;
            }
            else if (strFilter == strShowMaintenance && bIsWork)
            {
                blnApplyFilter = true;
            }
            else if (strFilter == strShowRecorded && bHasExistingDataAttribute)
            {
                blnApplyFilter = true;
                // End Data Recorded
            }
            else if (strFilter == strShowNotRecorded && !bHasExistingDataAttribute)
            {
                blnApplyFilter = true;
            }
            else if (strFilter == strMaintenanceGroup)
            {
                // Example: when the filter text equals the row's strMaintenanceGroup, the row is
                // shown. Rows in any other group are rejected.
                blnApplyFilter = true;
            }
            else
            {
                blnApplyFilter = false;
            }

            // As in housing mode, mandatory attributes are rejected even after a match.
            if (blnApplyFilter)
                blnApplyFilter = !PropertyAttribute.IsAttributeMandatory(strAttribute);

            return blnApplyFilter;
        }
    }
}
