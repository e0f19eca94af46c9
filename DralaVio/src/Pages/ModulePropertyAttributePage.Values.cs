/*
 * Handles value entry on the property attribute page through action-sheet pickers for location
 * instance, lookup value, replacement component, condition and priority. Each picker writes the
 * chosen text to its button, records it in strLastAction, and ignores choices that
 * UserInterface.IsActionValid rejects. Picking or typing a value clears the stored lookup, rate
 * and work ids. For work items, a replacement component pulls the first matching rate into action,
 * unit cost, UOM, life and cost. Condition and the completed switch drive CalculateActionDate.
 * Non-work items whose location is "(NOT RECORDED)" are saved straight after a value change.
 */
namespace DralaVio.Pages
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;
	using Xamarin.Forms;
	using DralaVio.Core;
	using DralaVio.Common;
	using DralaVio.Access;
	using DralaVio.Access.Entities;
	using Microsoft.AppCenter.Analytics;
	using System.Linq;
	using DralaVio.ViewModels;
	using SignaturePad.Forms;

	/// <summary>
	/// Defines the <see cref="ModulePropertyAttributePage" />.
	/// </summary>
	public partial class ModulePropertyAttributePage : ContentPage
	{
		// Location
		/// <summary>
		/// The Select Location Action.
		/// </summary>
		/// <returns>The <see cref="Task"/>.</returns>
		protected async Task<string> SelectLocation()
		{
			string strResult;

			// The attribute text is the stem of each numbered option, so "Roof" gives "Roof (1)"
			// through "Roof (10)".
			string strAttribute = this.entAttribute.Text;
			string strTitle;
			if (objSelectedItem.IsWork)
			{
				strTitle = "SELECT A COMPONENT NUMBER";
			}
			else
			{
				strTitle = "SELECT AN ATTRIBUTE NUMBER";
			}
			// Commercial Building mode adds a "Not Applicable" choice between separators. Both
			// modes offer instances 1 to 10.
			if (Core.Modules.General.SoftwareMode == "Commercial Building")
			{
				strResult = await UserInterface.ActionSheet_Select(strTitle, new string[]{
																"(NOT RECORDED)",
																"────────────────────────────",
																"Not Applicable",
																"────────────────────────────",
																strAttribute + " (1)",
																strAttribute + " (2)",
																strAttribute + " (3)",
																strAttribute + " (4)",
																strAttribute + " (5)",
																strAttribute + " (6)",
																strAttribute + " (7)",
																strAttribute + " (8)",
																strAttribute + " (9)",
																strAttribute + " (10)"});
			}
			else
			{
				strResult = await UserInterface.ActionSheet_Select(strTitle, new string[]{
																"(NOT RECORDED)",
																"────────────────────────────",
																strAttribute + " (1)",
																strAttribute + " (2)",
																strAttribute + " (3)",
																strAttribute + " (4)",
																strAttribute + " (5)",
																strAttribute + " (6)",
																strAttribute + " (7)",
																strAttribute + " (8)",
																strAttribute + " (9)",
																strAttribute + " (10)"});
			}
			// strLastAction is stored before validation, so the continuous-mode chain in
			// btnValue_OnButtonClicked can see a cancelled or invalid pick.
			strLastAction = strResult;
			if (UserInterface.IsActionValid(strResult))
			{
				btnLocation.Text = strResult;
				// "Not Applicable" puts that text in every value control and disables value and
				// comment input. Any other valid pick re-enables them and shows the maintenance
				// grid only for work items.
				if (strResult == "Not Applicable")
				{
					btnValue.Text = "Not Applicable";
					entValue.Text = "Not Applicable";
					edValue.Text = "Not Applicable";
					lblValue.IsEnabled = false;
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
					lblValue.IsEnabled = true;
					btnValueVR.IsEnabled = true;
					btnValue.IsEnabled = true;
					entValue.IsEnabled = true;
					edValue.IsEnabled = true;
					dpValue.IsEnabled = true;
					lblCommentsPA.IsEnabled = true;
					btnCommentsPAVR.IsEnabled = true;
					edCommentsPA.IsEnabled = true;
					objGridMaintenance.IsVisible = objSelectedItem.IsWork;
				}
			}
			return strResult;
		}


		// Format
		protected string FormatAttachmentDescription(int intInstance, string strAttribute, string strValue)
		{
			// Instance 2, attribute "roof" and value "Tile" give "ROOF - Tile (2)". Only the
			// attribute is upper-cased.
			return strAttribute.ToUpper() + " - " + strValue + " (" + intInstance.ToString() + ")";
		}


		// Value_Changed
		protected void Value_Changed()
		{
			// Changes that arrive before bInitialized is set leave the stored ids untouched.
			if (bInitialized)
			{
				// A typed or picked value no longer matches the earlier lookup value, rate or work
				// record, so all three ids are reset to 0.
				objSelectedItem.LookupValueId = 0;
				objSelectedItem.LookupRateId = 0;
				objSelectedItem.WorkId = 0;
				if (!objSelectedItem.IsWork)
				{
					// A non-work item with no location recorded is saved at once via
					// btnSave_Clicked(false).
					if (btnLocation.Text == "(NOT RECORDED)")
					{
						btnSave_Clicked(false);
					}
				}
			}
		}


		// entValue_Completed
		protected void entValue_Completed(object sender, EventArgs e)
		{
			// Empty or null text is ignored, so clearing the field does not reset the ids.
			if ((entValue.Text != "") && (entValue.Text != null))
			{
				Value_Changed();
			}
		}


		// edValue_Completed
		protected void edValue_Completed(object sender, EventArgs e)
		{
			if ((edValue.Text != "") && (edValue.Text != null))
			{
				Value_Changed();
			}
		}


		// entValue_TextChanged
		protected void entValue_TextChanged(object sender, TextChangedEventArgs e)
		{
			// TextChanged fires on each edit, so every non-empty keystroke resets the ids and may
			// trigger a save.
			if ((entValue.Text != "") && (entValue.Text != null))
			{
				Value_Changed();
			}
		}


		// edValue_TextChanged
		protected void edValue_TextChanged(object sender, TextChangedEventArgs e)
		{
			if ((edValue.Text != "") && (edValue.Text != null))
			{
				Value_Changed();
			}
		}
		// dpValue_DateSelected
		protected void dpValue_DateSelected(object sender, DateChangedEventArgs e)
		{
			// Any date pick counts as a change, with no emptiness check.
			Value_Changed();
		}


		// Value
		protected async Task<string> Value_Changed(bool bNewValue)
		{
			// With bNewValue true this picks the replacement component into btnValueNew. With
			// false it picks the existing value into btnValue and matches it to a lookup id.
			string strAttribute = objSelectedItem.Attribute; ;
			string strTitle;
			string strResult = "";
			int intIndex = 0;
			Boolean bNewValue2 = false;
			if (objSelectedItem.IsWork)
			{
				if (bNewValue == true)
				{
					strTitle = "SELECT THE REPLACEMENT BUILDING COMPONENT";
				}
				else
				{
					strTitle = "SELECT THE EXISTING BUILDING COMPONENT";
				}
			}
			else
			{
				strTitle = "SELECT A PROPERTY ATTRIBUTE";
			}
			// If the list is empty, an alert is shown and strResult stays "". In that case
			// strLastAction keeps its previous value.
			IList<EntityLookupValue> lstLookupValue = objModule.FindLookupValues(objSelectedItem.LookupAttributeId);
			if (lstLookupValue.Count == 0)
			{
				UserInterface.Alert("No Matching Property Attributes Found!", true);
			}
			else
			{
				if (bNewValue)
				{
					// For a replacement pick, the current existing value and a separator are
					// placed first, so the same component can be chosen again.
					lstLookupValue.Insert(0, new EntityLookupValue() { Id = -1, AttributeId = -1, Name = btnValue.Text });
					lstLookupValue.Insert(1, new EntityLookupValue() { Id = -2, AttributeId = -2, Name = "────────────────────────────" });
				}
				// Names are copied in list order, so the sheet shows them in the order the lookup
				// returned them.
				string[] arrLookupValue = new string[lstLookupValue.Count];
				foreach (EntityLookupValue obj in lstLookupValue)
				{
					arrLookupValue[intIndex] = obj.Name;
					intIndex++;
				}
				strResult = await UserInterface.ActionSheet_Select(strTitle, arrLookupValue);
				strLastAction = strResult;
				// This special entry resolves to whatever text btnValue currently shows.
				if (bNewValue && strResult == "(SAME AS EXISTING BUILDING COMPONENT)")
				{
					strResult = btnValue.Text;
				}
			}
			if (UserInterface.IsActionValid(strResult))
			{
				if (bNewValue == true)
				{
					btnValueNew.Text = strResult;
				}
				else
				{
					btnValue.Text = strResult;
					// For a Repair work item, the replacement is the same as the existing value.
					// bNewValue2 makes the rate lookup below run for it too.
					if (objSelectedItem.IsWork && objSelectedItem.RateType == "Repair")
					{
						bNewValue2 = true;
						btnValueNew.Text = strResult;
					}

				}
				if (!bNewValue)
				{
					// The last entry whose Name equals the pick sets LookupValueId and Value. If
					// nothing matches, both keep their earlier values.
					foreach (EntityLookupValue obj in lstLookupValue)
					{
						if (strResult == obj.Name)
						{
							objSelectedItem.LookupValueId = obj.Id;
							objSelectedItem.Value = obj.Name;
						}
					}
				}
				if (objSelectedItem.IsWork)
				{
					if ((bNewValue) || (bNewValue2))
					{
						IList<EntityLookupRate> lstLookupRate;
						// Rates are found by attribute name and chosen text, and only the first
						// one is used. For example, cost 50 with quantity "0" becomes quantity 1
						// and cost 50.
						lstLookupRate = objModule.FindLookupRates(strAttribute, strResult);
						if (lstLookupRate.Count > 0)
						{
							EntityLookupRate objLookupRate;
							objLookupRate = lstLookupRate.First();
							objSelectedItem.LookupRateId = objLookupRate.RateId;
							btnValueNew.Text = objLookupRate.Description;
							entAction.Text = objLookupRate.RateType;
							dblUnitCost = objLookupRate.Cost;
							// Quantity is raised from 0 to 1 so the computed cost is not zero.
							if (entQuantity.Text == "0")
							{
								entQuantity.Text = "1";
							}
							entUOM.Text = objLookupRate.UOM;
							CalculateCost();
							entLife.Text = objLookupRate.Life.ToString();
							dpActionDate.Date = System.DateTime.Now;
						}
						else
						{
							// With no rate, all rate-derived fields are cleared before the alert,
							// so no stale cost remains.
							objSelectedItem.LookupRateId = 0;
							objSelectedItem.WorkId = 0;
							btnValueNew.Text = "(NOT RECORDED)";
							entAction.Text = "";
							dblUnitCost = 0;
							entUOM.Text = "";
							entCost.Text = "0";
							entLife.Text = "0";
							UserInterface.Alert("No Matching Building Component Rates Found!", true);
						}
					}
				}
				else
				{
					// Non-work items carry no maintenance data, so every work field is reset to
					// its unrecorded default.
					objSelectedItem.LookupRateId = 0;
					objSelectedItem.WorkId = 0;
					dblUnitCost = 0;
					btnValueNew.Text = "(NOT RECORDED)";
					entAction.Text = "";
					btnCondition.Text = "(NOT RECORDED)";
					btnPriority.Text = "(NOT RECORDED)";
					entQuantity.Text = "0";
					entUOM.Text = "";
					entCost.Text = "0";
					entLife.Text = "0";
					dpActionDate.Date = System.DateTime.Now;
					swCompleted.IsToggled = false;
					entFileName.Text = "";
					entDescription.Text = "";
					if (!objSelectedItem.IsWork)
					{
						if (btnLocation.Text == "(NOT RECORDED)")
						{
							btnSave_Clicked(false);
						}
					}
				}
			}
			return strResult;
		}

		// Condition
		protected async Task<string> SelectCondition()
		{
			string strResult;

			// The first letter of the picked text is what CalculateActionDate reads.
			strResult = await UserInterface.ActionSheet_Select("SELECT A CONDITION", new string[]{
																"A - Very Good",
																"B - Good",
																"C - Average",
																"D - Poor",
																"E - Very Poor"});
			strLastAction = strResult;
			if (UserInterface.IsActionValid(strResult))
			{
				btnCondition.Text = strResult;
				// The action date is recomputed only on a valid pick.
				CalculateActionDate();
			}
			return strResult;
		}

		// Priority
		protected async Task<string> SelectPriority()
		{
			string strResult;
			strResult = await UserInterface.ActionSheet_Select("SELECT A PRIORITY", new string[]{
																"0 - Not Prioritised",
																"1 - Loss of Amenity",
																"2 - High Cost",
																"3 - Serious Risk",
																"4 - Dangerous"});
			strLastAction = strResult;
			if (UserInterface.IsActionValid(strResult))
			{
				btnPriority.Text = strResult;
			}
			return strResult;
		}


		/// <summary>
		/// The Btn Value On Button Clicked.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="EventArgs"/>.</param>
		protected async void btnValue_OnButtonClicked(object sender, EventArgs e)
		{
			await Value_Changed(false);
			// In continuous mode on a work item, existing value, replacement, condition and
			// priority are asked in turn. The chain stops once IsActionValidNotNR rejects
			// strLastAction.
			if ((ContinuousMode) && (objSelectedItem.IsWork))
			{
				if (UserInterface.IsActionValidNotNR(strLastAction))
				{
					await Value_Changed(true);
				}
				if (UserInterface.IsActionValidNotNR(strLastAction))
				{
					await SelectCondition();
				}
				if (UserInterface.IsActionValidNotNR(strLastAction))
				{
					await SelectPriority();
				}
			}
		}

		/// <summary>
		/// The Btn Value New On Button Clicked.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="EventArgs"/>.</param>
		protected async void btnValueNew_OnButtonClicked(object sender, EventArgs e)
		{
			await Value_Changed(true);
		}

		/// <summary>
		/// The Btn Condition On Button Clicked.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="EventArgs"/>.</param>
		protected async void btnCondition_OnButtonClicked(object sender, EventArgs e)
		{
			await SelectCondition();
		}

		protected void CalculateActionDate()
		{
			// If completed, the action date is today. Otherwise it is now plus the whole years of
			// remaining life.
			Boolean bCompleted = swCompleted.IsToggled;
			String strCondition = btnCondition.Text;
			// Unparseable life text leaves dblLife at 0, which gives an action date of today.
			double.TryParse(entLife.Text, out double dblLife);
			if (bCompleted)
			{
				dpActionDate.Date = System.DateTime.Now;
			}
			else
			{
				// Only the condition letter matters. An unrecorded condition begins with "(" and
				// falls to the full-life fraction of 1.
				strCondition = strCondition.Substring(0, 1);
				int intYears;
				double dblRemainingLifePercentage;
				// Commercial Building mode uses 0.5 for C and 0.2 for D. The other mode uses 0.4
				// and 0.15.
				if (Core.Modules.General.SoftwareMode == "Commercial Building")
				{
					if (strCondition == "A")
					{
						dblRemainingLifePercentage = 0.9;
					}
					else if (strCondition == "B")
					{
						dblRemainingLifePercentage = 0.7;
					}
					else if (strCondition == "C")
					{
						dblRemainingLifePercentage = 0.5;
					}
					else if (strCondition == "D")
					{
						dblRemainingLifePercentage = 0.2;
					}
					else if (strCondition == "E")
					{
						dblRemainingLifePercentage = 0.0;
					}
					else
					{
						dblRemainingLifePercentage = 1;
					}
				}
				else
				{
					if (strCondition == "A")
					{
						dblRemainingLifePercentage = 0.9;
					}
					else if (strCondition == "B")
					{
						dblRemainingLifePercentage = 0.7;
					}
					else if (strCondition == "C")
					{
						dblRemainingLifePercentage = 0.4;
					}
					else if (strCondition == "D")
					{
						dblRemainingLifePercentage = 0.15;
					}
					else if (strCondition == "E")
					{
						dblRemainingLifePercentage = 0.0;
					}
					else
					{
						dblRemainingLifePercentage = 1;
					}
				}
				// The cast truncates toward zero. Life 15 with D in the non-commercial mode gives
				// 15 × 0.15 = 2.25, so the date is 2 years out. Life 20 with C in commercial mode
				// gives 10 years.
				intYears = (int)(dblLife * dblRemainingLifePercentage);
				dpActionDate.Date = System.DateTime.Now.AddYears(intYears);
			}
		}


		/// <summary>
		/// The Btn Priority On Button Clicked.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="EventArgs"/>.</param>
		protected async void btnPriority_OnButtonClicked(object sender, EventArgs e)
		{
			await SelectPriority();
		}


		#region Calculate Cost
		/// <summary>
		/// The entQuantity_TextChanged.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="TextChangedEventArgs"/>.</param>
		protected void entQuantity_TextChanged(object sender, TextChangedEventArgs e)
		{
			CalculateCost();
		}

		protected void CalculateCost()
		{
			// Nothing is calculated before initialisation, so loading stored values does not
			// overwrite the saved cost.
			if (bInitialized)
			{
				if ((entQuantity.Text != null) && (entQuantity.Text != "") && double.TryParse(entQuantity.Text, out double dblImpactQuantity))
				{
					// Unit cost 12.5 with quantity "4" gives "50". Empty or unparseable quantity
					// gives "0".
					double dblImpactCost = dblUnitCost * dblImpactQuantity;
					entCost.Text = dblImpactCost.ToString();
				}
				else
				{
					entCost.Text = "0";
				}
			}
		}
		#endregion


		// swCompleted_Toggled
		protected void swCompleted_Toggled(Object sender, ToggledEventArgs e)
		{
			// Toggling completion moves the action date to today or back to the life-based
			// estimate.
			CalculateActionDate();
		}


		/// <summary>
		/// These async void wrappers start the awaited handlers without returning a task, so
		/// callers cannot await them.
		/// </summary>
		private async void OpenSettings()
		{
			await Settings_Clicked();
		}
		private async void OpenFilter()
		{
			await btnFilter_OnButtonClicked();
		}
	}
}
