/*
 * Handles several jobs for the property attribute page. It builds the filter action sheet for
 * housing and commercial modules. It scrolls the attribute list to the first entry matching a find
 * button. It runs a small two-operand calculator that edits the Quantity, Cost or Life entry. It
 * copies the selected list item and manages the photo slots for that item. Filter selection writes
 * the chosen option into btnFilter.Text, then awaits lvAttributes_Fill, FindButtons_Refresh and
 * ClearScreen in that order. The calculator keeps its pending expression in strCalcValue1,
 * strCalcOperator and strCalcValue2, and intCalculatedField picks the target entry. The photo code
 * shares lstAttachment, intNumPhotos, intSelectedPhotoNumber, imgPhoto and objSelectedItem, so
 * CopySelectedItem and lstPhoto_Init or lstPhoto_Fill must run before SelectPhoto and ShowPhoto
 * read them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.ViewModels;


namespace DralaVio.Pages
{
	public partial class ModulePropertyAttributePage : ContentPage
	{
		/// <summary>
		/// Makes one pass over the lookup attributes to count them per filter, builds each option
		/// label with its count, and shows the action sheet. The chosen label is then mapped back
		/// to its strShow constant, which goes into btnFilter.Text before the list is refilled. The
		/// method returns true whether or not a valid option was chosen.
		/// </summary>
		protected async System.Threading.Tasks.Task<bool> SelectFilterHousing()
		{
			// Initialise
			int intALL = 0;
			// Each attribute adds to exactly one of these two counters, depending on whether it
			// has any rates, so together they always sum to intALL.
			int intPropertyAttributeGroups = 0;
			int intMaintenanceGroups = 0;
			int intGeneral = 0;
			int intBathroomWC = 0;
			int intCommunal = 0;
			int intExternalFabric = 0;
			int intExternalWorks = 0;
			int intInternalFabric = 0;
			int intKitchen = 0;
			int intRoofFabric = 0;
			int intRoofSpace = 0;
			int intServices = 0;
			int intNROSH = 0;
			// Recorded and not recorded also split every attribute between them, so they sum to
			// intALL as well.
			int intRecorded = 0;
			int intNotRecorded = 0;
			int intNonCore = 0;
			// The property id is read once and reused for every attribute's instance lookup in the
			// loop.
			int intPropertyId = objModule.GetPropertyId();

			// Display number of Attributes in each Filter
			string strAllAttributes;
			string strPropertyAttributes;
			string strMaintenance;
			string strGeneral;
			string strBathroomWC;
			string strCommunal;
			string strExternalFabric;
			string strExternalWorks;
			string strInternalFabric;
			string strKitchen;
			string strRoofFabric;
			string strRoofSpace;
			string strServices;
			string strNROSH;
			string strRecorded;
			string strNotRecorded;
			string strNonCore;

			IList<EntityPropertyAttribute> lstPropertyAttribute;
			int intLookupAttributeId;
			string strLookupDescription;
			// ShowNonCore is passed to the lookup, and the non-core count comes only from
			// attributes whose IsMobile is false.
			foreach (EntityLookupAttribute objEntity in objModule.FindLookupAttributes(ShowNonCore))
			{
				// Initialise
				intLookupAttributeId = objEntity.Id;
				// Rates are looked up by this name, not by the id. The same name is matched
				// against the fixed group lists below.
				strLookupDescription = objEntity.Name;

				// IList: Get PropertyAttribute rates
				IList<EntityLookupRate> lstLookupRate = objModule.FindLookupRates(strLookupDescription);

				// IList: Get EntityPropertyAttribute instances
				lstPropertyAttribute = objModule.FindPropertyAttributes(intPropertyId, intLookupAttributeId);

				// ALL Attributes
				intALL = intALL + 1;

				// Attributes with linked Rates (= building components)
				if (lstLookupRate.Count > 0)
				{
					// An attribute with at least one rate counts as a building component.
					intMaintenanceGroups++;
				}
				else
				{
					intPropertyAttributeGroups++;
				}

				// Recorded
				if (lstPropertyAttribute.Count > 0)
				{
					// An attribute counts as recorded when this property has at least one instance
					// of it.
					intRecorded++;
				}
				else
				{
					intNotRecorded++;
				}

				// Non-Core Attributes
				if (!objEntity.IsMobile)
				{
					// The non-core count is independent of the group chain below, so an attribute
					// can be both non-core and in a group.
					intNonCore++;
				}

				// General
				if (strLookupDescription == "Age Bands" || strLookupDescription == "Construction Type" || strLookupDescription == "Fitness Standards"
					|| strLookupDescription == "Number of Bedrooms" || strLookupDescription == "Number of Dwellings in Block" || strLookupDescription == "Number of Storeys"
					|| strLookupDescription == "Property Type Description"
					|| strLookupDescription == "Refusal" || strLookupDescription == "Roof Orientation"
					|| strLookupDescription == "Secondary Property Type" || strLookupDescription == "Survey Date" || strLookupDescription == "Surveyor Notes"
					|| strLookupDescription == "Trees in front garden" || strLookupDescription == "Trees in rear garden" || strLookupDescription == "Trees in side garden"
				)
				{
					// The groups form one else-if chain, so each attribute is counted in at most
					// one group. A name found in no list, and not starting with NROSH, counts only
					// toward the totals above. For example, "Boiler" adds one to intServices and
					// nothing else in the chain.
					intGeneral++;
				}
				// Bathroom/WC
				else if (strLookupDescription == "Additional W/C" || strLookupDescription == "Complete Bathroom"
					|| strLookupDescription == "Complete Bathroom with Walk-in-Shower" || strLookupDescription == "Disabled Complete Bathroom"
					|| strLookupDescription == "En-suite Bathroom" || strLookupDescription == "Extract Fan - Bathroom"
					|| strLookupDescription == "Separate Shower"
				)
				{
					intBathroomWC++;
				}
				// Communal
				else if (strLookupDescription == "Accessibility of common areas" || strLookupDescription == "CCTV"
					|| strLookupDescription == "Communal Bathroom" || strLookupDescription == "Communal Kitchen" || strLookupDescription == "Door Entry System"
					|| strLookupDescription == strShowComponent_Lifts || strLookupDescription == "Warden Call System"
				)
				{
					// strShowComponent_Lifts is compared by value, so whatever name that field
					// holds is counted as Communal.
					intCommunal++;
				}
				// External Fabric
				else if (strLookupDescription == "External Decorations" || strLookupDescription == "Doors (Front)"
					|| strLookupDescription == "Doors (Rear)" || strLookupDescription == "Fascias/Barges/Soffits" || strLookupDescription == "Front Entrance"
					|| strLookupDescription == "Patio Door" || strLookupDescription == "Pointing" || strLookupDescription == "Rainwater Goods"
					|| strLookupDescription == "Rear Entrance" || strLookupDescription == "Wall Claddings Type 1" || strLookupDescription == "Wall Claddings Type 2"
					|| strLookupDescription == "Wall Ties" || strLookupDescription == "Windows (Casement)"
					|| strLookupDescription == "Windows (Sash)" || strLookupDescription == "Window Glazing" || strLookupDescription == "Windows (Secondary) UPVC"
				)
				{
					intExternalFabric++;
				}
				// External Works
				else if (strLookupDescription == "Boundaries (Front)" || strLookupDescription == "Boundaries (Rear)" || strLookupDescription == "Gates Type 1 (N/E 1m high)"
					|| strLookupDescription == "Gates Type 2 (N/E 2m high)" || strLookupDescription == "Hardstanding Type 1" || strLookupDescription == "Hardstanding Type 2"
					|| strLookupDescription == "Outbuilding/Store"
				)
				{
					intExternalWorks++;
				}
				// Internal Fabric
				else if (strLookupDescription == "Contingency Floor Boards" || strLookupDescription == "Contingency Plastered Walls & Ceiling"
					|| strLookupDescription == "Ceiling Track Hoists" || strLookupDescription == strShowComponent_Ceiling || strLookupDescription == "Decorations" || strLookupDescription == "Floor Finishes"
					|| strLookupDescription == "Internal Doors Type 2" || strLookupDescription == "Internal Doors Type 1"
					|| strLookupDescription == "Sarking Felt Condition"
				)
				{
					// strShowComponent_Ceiling is compared by value here, the same way the lifts
					// field is in Communal.
					intInternalFabric++;
				}
				// Kitchen
				else if (strLookupDescription == "Complete Kitchen" || strLookupDescription == "Extract Fan - Kitchen")
				{
					intKitchen++;
				}
				// Roof Fabric
				else if (strLookupDescription == "Bay Roofs" || strLookupDescription == "Chimney Stack" || strLookupDescription == "Covering (Flat)"
					|| strLookupDescription == "Covering (Pitched)"
				)
				{
					intRoofFabric++;
				}
				// Roof Space
				else if (strLookupDescription == "Insulation (Ceiling)")
				{
					intRoofSpace++;
				}
				// Services
				else if (strLookupDescription == "Boiler" || strLookupDescription == "Boiler Manufacturer and Model" || strLookupDescription == "Central Heating"
					|| strLookupDescription == "Central Heating System" || strLookupDescription == "Electrical Inst Wiring"
					|| strLookupDescription == "Electrical Renewable Heating & Hot Water System" || strLookupDescription == "Electrical Upgrade" || strLookupDescription == "External Lighting" || strLookupDescription == "Fire Alarm"
					|| strLookupDescription == "Hot Water Heating" || strLookupDescription == "Individual Heaters" || strLookupDescription == "Lighting (Circuit & Fittings)"
					|| strLookupDescription == "Mechanical Ventilation" || strLookupDescription == "Smoke/Heat Detectors" || strLookupDescription == "Stairlift"
					|| strLookupDescription == "Storage Radiators" || strLookupDescription == "Through Floor Lift" || strLookupDescription == "Underfloor Heating"
					|| strLookupDescription == "Warm Air Heating"
				)
				{
					intServices++;
				}
				// NROSH
				else if (strLookupDescription.StartsWith("NROSH"))
				{
					// The NROSH prefix test comes last, so it only counts names that matched none
					// of the exact lists above.
					intNROSH++;
				}
			}

			// These labels are both the displayed text and the keys matched against the action
			// sheet's result. For example, 40 attributes gives "ALL Attributes (40)".
			strAllAttributes = "ALL Attributes (" + intALL + ")";
			strPropertyAttributes = "Property Attributes (" + intPropertyAttributeGroups + ")";
			strMaintenance = "Building Components (" + intMaintenanceGroups + ")";
			strGeneral = "General Information (" + intGeneral + ")";
			strBathroomWC = "Bathroom/WC (" + intBathroomWC + ")";
			strCommunal = "Communal (" + intCommunal + ")";
			strExternalFabric = "External Fabric (" + intExternalFabric + ")";
			strExternalWorks = "External Works (" + intExternalWorks + ")";
			strInternalFabric = "Internal Fabric (" + intInternalFabric + ")";
			strKitchen = "Kitchen (" + intKitchen + ")";
			strRoofFabric = "Roof Fabric (" + intRoofFabric + ")";
			strRoofSpace = "Roof Space (" + intRoofSpace + ")";
			strServices = "Services (" + intServices + ")";
			strNROSH = "National Register of Social Housing (NROSH) (" + intNROSH + ")";
			strRecorded = "Recorded Attributes (" + intRecorded + ")";
			strNotRecorded = "Unrecorded Attributes (" + intNotRecorded + ")";
			strNonCore = "Non-Core Attributes (" + intNonCore + ")";

			// ActionSheet: Select
			string strAction;
			// The two sheets are identical except that the Non-Core option and its separator are
			// added only when ShowNonCore is true.
			if (ShowNonCore)
			{
				strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER",
												strAllAttributes,
												strPropertyAttributes,
												strMaintenance,
												"────────────────────────────",
												strGeneral,
												strBathroomWC,
												strCommunal,
												strExternalFabric,
												strExternalWorks,
												strInternalFabric,
												strKitchen,
												strRoofFabric,
												strRoofSpace,
												strServices,
												"────────────────────────────",
												strNROSH,
												"────────────────────────────",
												strRecorded,
												strNotRecorded,
												"────────────────────────────",
												strNonCore
											);
			}
			else
			{
				strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER",
											strAllAttributes,
											strPropertyAttributes,
											strMaintenance,
											"────────────────────────────",
											strGeneral,
											strBathroomWC,
											strCommunal,
											strExternalFabric,
											strExternalWorks,
											strInternalFabric,
											strKitchen,
											strRoofFabric,
											strRoofSpace,
											strServices,
											"────────────────────────────",
											strNROSH,
											"────────────────────────────",
											strRecorded,
											strNotRecorded
										);
			}

			// Select action
			if (UserInterface.IsActionValid(strAction))
			{
				// The sheet returns the text of the chosen label. Each label starts with a
				// distinct prefix, so at most one branch matches and the comparison order does not
				// matter. The counted label is swapped for its strShow constant, so btnFilter.Text
				// holds the constant rather than a count.
				if (strAction == strAllAttributes)
				{
					strAction = strShowAllAttributes;
				}
				else if (strAction == strPropertyAttributes)
				{
					strAction = strShowPropertyAttributes;
				}
				else if (strAction == strMaintenance)
				{
					strAction = strShowMaintenance;
				}
				else if (strAction == strGeneral)
				{
					strAction = strShowGroup_General;
				}
				else if (strAction == strBathroomWC)
				{
					strAction = strShowGroup_BathroomWC;
				}
				else if (strAction == strCommunal)
				{
					strAction = strShowGroup_Communal;
				}
				else if (strAction == strExternalFabric)
				{
					strAction = strShowGroup_ExternalFabric;
				}
				else if (strAction == strExternalWorks)
				{
					strAction = strShowGroup_ExternalWorks;
				}
				else if (strAction == strInternalFabric)
				{
					strAction = strShowGroup_InternalFabric;
				}
				else if (strAction == strKitchen)
				{
					strAction = strShowGroup_Kitchen;
				}
				else if (strAction == strRoofFabric)
				{
					strAction = strShowGroup_RoofFabric;
				}
				else if (strAction == strRoofSpace)
				{
					strAction = strShowGroup_RoofSpace;
				}
				else if (strAction == strServices)
				{
					strAction = strShowGroup_Services;
				}
				else if (strAction == strNROSH)
				{
					strAction = strShowNROSH;
				}
				else if (strAction == strRecorded)
				{
					strAction = strShowRecorded;
				}
				else if (strAction == strNotRecorded)
				{
					strAction = strShowNotRecorded;
				}
				else if (strAction == strNonCore)
				{
					strAction = strShowNonCore;
				}

				// The filter text is set before the refill so that lvAttributes_Fill and
				// FindButtons_Refresh run after it is in place.
				btnFilter.Text = strAction;
				await lvAttributes_Fill();
				await FindButtons_Refresh();
				ClearScreen();
			} // if string valid

			// True is returned even when the sheet was cancelled or gave an invalid action.
			return true;
		}

		/// <summary>
		/// Builds the commercial filter list from the strShow constants plus the MaintenanceGroup
		/// names. Because each option is already the text put into btnFilter, no label mapping is
		/// needed. Like the housing version, it always returns true.
		/// </summary>
		protected async System.Threading.Tasks.Task<bool> SelectFilterCommercial()
		{
			// Initialise
			IList<EntityLookupAttribute> lstLookupAttribute;
			List<string> lstActionSheetOptions = new List<string>();
			String[] arrActionSheetOptions;
			String strLookupGroup = "";
			String strAction;

			// Find all LookupAttribute instances
			lstLookupAttribute = objModule.FindLookupAttributesCommercial();

			// ActionSheet: Field
			lstActionSheetOptions.Add(strShowAllAttributes);
			lstActionSheetOptions.Add(strShowPropertyAttributes);
			lstActionSheetOptions.Add(strShowMaintenance);
			lstActionSheetOptions.Add("────────────────────────────");
			// A group name is added only when it differs from the previous attribute's group. This
			// removes consecutive repeats only, so groups A, A, B, A give the options A, B, A, and
			// the result depends on the order FindLookupAttributesCommercial returns.
			foreach (EntityLookupAttribute objEntity in lstLookupAttribute)
			{
				if (objEntity.MaintenanceGroup != strLookupGroup)
				{
					strLookupGroup = objEntity.MaintenanceGroup;
					lstActionSheetOptions.Add(objEntity.MaintenanceGroup);
				}
			}
			lstActionSheetOptions.Add("────────────────────────────");
			lstActionSheetOptions.Add(strShowRecorded);
			lstActionSheetOptions.Add(strShowNotRecorded);
			// The list becomes an array to match the option argument that ActionSheet_Select
			// takes.
			arrActionSheetOptions = lstActionSheetOptions.ToArray();

			// ActionSheet: Select
			strAction = await UserInterface.ActionSheet_Select("APPLY A FILTER", arrActionSheetOptions);

			// Select action
			if (UserInterface.IsActionValid(strAction))
			{
				// The chosen text, either a strShow constant or a group name, goes straight into
				// btnFilter.Text before the refill.
				btnFilter.Text = strAction;
				await lvAttributes_Fill();
				await FindButtons_Refresh();
				ClearScreen();
			} // if string valid

			return true;
		}

		/// <summary>
		/// Uses the pressed button's text as a prefix and searches the grouped list in order for
		/// the first attribute whose Attribute starts with it. For example, a button labelled "B"
		/// would land on "Bay Roofs" if that were the first match. The inner break leaves the
		/// attribute loop, and blnFound then stops the group loop. With no match the list does not
		/// move.
		/// </summary>
		protected void btnFind_OnButtonClicked(object sender, EventArgs e)
		{
			ButtonEx objButton = sender as ButtonEx;
			PropertyAttributeGroupData objSelectedGroup = null;
			PropertyAttributeCellData objSelectedAttribute = null;
			String strAttribute = objButton.Text;
			Boolean blnFound = false;

			foreach (PropertyAttributeGroupData objGroupLV in lstGroupsLV)
			{
				foreach (PropertyAttributeCellData objAttributeLV in objGroupLV)
				{
					if (objAttributeLV.Attribute.StartsWith(strAttribute))
					{
						blnFound = true;
						objSelectedGroup = objGroupLV;
						objSelectedAttribute = objAttributeLV;
						break;
					}
				}

				if (blnFound)
				{
					break;
				}
			}

			if (blnFound)
			{
				// The group is passed along with the item so the grouped list can locate the row.
				// It scrolls just far enough to show it, without animation.
				lvAttributes.ScrollTo(objSelectedAttribute, objSelectedGroup, ScrollToPosition.MakeVisible, false);
			}
		}

		// Calculator
		protected void MoveCalculator()
		{
			// Does nothing unless ShowCalculator is set. The same offset goes to the shading and
			// all seventeen calculator buttons so the keypad moves as one block.
			if (ShowCalculator)
			{
				double dblX;
				double dblY;

				// Width greater than Height counts as landscape, so a square page is treated as
				// portrait.
				if (Width > Height)
				{
					// Landscape: Don't move
					dblX = 0;
					dblY = 0;
				}
				else
				{
					// Portrait: Move up
					dblX = -255;
					dblY = dblWidthEntryShort;
				}

				objShadingCalc.TranslationX = dblX;
				objShadingCalc.TranslationY = dblY;
				btnCalc0.TranslationX = dblX;
				btnCalc0.TranslationY = dblY;
				btnCalc1.TranslationX = dblX;
				btnCalc1.TranslationY = dblY;
				btnCalc2.TranslationX = dblX;
				btnCalc2.TranslationY = dblY;
				btnCalc3.TranslationX = dblX;
				btnCalc3.TranslationY = dblY;
				btnCalc4.TranslationX = dblX;
				btnCalc4.TranslationY = dblY;
				btnCalc5.TranslationX = dblX;
				btnCalc5.TranslationY = dblY;
				btnCalc6.TranslationX = dblX;
				btnCalc6.TranslationY = dblY;
				btnCalc7.TranslationX = dblX;
				btnCalc7.TranslationY = dblY;
				btnCalc8.TranslationX = dblX;
				btnCalc8.TranslationY = dblY;
				btnCalc9.TranslationX = dblX;
				btnCalc9.TranslationY = dblY;
				btnCalcDecimalPoint.TranslationX = dblX;
				btnCalcDecimalPoint.TranslationY = dblY;
				btnCalcEquals.TranslationX = dblX;
				btnCalcEquals.TranslationY = dblY;
				btnCalcPlus.TranslationX = dblX;
				btnCalcPlus.TranslationY = dblY;
				btnCalcMinus.TranslationX = dblX;
				btnCalcMinus.TranslationY = dblY;
				btnCalcMultiply.TranslationX = dblX;
				btnCalcMultiply.TranslationY = dblY;
				btnCalcDivide.TranslationX = dblX;
				btnCalcDivide.TranslationY = dblY;
				btnCalcClear.TranslationX = dblX;
				btnCalcClear.TranslationY = dblY;
			} // if calculator
		} // void MoveCalculator

		/// <summary>
		/// Clears the pending expression. Each calculator icon handler calls this so a half-typed
		/// expression never carries over to another field.
		/// </summary>
		protected void InitCalculator()
		{
			// Initialise calculator
			strCalcValue1 = "";
			strCalcOperator = "";
			strCalcValue2 = "";
		} // void InitCalculator

		/// <summary>
		/// Quantity can be calculated only when the rate type is not "Repair", while Cost and Life
		/// require "Repair", so each rate type offers a different set of fields. blnToggle is true
		/// when Quantity was already the active field, and it is passed to ShowCalculator_Clicked.
		/// The active icon gets opacity 1 and the others 0.25. MoveCalculator runs before
		/// ShowCalculator_Clicked, so positioning uses the ShowCalculator value from before this
		/// click.
		/// </summary>
		protected void imgQuantityCalc_OnButtonClicked(object sender, EventArgs e)
		{
			bool blnToggle;

			// Quantity = N/A for Repair rates
			if (strRateType != "Repair")
			{
				// Get state
				if (intCalculatedField == PropertyAttribute.CalculatedField.Quantity)
				{
					blnToggle = true;
				}
				else
				{
					blnToggle = false;
				}

				// UI
				intCalculatedField = PropertyAttribute.CalculatedField.Quantity;
				imgQuantityCalc.Opacity = 1;
				imgCostCalc.Opacity = 0.25;
				imgLifeCalc.Opacity = 0.25;

				// Init
				InitCalculator();

				// UI
				MoveCalculator();
				ShowCalculator_Clicked(blnToggle);
			}
		} // void imgQuantityCalc_OnButtonClicked

		/// <summary>
		/// Cost follows the same pattern as Quantity but is allowed only for "Repair" rates.
		/// blnToggle records whether Cost was already the active field.
		/// </summary>
		protected void imgCostCalc_OnButtonClicked(object sender, EventArgs e)
		{
			bool blnToggle;

			// Cost = N/A for Replacement rates
			if (strRateType == "Repair")
			{
				// Get state
				if (intCalculatedField == PropertyAttribute.CalculatedField.Cost)
				{
					blnToggle = true;
				}
				else
				{
					blnToggle = false;
				}

				// UI
				intCalculatedField = PropertyAttribute.CalculatedField.Cost;
				imgQuantityCalc.Opacity = 0.25;
				imgCostCalc.Opacity = 1;
				imgLifeCalc.Opacity = 0.25;

				// Init
				InitCalculator();

				// UI
				MoveCalculator();
				ShowCalculator_Clicked(blnToggle);
			}
		} // void imgCostCalc_OnButtonClicked

		/// <summary>
		/// Life follows the same pattern and is also allowed only for "Repair" rates, which makes
		/// it share availability with Cost.
		/// </summary>
		protected void imgLifeCalc_OnButtonClicked(object sender, EventArgs e)
		{
			bool blnToggle;

			// Life = N/A for Replacement rates
			if (strRateType == "Repair")
			{
				// Get state
				if (intCalculatedField == PropertyAttribute.CalculatedField.Life)
				{
					blnToggle = true;
				}
				else
				{
					blnToggle = false;
				}

				// UI
				intCalculatedField = PropertyAttribute.CalculatedField.Life;
				imgQuantityCalc.Opacity = 0.25;
				imgCostCalc.Opacity = 0.25;
				imgLifeCalc.Opacity = 1;

				// Init
				InitCalculator();

				// UI
				MoveCalculator();
				ShowCalculator_Clicked(blnToggle);
			}
		} // void imgLifeCalc_OnButtonClicked

		/// <summary>
		/// Starts from the active entry's current text and updates the pending expression. For
		/// example, pressing 1, 2, ×, 3, = shows "12", then "12" unchanged, then "3", then "36".
		/// After "=", strCalcValue1 holds "36", so a following operator chains from that result.
		/// </summary>
		protected void btnCalc_OnButtonClicked(object sender, EventArgs e)
		{
			// Initialise
			ButtonEx btnButton = sender as ButtonEx;
			String strButtonText = btnButton.Text;
			String strResult = "";

			// Display current value
			if (intCalculatedField == PropertyAttribute.CalculatedField.Quantity)
			{
				strResult = entQuantity.Text;
			}
			else if (intCalculatedField == PropertyAttribute.CalculatedField.Cost)
			{
				strResult = entCost.Text;
			}
			else if (intCalculatedField == PropertyAttribute.CalculatedField.Life)
			{
				strResult = entLife.Text;
			}

			// Initialise calculator value
			if ("0123456789.".Contains(strButtonText))
			{
				// Result
				if (strCalcValue1 != "" && strCalcOperator != "")
				{
					// Add number to right of Operator
					strCalcValue2 = strCalcValue2 + strButtonText;
					strResult = strCalcValue2;
				}
				else
				{
					// Add number
					if (strCalcValue1.Length == 0)
					{
						strResult = "";
					}

					strResult = strResult + strButtonText;
					strCalcValue1 = strCalcValue1 + strButtonText;
				}
			}
			else if ("+-*ᵡ/÷".Contains(strButtonText) && strCalcValue1 != "" && strCalcOperator == "" && strCalcValue2 == "")
			{
				// Add operator
				strCalcOperator = strButtonText;
			}
			else if (strButtonText == "=" && strCalcValue1 != "" && strCalcOperator != "" && strCalcValue2 != "")
			{
				// Initialise
				double dblCalcValue1 = Convert.ToDouble(strCalcValue1);
				double dblCalcValue2 = Convert.ToDouble(strCalcValue2);

				// Calculate
				if (strCalcOperator == "+")
				{
					strResult = (dblCalcValue1 + dblCalcValue2).ToString();
				}
				else if (strCalcOperator == "-")
				{
					strResult = (dblCalcValue1 - dblCalcValue2).ToString();
				}
				else if (strCalcOperator == "*" || strCalcOperator == "ᵡ")
				{
					strResult = (dblCalcValue1 * dblCalcValue2).ToString();
				}
				else if (strCalcOperator == "/" || strCalcOperator == "÷")
				{
					strResult = (dblCalcValue1 / dblCalcValue2).ToString();
				}

				// Initialise
				strCalcValue1 = strResult;
				strCalcOperator = "";
				strCalcValue2 = "";
			}
			else if (strButtonText == "Clear")
			{
				// Initialise
				strCalcValue1 = "";
				strCalcOperator = "";
				strCalcValue2 = "";
				strResult = "0";
			} // strButtonText

			// Display result
			if (intCalculatedField == PropertyAttribute.CalculatedField.Quantity)
			{
				entQuantity.Text = strResult;
			}
			else if (intCalculatedField == PropertyAttribute.CalculatedField.Cost)
			{
				entCost.Text = strResult;
			}
			else if (intCalculatedField == PropertyAttribute.CalculatedField.Life)
			{
				entLife.Text = strResult;
			}
		} // void btnCalc_OnButtonClicked

		// Clone
		protected void CopySelectedItem()
		{
			// Copies the selected row's properties into a new PropertyAttributeCellData, so
			// objSelectedItem is a separate instance from the list's item. With no selection,
			// objSelectedItem becomes null, which lstPhoto_Init handles and ShowPhoto expects not
			// to see for an empty slot.
			PropertyAttributeCellData objAttribute = lvAttributes.SelectedItem as PropertyAttributeCellData;
			if (lvAttributes.SelectedItem != null)
			{
				objSelectedItem = new PropertyAttributeCellData();
				objSelectedItem.LookupAttributeId = objAttribute.LookupAttributeId;
				objSelectedItem.LookupValueId = objAttribute.LookupValueId;
				objSelectedItem.LookupRateId = objAttribute.LookupRateId;
				objSelectedItem.PropertyAttributeId = objAttribute.PropertyAttributeId;
				objSelectedItem.WorkId = objAttribute.WorkId;
				objSelectedItem.Location = objAttribute.Location;
				objSelectedItem.SubLocation = objAttribute.SubLocation;
				objSelectedItem.Attribute = objAttribute.Attribute;
				objSelectedItem.Value = objAttribute.Value;
				objSelectedItem.DataType = objAttribute.DataType;
				objSelectedItem.IsPickList = objAttribute.IsPickList;
				objSelectedItem.IsWork = objAttribute.IsWork;
				objSelectedItem.HasExistingDataAttribute = objAttribute.HasExistingDataAttribute;
				objSelectedItem.HasExistingDataWork = objAttribute.HasExistingDataWork;
				objSelectedItem.IsCloneable = objAttribute.IsCloneable;
				objSelectedItem.Status = objAttribute.Status;
				objSelectedItem.RateType = objAttribute.RateType;
			}
			else
			{
				objSelectedItem = null;
			}
		} // void CopySelectedItem

		// Photographic Record
		protected void lstPhoto_Init()
		{
			// Rebuilds lstAttachment as MaxPhotos blank image slots, numbered 1 to MaxPhotos, and
			// resets intNumPhotos to 0. Each slot points at the selected item's
			// PropertyAttributeId, or 0 with no selection. An empty FileName and Show set to false
			// mark a slot as unused.
			EntityAttachment objEntityAttachment;

			lstAttachment = new List<EntityAttachment>();
			intNumPhotos = 0;
			for (int intRecord = 1; intRecord <= MaxPhotos; intRecord++)
			{
				objEntityAttachment = new EntityAttachment();
				objEntityAttachment.AttachmentId = 0;
				objEntityAttachment.PropertyId = objModule.GetPropertyId();
				objEntityAttachment.FileName = "";
				objEntityAttachment.Description = "";
				objEntityAttachment.Show = false;
				objEntityAttachment.FileType = "Image";

				if (objSelectedItem != null)
				{
					objEntityAttachment.ReferenceId = objSelectedItem.PropertyAttributeId;
				}
				else
				{
					objEntityAttachment.ReferenceId = 0;
				}

				// Each blank slot is stamped with the time the list was built. lstPhoto_Fill
				// overwrites this for slots it loads.
				objEntityAttachment.CreatedOn = DateTime.Now;
				objEntityAttachment.IsDeleted = false;
				objEntityAttachment.AttachmentType = "Property Attribute";
				objEntityAttachment.DataChanged = false;

				lstAttachment.Add(objEntityAttachment);
			}
		} // void lstPhoto_Init

		/// <summary>
		/// Works only for a positive attribute id. For any other id, lstAttachment and intNumPhotos
		/// keep their previous contents. Any exception is reported through Alert_ErrorMessage with
		/// this method's name instead of being thrown.
		/// </summary>
		protected void lstPhoto_Fill(int intPropertyAttributeId)
		{
			try
			{
				if (intPropertyAttributeId > 0)
				{
					IList<EntityAttachment> lstEntityAttachment;
					int intRow;
					int intUsed;

					// Get Attachments
					lstEntityAttachment = objModule.FindAttachments(intPropertyAttributeId);
					intUsed = lstEntityAttachment.Count;

					// Fill
					intRow = 0;
					// Resetting the slots first puts intNumPhotos back to 0, so the count below
					// reflects only this attribute's attachments.
					lstPhoto_Init();
					foreach (EntityAttachment objEntityAttachment in lstEntityAttachment)
					{
						lstAttachment[intRow].AttachmentId = objEntityAttachment.AttachmentId;
						lstAttachment[intRow].PropertyId = objEntityAttachment.PropertyId;
						lstAttachment[intRow].FileName = objEntityAttachment.FileName;
						lstAttachment[intRow].Description = objEntityAttachment.Description;
						lstAttachment[intRow].Show = objEntityAttachment.Show;
						lstAttachment[intRow].FileType = objEntityAttachment.FileType;
						lstAttachment[intRow].ReferenceId = objEntityAttachment.ReferenceId;
						lstAttachment[intRow].CreatedOn = objEntityAttachment.CreatedOn;
						lstAttachment[intRow].IsDeleted = objEntityAttachment.IsDeleted;
						// Loaded slots are always typed "Property Attribute" and marked unchanged,
						// whatever the stored values were.
						lstAttachment[intRow].AttachmentType = "Property Attribute";
						lstAttachment[intRow].DataChanged = false;

						intRow++;
						intNumPhotos++;
						// Filling stops once MaxPhotos slots are used. For example, with 6 slots
						// and 8 attachments, the first 6 are loaded in returned order and
						// intNumPhotos is 6.
						if (intNumPhotos >= MaxPhotos)
						{
							break;
						}
					}
				} // if Property Attribute Id > 0
			}
			catch (System.Exception ex)
			{
				UserInterface.Alert_ErrorMessage("lstPhoto_Fill()", strClassName, ex.Message, ex.StackTrace);
			}
		} // void lstPhoto_Fill

		/// <summary>
		/// Resets imgPhoto to the same empty values a blank slot has and drops its image source.
		/// </summary>
		protected void InitPhoto()
		{
			imgPhoto.AttachmentId = 0;
			imgPhoto.FileName = "";
			imgPhoto.Description = "";
			imgPhoto.ReferenceId = 0;
			imgPhoto.Source = null;
		} // void InitPhoto

		/// <summary>
		/// intSelectedPhotoNumber is 1-based, so photo 3 reads lstAttachment[2]. Only the slot's
		/// fields are copied here, with the source cleared; ShowPhoto loads the image later. A
		/// number of 0 or below clears the photo instead.
		/// </summary>
		protected void SelectPhoto()
		{
			// Adjust index to 0-based array
			int intIndex = intSelectedPhotoNumber - 1;

			// Check for valid photo number
			if (intSelectedPhotoNumber > 0)
			{
				imgPhoto.AttachmentId = lstAttachment[intIndex].AttachmentId;
				imgPhoto.FileName = lstAttachment[intIndex].FileName;
				imgPhoto.Description = lstAttachment[intIndex].Description;
				imgPhoto.ReferenceId = lstAttachment[intIndex].ReferenceId;
				imgPhoto.Source = null;
			}
			else
			{
				// Clear photo
				InitPhoto();
			}
		} // void SelectPhoto

		/// <summary>
		/// For an empty slot, with no AttachmentId or no file, the description is rebuilt from the
		/// photo number and objSelectedItem's Attribute and Value. That path requires
		/// objSelectedItem to be set. The entries are then filled from imgPhoto, and the image is
		/// loaded from FileName, or cleared when there is none. A garbage collection is forced
		/// before and after the source is replaced, and failures are reported as alerts.
		/// </summary>
		protected void ShowPhoto()
		{
			// Check valid photo
			if (intSelectedPhotoNumber > 0)
			{
				// Clear description if no photo
				if (imgPhoto.AttachmentId == 0 || imgPhoto.FileName == "")
				{
					imgPhoto.Description = FormatAttachmentDescription(intSelectedPhotoNumber, objSelectedItem.Attribute, objSelectedItem.Value);
				}

				// Load photo
				try
				{
					entFileName.Text = imgPhoto.FileName;
					entDescription.Text = imgPhoto.Description;

					GC.Collect();

					if (imgPhoto.FileName != "")
					{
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
			} // if photo number
		} // void ShowPhoto

		/// <summary>
		/// Copies imgPhoto's file name and description into the entries and drops the image source.
		/// Unlike InitPhoto, it keeps imgPhoto's other fields, with the same forced collections and
		/// error alert as ShowPhoto.
		/// </summary>
		protected void ClearPhoto()
		{
			try
			{
				entFileName.Text = imgPhoto.FileName;
				entDescription.Text = imgPhoto.Description;

				GC.Collect();

				imgPhoto.Source = null;

				GC.Collect();
			}
			catch (Exception ex)
			{
				UserInterface.Alert_ErrorMessage("ClearPhoto()", strClassName, ex.Message, ex.StackTrace);
			}
		} // void ClearPhoto

		/// <summary>
		/// Shows the photo number in the header, for example "Photographic Record (2)". A number of
		/// 0 or below leaves the header as it was.
		/// </summary>
		protected void ChangeTitle()
		{
			if (intSelectedPhotoNumber > 0)
			{
				lblHeaderPhoto.Text = "Photographic Record" + " (" + intSelectedPhotoNumber + ")";
			}
		} // void ChangeTitle
	} // class ModulePropertyAttributePage
} // namespace LifespanMobile.Pages
