/*
 * Builds the property summary list, switches between the summary sub-views, and runs a keypad
 * calculator that types into the quantity entries. It also recalculates total cost, fills the
 * location, status and answer pickers, takes voice and photo input, and saves or deletes work
 * records. The handlers share page state: the field objData holds the current work record,
 * objData_PI the property-information record, and objSelectedItem the selected row of lstRate.
 * intPartIndex and bShowComponentDetails decide which branch each handler takes. Saving follows a
 * fixed order: SaveData persists the record first, then the result is copied into the selected
 * list row and the other pages are refreshed.
 */
namespace DralaVio.Pages
{
    // SYSTEM REFERENCES
    using System;
    using System.Linq;
    using System.Collections.Generic;

    // XAMARIN.FORMS REFERENCES
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Microsoft.AppCenter;

    // MEDIA PLUGIN REFERENCES
    using Plugin.Media;
    using Plugin.Media.Abstractions;
    using Plugin.Permissions;
    using Plugin.Permissions.Abstractions;

    // APPLICATION REFERENCES
    using Common;
    using Core.Modules;
    using Access.Entities;
    using ViewModels;

    // ********************************************
    // CLASS
    // ********************************************
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
        /// <summary>
        /// Rebuilds lstSummary as a bold header row, one row per work record that has at least one
        /// rate lookup, and a bold total row, then binds it to lvSummary. The return value is the
        /// count returned by FindComponentsPropertySummary, taken before any record is skipped.
        /// Example: three records where one has no rate gives rows numbered 1 and 2 and returns 3.
        /// </summary>
        protected int lvSummary_Fill()
        {
            IList<EntityLookupRateIXDAZO> lstLookupRateIXDAZO = null;
            EntityAttachment objEntityAttachment = null;
            // This local shadows the page field objData, so inside this method objData always
            // means a summary cell, never the current work record.
            PropertySummaryCellData objData = null;

            int iCount = 0;
            // iOrder only advances when a row is added, so item numbers stay consecutive even when
            // records without a rate are skipped.
            int iOrder = 1;
            string strItemNumber;
            string strComponentId;
            string strAssignTo;
            string strDescription;
            string strClassification1;
            string strClassification2;
            string strClassification3;
            string strUOM;
            string strPhotoFileName;
            string strComments;
            int iWorkId;
            float fUnitCost;
            float fQuantity;
            float fTotalCost;
            // fTotal sums each added row's stored TotalCost; it is not recomputed from unit cost
            // times quantity.
            float fTotal = 0;

            // Every refill disables the review button; nothing in this method enables it again.
            btnSummaryReview.IsEnabled = false;

            // The list is cleared first so that repeated fills do not stack rows on top of the
            // previous ones.
            lvSummary_Clear();
            GC.Collect();

            // The header row reuses the cell data type, with caption text in place of values and
            // BoldText set, so the same row template can render it.
            objData = new PropertySummaryCellData();

            objData.ItemNumber = "#";
            objData.ComponentId = "";
            objData.WorkId = 0;
            objData.AssignTo = "Location";
            objData.Classification1 = "";
            objData.Classification2 = "";
            objData.Classification3 = "";
            objData.Description = "Description";
            objData.UOM = "UOM";
            objData.UnitCost = "Unit Cost";
            objData.Quantity = "Qty";
            objData.TotalCost = "Total Cost";
            objData.PhotoFileName = "";
            objData.BoldText = true;
            objData.LargeText = LargeText;

            this.lstSummary.Add(objData);

            IList<EntityWorkIXDAZO> objData1 = objModule.FindComponentsPropertySummary();
            iCount = objData1.Count;

            // The auth button follows the record count, not the number of rows actually added.
            btnSummaryAuth.IsEnabled = (iCount > 0);

            foreach (EntityWorkIXDAZO objData2 in objData1)
            {
                // A record with no matching rate gets no row, consumes no item number and adds
                // nothing to the total.
                lstLookupRateIXDAZO = objModule.FindLookupRateIXDAZOListForComponentId(objData2.ComponentId);
                if (lstLookupRateIXDAZO.Count > 0)
                {
                    // Only the first rate returned is used, for the description, the
                    // classifications, the UOM and the unit cost.
                    EntityLookupRateIXDAZO objData3 = lstLookupRateIXDAZO.First();

                    // The attachment is looked up by the work record's Id. Its FileName becomes
                    // the row's photo name, or an empty string when there is none.
                    objEntityAttachment = objModule.FindAttachment(objData2.Id);
                    strComponentId = objData2.ComponentId;
                    iWorkId = objData2.Id;
                    strAssignTo = objData2.AssignTo;
                    strClassification1 = objData3.Classification1;
                    strClassification2 = objData3.Classification2;
                    strClassification3 = objData3.Classification3;
                    strDescription = objData3.Description;
                    strUOM = objData3.UOM;
                    // The unit cost comes from the rate's AdjustedRate, while the row total
                    // further down comes from the record's stored TotalCost. The total is
                    // therefore not derived from the displayed unit cost and quantity.
                    fUnitCost = objData3.AdjustedRate;

                    // Status codes 203, 204, 303, 304 and 404 show AdjustedQuantity, and any other
                    // status shows Quantity. btnSave_Clicked applies the same split when it
                    // chooses between the "A.QTY=" and "QTY=" labels.
                    if ((objData2.Status == 204) || (objData2.Status == 203))
                    {
                        fQuantity = objData2.AdjustedQuantity;
                    }
                    else if ((objData2.Status == 304) || (objData2.Status == 303))
                    {
                        fQuantity = objData2.AdjustedQuantity;
                    }
                    else if (objData2.Status == 404)
                    {
                        fQuantity = objData2.AdjustedQuantity;
                    }
                    else
                    {
                        fQuantity = objData2.Quantity;
                    }

                    fTotalCost = objData2.TotalCost;
                    strComments = objData2.Comments;

                    if (objEntityAttachment != null)
                    {
                        strPhotoFileName = objEntityAttachment.FileName;
                    }
                    else
                    {
                        strPhotoFileName = "";
                    }

                    strItemNumber = iOrder.ToString();

                    objData = new PropertySummaryCellData();

                    objData.ItemNumber = strItemNumber;
                    objData.ComponentId = strComponentId;
                    objData.WorkId = iWorkId;
                    objData.AssignTo = strAssignTo;
                    objData.Classification1 = strClassification1;
                    objData.Classification2 = strClassification2;
                    objData.Classification3 = strClassification3;
                    objData.Description = strDescription;
                    objData.UOM = strUOM;
                    // "C" formats as currency in the current culture, while the quantity uses the
                    // default float ToString with no fixed decimal places.
                    objData.UnitCost = fUnitCost.ToString("C");
                    objData.Quantity = fQuantity.ToString();
                    objData.TotalCost = fTotalCost.ToString("C");
                    objData.Comments = strComments;
                    objData.PhotoFileName = strPhotoFileName;
                    objData.BoldText = false;
                    objData.LargeText = LargeText;

                    lstSummary.Add(objData);

                    fTotal = fTotal + fTotalCost;

                    iOrder = iOrder + 1;
                }
            }

            // The closing row puts its label in the AssignTo column and the running sum in the
            // TotalCost column, leaving every other column blank.
            objData = new PropertySummaryCellData();

            objData.ItemNumber = "";
            objData.ComponentId = "";
            objData.WorkId = 0;

            objData.AssignTo = "Total Cost :";

            objData.Classification1 = "";
            objData.Classification2 = "";
            objData.Classification3 = "";
            objData.Description = "";
            objData.UOM = "";
            objData.UnitCost = "";
            objData.Quantity = "";
            objData.TotalCost = fTotal.ToString("C");

            objData.PhotoFileName = "";
            objData.BoldText = true;
            objData.LargeText = LargeText;

            this.lstSummary.Add(objData);

            // ItemsSource is assigned only after every row, including the total, has been added.
            lvSummary.ItemsSource = lstSummary;
            GC.Collect();

            // Callers use this count to decide whether there is anything to navigate to.
            return iCount;
        }


        // ********************************************
        // BUTTONS
        // ********************************************
        protected void btnNavSummary_OnButtonClicked(object sender, EventArgs e)
        {
            btnNavSummary_Clicked();
        }

        /// <summary>
        /// Does nothing to the views when the summary is already showing. From the auth or review
        /// sub-view it returns to the summary list without refilling it. From any other part it
        /// fills the list and navigates only if records exist. The summary photo is cleared and
        /// EnableControls runs on every call.
        /// </summary>
        protected void btnNavSummary_Clicked()
        {
            if (intPartIndex != WorkIXDAZO.PartIndex.Index9_Summary)
            {
                if (intPartIndex == WorkIXDAZO.PartIndex.Index10_SummaryAuth)
                {

                    // Returning from the auth sub-view only switches visibility; lvSummary keeps
                    // the rows from its last fill.
                    intPartIndex = WorkIXDAZO.PartIndex.Index9_Summary;

                    objStackLayoutSummary.IsVisible = true;
                    objStackLayoutSummaryAuth.IsVisible = false;
                    objScrollViewSummaryPhoto.IsVisible = false;
                }
                else if (intPartIndex == WorkIXDAZO.PartIndex.Index11_SummaryReview)
                {

                    // The review sub-view is handled the same way as auth: no refill, only the
                    // three panels are toggled.
                    intPartIndex = WorkIXDAZO.PartIndex.Index9_Summary;

                    objStackLayoutSummary.IsVisible = true;
                    objStackLayoutSummaryAuth.IsVisible = false;
                    objScrollViewSummaryPhoto.IsVisible = false;
                }
                else
                {
                    // The fill runs before navigation so the empty case can be caught. lstSummary
                    // has already been rebuilt even when the alert is shown and intPartIndex stays
                    // unchanged.
                    int iCount = lvSummary_Fill();

                    if (iCount > 0)
                    {
                        // NavButtonClicked receives the summary index together with the nav button
                        // and scroll view by ref.
                        NavButtonClicked(WorkIXDAZO.PartIndex.Index9_Summary, ref btnNavSummary, ref objScrollViewSummary);
                    }
                    else
                    {
                        UserInterface.Alert("No Works Found.");
                    }
                }
            }

            GC.Collect();
            // The summary photo is cleared on every call, including when the summary was already
            // showing.
            imgSummaryPhoto.Source = null;
            GC.Collect();

            EnableControls();
        }

        protected void btnNavHouse_OnButtonClicked(object sender, EventArgs e)
        {
            btnNavHouse_Clicked();
        }

        protected void btnNav2_OnButtonClicked(object sender, EventArgs e)
        {
            btnNav2_Clicked(true);
        }

        protected void btnNav3_OnButtonClicked(object sender, EventArgs e)
        {
            btnNav3_Clicked(true);
        }

        protected void btnNav4_OnButtonClicked(object sender, EventArgs e)
        {
            btnNav4_Clicked();
        }

        protected void btnNavPhoto1_OnButtonClicked(object sender, EventArgs e)
        {
            btnNavPhoto1_Clicked();
        }

        protected void btnNavPhoto2_OnButtonClicked(object sender, EventArgs e)
        {
            btnNavPhoto2_Clicked();
        }

        protected void btnNavPhoto3_OnButtonClicked(object sender, EventArgs e)
        {
            btnNavPhoto3_Clicked();
        }

        protected void btnNavPhoto4_OnButtonClicked(object sender, EventArgs e)
        {
            btnNavPhoto4_Clicked();
        }

        protected void btnNavPhoto5_OnButtonClicked(object sender, EventArgs e)
        {
            btnNavPhoto5_Clicked();
        }

        /// <summary>
        /// Resets the three calculator state strings. btnCalc reads strCalcValue1.Length and
        /// compares all three with "", so they must be empty strings, not null, before the first
        /// key press.
        /// </summary>
        protected void InitCalculator()
        {
            strCalcValue1 = "";
            strCalcOperator = "";
            strCalcValue2 = "";
        }

        /// <summary>
        /// A two-operand keypad calculator driven by the text of the button that was pressed. It
        /// works only in component mode and writes to entQuantity in STAGE 1 mode or to
        /// entAdjustedQuantity otherwise. Example: keys 1, 2, ᵡ, 3, = leave value1 "12", operator
        /// "ᵡ" and value2 "3", then display "36". "36" becomes value1, so another operator
        /// continues from the result.
        /// </summary>
        protected void btnCalc_OnButtonClicked(object sender, EventArgs e)
        {
            string strInput = ((ButtonEx)sender).Text;
            // strOutput starts as the current entry text, so a key that changes no state writes
            // the same text back.
            string strOutput = "";

            if (bShowComponentDetails == true)
            {
                if (General.ProjectMode == "STAGE 1")
                {
                    strOutput = entQuantity.Text;
                }
                else
                {
                    strOutput = entAdjustedQuantity.Text;
                }

                // string.Contains tests for a substring, so single digits and the dot match here,
                // but multi-character keys such as "Clear" or "=" do not.
                if ("0123456789.".Contains(strInput) == true)
                {
                    // Once a first value and an operator exist, digits build the second value and
                    // the entry shows only that operand.
                    if ((strCalcValue1 != "") && (strCalcOperator != ""))
                    {
                        strCalcValue2 = strCalcValue2 + strInput;
                        strOutput = strCalcValue2;
                    }
                    else
                    {
                        // The first digit of a new calculation replaces whatever the entry held,
                        // and later digits append. Example: entry "5" with keys 2, 4 shows "2",
                        // then "24".
                        if (strCalcValue1.Length == 0)
                        {
                            strOutput = "";
                        }
                        strOutput = strOutput + strInput;
                        strCalcValue1 = strCalcValue1 + strInput;
                    }
                }
                else if ((("+-*ᵡ/÷").Contains(strInput) == true) && (strCalcValue1 != "") && (strCalcOperator == "") && (strCalcValue2 == ""))
                {
                    // An operator is accepted only after a first value and before any operator or
                    // second value. The entry text is left unchanged, so the display keeps showing
                    // the first value.
                    strCalcOperator = strInput;
                }
                else if ("-".Contains(strInput) == true)
                {
                    // "-" reaches this branch only when the operator branch rejected it. With no
                    // first value it starts a negative number as 0 minus what follows. Example:
                    // keys -, 5, = give "0" - "5" = "-5". While "-" is showing, CalculateTotalCost
                    // reads it as 0.
                    if (strCalcValue1 == "")
                    {
                        strCalcOperator = "-";
                        strCalcValue1 = "0";
                        strOutput = "-";
                    }
                }
                else if (strInput == "=")
                {
                    // "=" evaluates only when all three parts are present; otherwise nothing
                    // changes and the entry is rewritten unchanged.
                    if ((strCalcValue1 != "") && (strCalcOperator != "") && (strCalcValue2 != ""))
                    {
                        double dValue1 = Convert.ToDouble(strCalcValue1);
                        double dValue2 = Convert.ToDouble(strCalcValue2);

                        if (strCalcOperator == "+")
                        {
                            strOutput = (dValue1 + dValue2).ToString();
                        }
                        else if (strCalcOperator == "-")
                        {
                            strOutput = (dValue1 - dValue2).ToString();
                        }
                        else if ((strCalcOperator == "*") || (strCalcOperator == "ᵡ"))
                        {
                            strOutput = (dValue1 * dValue2).ToString();
                        }
                        else if ((strCalcOperator == "/") || (strCalcOperator == "÷"))
                        {
                            strOutput = (dValue1 / dValue2).ToString();
                        }

                        // The result becomes the first operand and the operator and second value
                        // are cleared, so calculations can be chained.
                        strCalcValue1 = strOutput;
                        strCalcOperator = "";
                        strCalcValue2 = "";
                    }
                }
                else if (strInput == "Clear")
                {
                    // After Clear the display shows "0". The next digit then replaces it because
                    // strCalcValue1 is empty again.
                    strCalcValue1 = "";
                    strCalcOperator = "";
                    strCalcValue2 = "";
                    strOutput = "0";
                }

                // Setting the entry text raises its TextChanged event, so the total cost is
                // recalculated after every key press.
                if (General.ProjectMode == "STAGE 1")
                {
                    entQuantity.Text = strOutput;
                }
                else
                {
                    entAdjustedQuantity.Text = strOutput;
                }
            }
        }

        // ********************************************
        // CALCULATIONS
        // ********************************************

        protected void entQuantity_TextChanged(object sender, TextChangedEventArgs e)
        {
            // On the review sub-view the summary entries are recalculated; on any other part the
            // component total is.
            if (intPartIndex == WorkIXDAZO.PartIndex.Index11_SummaryReview)
            {
                CalculateSummaryTotalCost();
            }
            else
            {
                CalculateTotalCost();
            }
        }

        /// <summary>
        /// A change to the adjusted quantity always recalculates the component total.
        /// </summary>
        protected void entAdjustedQuantity_TextChanged(object sender, TextChangedEventArgs e)
        {
            CalculateTotalCost();
        }

        /// <summary>
        /// Recalculates the current record's total. A positive adjusted quantity takes precedence
        /// over the plain quantity. Example: adjusted "2.5" at AdjustedRate 10.333 sends 25.8325 to
        /// General.RoundUp with 2 places. The result is stored in objData.TotalCost and shown in
        /// entTotalCost.
        /// </summary>
        protected void CalculateTotalCost()
        {
            if (bShowComponentDetails == true)
            {
                double dQty;
                double dQtyAdj;
                if (string.IsNullOrWhiteSpace(entAdjustedQuantity.Text) == true)
                {
                    dQtyAdj = 0;
                }
                else if ((entAdjustedQuantity.Text == "-") || (entAdjustedQuantity.Text == "."))
                {
                    dQtyAdj = 0;
                }
                else
                {
                    dQtyAdj = Convert.ToDouble(entAdjustedQuantity.Text);
                }

                // Zero or a negative adjusted quantity falls back to Quantity. In that branch
                // objData.AdjustedQuantity is left as it was, and in the other branch
                // objData.Quantity is not updated.
                if (dQtyAdj > 0)
                {
                    objData.AdjustedQuantity = (float)dQtyAdj;
                    objData.TotalCost = (float)General.RoundUp(dQtyAdj * objSelectedItem.AdjustedRate, 2);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(entQuantity.Text) == true)
                    {
                        dQty = 0;
                    }
                    else if ((entQuantity.Text == "-") || (entQuantity.Text == "."))
                    {
                        dQty = 0;
                    }
                    else
                    {
                        dQty = Convert.ToDouble(entQuantity.Text);
                    }
                    objData.Quantity = (float)dQty;
                    objData.TotalCost = (float)General.RoundUp(dQty * objSelectedItem.AdjustedRate, 2);
                }
                // The total is shown with the float's default ToString, not in currency format.
                entTotalCost.Text = objData.TotalCost.ToString();
            }
        }

        /// <summary>
        /// Computes the review sub-view's total from its quantity and unit cost entries. Empty text
        /// or "-" counts as 0 quantity. The unit cost has no such guard, so it must hold parseable
        /// text. Only entSummaryTotalCost is updated; no record is touched here.
        /// </summary>
        protected void CalculateSummaryTotalCost()
        {
            double dQty;
            if (string.IsNullOrWhiteSpace(entSummaryQuantity.Text) == true)
            {
                dQty = 0;
            }
            else if (entSummaryQuantity.Text == "-")
            {
                dQty = 0;
            }
            else
            {
               dQty = Convert.ToDouble(entSummaryQuantity.Text);
            }
            double dUnitCost = Convert.ToDouble(entSummaryUnitCost.Text);
            double dTotalCost = General.RoundUp((dQty * dUnitCost), 2);

            entSummaryTotalCost.Text = dTotalCost.ToString();
        }


        // ********************************************
        // OTHER FIELDS
        // ********************************************
        protected async void btnAssignTo_OnButtonClicked(object sender, EventArgs e)
        {
            if (bShowComponentDetails == true)
            {
                // This local shadows the page field objData, which is why the chosen location is
                // stored through this.objData below.
                IList<EntityLookupAssignToIXDAZO> objData = null;
                objData = objModule.FindAssignToList();

                if (objData.Count == 0)
                {
                    UserInterface.Alert("No Matching Locations Found!");
                }
                else
                {
                    string strTitle = "SELECT A LOCATION";
                    string strResult;
                    // The array is sized to the lookup count and filled in enumeration order, so
                    // the options appear in the order FindAssignToList returns them.
                    string[] aList = new string[objData.Count];
                    int iCount = 0;

                    foreach (EntityLookupAssignToIXDAZO objData1 in objData)
                    {
                        aList[iCount] = objData1.AssignTo;
                        iCount = iCount + 1;
                    }

                    strResult = await UserInterface.ActionSheet_Select(strTitle, aList);

                    if (UserInterface.IsActionValid(strResult))
                    {
                        btnAssignTo.Text = strResult;
                        // Only the in-memory record changes here; the location is persisted when
                        // the record is next saved.
                        this.objData.AssignTo = strResult;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on the review sub-view. It changes the button text and sets no record field.
        /// </summary>
        protected async void btnSummaryAssignTo_OnButtonClicked(object sender, EventArgs e)
        {
            if (intPartIndex == WorkIXDAZO.PartIndex.Index11_SummaryReview)
            {
                IList<EntityLookupAssignToIXDAZO> objData = null;
                objData = objModule.FindAssignToList();

                if (objData.Count == 0)
                {
                    UserInterface.Alert("No Matching Locations Found!");
                }
                else
                {
                    string strTitle = "SELECT A LOCATION";
                    string strResult;
                    string[] aList = new string[objData.Count];
                    int iCount = 0;

                    foreach (EntityLookupAssignToIXDAZO objData1 in objData)
                    {
                        aList[iCount] = objData1.AssignTo;
                        iCount = iCount + 1;
                    }

                    strResult = await UserInterface.ActionSheet_Select(strTitle, aList);

                    if (UserInterface.IsActionValid(strResult))
                    {
                        btnSummaryAssignTo.Text = strResult;
                    }
                }
            }
        }


        /// <summary>
        /// The status options depend on General.ProjectMode, and any mode other than STAGE 1, 2 or
        /// 3 gets the S4 list. The chosen text is turned into a numeric status code further down.
        /// </summary>
        protected async void btnStatus_OnButtonClicked(object sender, EventArgs e)
        {
            if (bShowComponentDetails == true)
            {
                string strTitle = "SELECT THE STATUS";
                string strStatus;

                if (General.ProjectMode == "STAGE 1")
                {
                    strStatus = await UserInterface.ActionSheet_Select(strTitle, new string[] { "S1-Component Recorded" });
                }
                else if (General.ProjectMode == "STAGE 2")
                {
                    strStatus = await UserInterface.ActionSheet_Select(strTitle, new string[] { "S2-Component OK", "────────────────────────────", "S2-Exclude Component (Incorrect Description)", "S2-Include Component (Corrected Description)", "────────────────────────────", "S2-Corrected Quantity" });
                }
                else if (General.ProjectMode == "STAGE 3")
                {
                    strStatus = await UserInterface.ActionSheet_Select(strTitle, new string[] { "S3-Component OK", "────────────────────────────", "S3-Exclude Component (Incorrect Description)", "S3-Include Component (Corrected Description)", "────────────────────────────", "S3-Corrected Quantity" });
                }
                else
                {
                    strStatus = await UserInterface.ActionSheet_Select(strTitle, new string[] { "S4-Work Not Completed", "────────────────────────────", "S4-Work Completed (Satisfactory)", "S4-Work Completed (Unsatisfactory)", "S4-Work Completed (Corrected Quantity)" });
                }

                if (UserInterface.IsActionValid(strStatus))
                {
                    // Any status chosen in STAGE 1, and in stages 2 and 3 only the exclude option,
                    // zeroes the adjusted quantity on screen and in the record. Setting the entry
                    // text raises TextChanged, and CalculateTotalCost then falls back to Quantity
                    // because the adjusted value is 0.
                    if (General.ProjectMode == "STAGE 1")
                    {
                        entAdjustedQuantity.Text = "0";
                        objData.AdjustedQuantity = 0;
                    }
                    else if ((General.ProjectMode == "STAGE 2") && (strStatus == "S2-Exclude Component (Incorrect Description)"))
                    {
                        entAdjustedQuantity.Text = "0";
                        objData.AdjustedQuantity = 0;
                    }
                    else if ((General.ProjectMode == "STAGE 3") && (strStatus == "S3-Exclude Component (Incorrect Description)"))
                    {
                        entAdjustedQuantity.Text = "0";
                        objData.AdjustedQuantity = 0;
                    }

                    btnStatus.Text = strStatus;
                    // The status code is derived from the exact description text, so these strings
                    // have to match WorkIXDAZO.StatusDescriptionToStatusCode.
                    objData.Status = WorkIXDAZO.StatusDescriptionToStatusCode(strStatus);
                }
            }
        }

        protected void btnToday_PI_OnButtonClicked(object sender, EventArgs e)
        {
            // Only in property-information mode; the date picker is set from DateTime.Now.
            if (bShowComponentDetails == false)
            {
                dpAnswer_PI.Date = DateTime.Now;
            }
        }

        protected async void btnAnswer_PI_OnButtonClicked(object sender, EventArgs e)
        {
            // The options are the lookup value names for the selected component, shown in lookup
            // order with the component description as the title. A valid choice is saved at once
            // through btnSave_Clicked.
            if (bShowComponentDetails == false)
            {
                string strTitle = objSelectedItem.Description;
                EntityLookupValueIXDAZO[] aList = objModule.FindLookupValueIXDAZOList(objSelectedItem.ComponentId).ToArray();

                List<string> lstData = new List<string>();
                foreach (EntityLookupValueIXDAZO objData in aList)
                {
                    lstData.Add(objData.Name);
                }
                string[] arrData = lstData.ToArray();

                string strResult = await UserInterface.ActionSheet_Select(strTitle, arrData);
                if (UserInterface.IsActionValid(strResult))
                {
                    btnAnswer_PI.Text = strResult;
                    btnSave_Clicked();
                }
            }
        }

        protected async void btnVoiceRecorder_OnButtonClicked(object sender, EventArgs e)
        {
            ButtonEx btnSender = (ButtonEx)sender;
            EditorEx edTemp = null;
            // The sending button's Name decides which editor receives the recognised text.
            string strName = btnSender.Name;

            string strResult = await UserInterface.VoiceRecorder_Start();

            if (!string.IsNullOrWhiteSpace(strResult))
            {
                if (strName == "btnComments")
                {
                    edTemp = edComments;
                }
                else if (strName == "btnComments_PI")
                {
                    edTemp = edComments_PI;
                }
                else if (strName == "btnSummaryComments")
                {
                    edTemp = edSummaryComments;
                }

                // For a sender name not listed above, no editor changes, but the recorder is still
                // finished and the text spoken.
                if (edTemp != null)
                {
                    // The existing editor text and the new result both go to
                    // VoiceRecorder_BuildText, and its return value replaces the editor text.
                    edTemp.Text = UserInterface.VoiceRecorder_BuildText(edTemp.Text, strResult);
                }

                UserInterface.VoiceRecorder_Finish();

                UserInterface.Speek(strResult);
            }
            else
            {
                // VoiceRecorder_Finish runs on both paths, so the recorder is finished whether or
                // not text came back.
                UserInterface.VoiceRecorder_Finish();
                UserInterface.Alert_VoiceRecorder_NotRecorded();
            }
        }

        private async void btnTakePhoto_OnButtonClicked(object sender, EventArgs e)
        {
            // The string returned by the capture helper, along with the imgPhoto it was given,
            // ends up in edFileName unchanged.
            string strResult = await UserInterface.CrossMedia_TakePhoto(this.imgPhoto, 0);
            edFileName.Text = strResult;
        }

        private async void btnSelectPhoto_OnButtonClicked(object sender, EventArgs e)
        {
            // The gallery path fills edFileName the same way the camera path does.
            string strResult = await UserInterface.CrossMedia_SelectPhoto(this.imgPhoto, 0);
            edFileName.Text = strResult;
        }



        // ********************************************
        // BUTTON METHODS
        // ********************************************
        protected void btnNew_OnButtonClicked(object sender, EventArgs e)
        {
            // Screen and photo are cleared and controls re-enabled before navigating to the house
            // part.
            ClearScreen();
            ClearPhoto();
            EnableControls();
            btnNavHouse_Clicked();
        }

        protected void btnSave_OnButtonClicked(object sender, EventArgs e)
        {
            // Save is routed by sub-view: auth and review have their own save methods, and every
            // other part uses the regular save.
            if (intPartIndex == WorkIXDAZO.PartIndex.Index10_SummaryAuth)
            {
                btnSaveAuth_Clicked();
            }
            else if (intPartIndex == WorkIXDAZO.PartIndex.Index11_SummaryReview)
            {
                btnSaveReview_Clicked();
            }
            else
            {
                btnSave_Clicked();
            }
        }

        /// <summary>
        /// Calls SaveData, which reports orphaned photos through the ref count. On success the rate
        /// list is updated in one of three ways. A component save with bInsertListViewItem inserts
        /// a new row. Any other component save updates the selected row. A property-information
        /// save writes the answer into the selected row. Counts and other pages are refreshed
        /// afterwards.
        /// </summary>
        protected void btnSave_Clicked()
        {
            int intOrphanedPhotos = 0;

            if (SaveData(ref intOrphanedPhotos) == true)
            {
                // The saved record's location becomes DefaultAssignTo.
                DefaultAssignTo = objData.AssignTo;

                if ((bShowComponentDetails == true) && (bInsertListViewItem == true))
                {
                    // Every display property of the selected row is copied first and then the
                    // work-specific ones are overwritten. The new row keeps the component
                    // description, rate and layout but shows the record just saved.
                    RateIXDAZOCellData objItem = new RateIXDAZOCellData();

                    objItem.ComponentId = objSelectedItem.ComponentId;
                    objItem.WorkId = objSelectedItem.WorkId;
                    objItem.Description = objSelectedItem.Description;
                    objItem.UOM = objSelectedItem.UOM;
                    objItem.AdjustedRate = objSelectedItem.AdjustedRate;
                    objItem.Quantity = objSelectedItem.Quantity;
                    objItem.Status = objSelectedItem.Status;
                    objItem.Tag = objSelectedItem.Tag;
                    objItem.HasExistingData = objSelectedItem.HasExistingData;
                    objItem.LargeText = objSelectedItem.LargeText;
                    objItem.CellPadding = objSelectedItem.CellPadding;
                    objItem.AlternateRow = objSelectedItem.AlternateRow;
                    objItem.Selected = objSelectedItem.Selected;
                    objItem.Answer = "";
                    objItem.MaxPhotosAllowed = objSelectedItem.MaxPhotosAllowed;
                    objItem.InputType = objSelectedItem.InputType;

                    objItem.WorkId = objData.Id;
                    objItem.AssignTo = objData.AssignTo;
                    // Example: status 404 with adjusted quantity 3 shows "A.QTY=3", while an
                    // unlisted status with quantity 2 shows "QTY=2".
                    if ((objData.Status == 204) || (objData.Status == 203))
                    {
                        objItem.Quantity = "A.QTY=" + objData.AdjustedQuantity.ToString();
                    }
                    else if ((objData.Status == 304) || (objData.Status == 303))
                    {
                        objItem.Quantity = "A.QTY=" + objData.AdjustedQuantity.ToString();
                    }
                    else if (objData.Status == 404)
                    {
                        objItem.Quantity = "A.QTY=" + objData.AdjustedQuantity.ToString();
                    }
                    else
                    {
                        objItem.Quantity = "QTY=" + objData.Quantity.ToString();
                    }
                    objItem.Tag = WorkIXDAZO.GetTag(objData.Status);
                    objItem.HasExistingData = true;
                    // The Status column carries the orphaned photo count, for example 2 gives " P
                    // (2)", and is blanked otherwise.
                    if (intOrphanedPhotos > 0)
                    {
                        objItem.Status = " P (" + intOrphanedPhotos + ")";
                    }
                    else
                    {
                        objItem.Status = "";
                    }
                    objItem.AssignToColor = FindAssignToColor(objData.AssignTo);

                    // The new row goes directly below the selected one. If objSelectedItem is not
                    // in lstRate, IndexOf returns -1 and the row goes to the top.
                    int intSelectItem = lstRate.IndexOf(objSelectedItem) + 1;
                    lstRate.Insert(intSelectItem, objItem);

                    // The inserted row becomes both objSelectedItem and the list view's selection.
                    objSelectedItem = lstRate[intSelectItem];
                    lvRate.SelectedItem = objSelectedItem;

                }
                else if (bShowComponentDetails == true)
                {
                    // Without insertion, the selected row is updated in place with the same
                    // quantity, tag, status and colour rules as an inserted row.
                    objSelectedItem.WorkId = objData.Id;
                    objSelectedItem.Answer = "";
                    objSelectedItem.AssignTo = objData.AssignTo;
                    if ((objData.Status == 204) || (objData.Status == 203))
                    {
                        objSelectedItem.Quantity = "A.QTY=" + objData.AdjustedQuantity.ToString();
                    }
                    else if ((objData.Status == 304) || (objData.Status == 303))
                    {
                        objSelectedItem.Quantity = "A.QTY=" + objData.AdjustedQuantity.ToString();
                    }
                    else if (objData.Status == 404)
                    {
                        objSelectedItem.Quantity = "A.QTY=" + objData.AdjustedQuantity.ToString();
                    }
                    else
                    {
                        objSelectedItem.Quantity = "QTY=" + objData.Quantity.ToString();
                    }
                    objSelectedItem.Tag = WorkIXDAZO.GetTag(objData.Status);
                    objSelectedItem.HasExistingData = true;
                    if (intOrphanedPhotos > 0)
                    {
                        objSelectedItem.Status = " P (" + intOrphanedPhotos + ")";
                    }
                    else
                    {
                        objSelectedItem.Status = "";
                    }
                    objSelectedItem.AssignToColor = FindAssignToColor(objData.AssignTo);
                }
                else
                {
                    // For property information the answer fills both the Answer and Quantity
                    // columns, and location and tag are blanked.
                    objSelectedItem.WorkId = objData_PI.Id;
                    objSelectedItem.Answer = objData_PI.Answer;
                    objSelectedItem.AssignTo = "";
                    objSelectedItem.Quantity = objData_PI.Answer;
                    objSelectedItem.Tag = "";
                    objSelectedItem.HasExistingData = true;
                    if (intOrphanedPhotos > 0)
                    {
                        objSelectedItem.Status = " P (" + intOrphanedPhotos + ")";
                    }
                    else
                    {
                        objSelectedItem.Status = "";
                    }
                }

                // The counters are refreshed only after the row changes are made.
                this.lvRate_Count();

                if (General.AddressListShowStats == true)
                {
                    // The refresh flag is set before the null check, so it is set even when there
                    // is no master page to refresh now.
                    General.AddressListRefresh_SelectedItem = true;
                    if (UserInterface.MasterPage != null)
                    {
                        UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                    }
                }
                if (intOrphanedPhotos > 0)
                {
                    // The photo list is flagged for refresh only when orphaned photos were
                    // reported.
                    General.PhotoListRefresh = true;
                }


                // The record is already saved at this point. A failure while refreshing the detail
                // page is reported through Alert_ErrorMessage instead of propagating.
                try
                {
                    UserInterface.DetailPage.UnselectPhoto();
                    UserInterface.DetailPage.OnAppearing_Execute();
                }
                catch (Exception ex)
                {
                    UserInterface.Alert_ErrorMessage("btnSave_OnButtonClicked()", strClassName, ex.Message, ex.StackTrace);
                }
            }
        }

        protected async void btnDelete_OnButtonClicked(object sender, EventArgs e)
        {
            // Runs only when bAppend is false and the user confirms. It deletes the selected work
            // or property-information record and every attachment in lstAttachment with its file.
            // It then removes or resets the list row and refreshes the page.
            if (bAppend == false)
            {
                bool bAttachmentDeleted = false;
                int intCount;
                string strComponentType = null;

                if (bShowComponentDetails == true)
                {
                    strComponentType = "Building Component";
                }
                else
                {
                    strComponentType = "Property Information";
                }

                if (await UserInterface.Alert_Confirm("You have Chosen to DELETE the Selected " + strComponentType + " .", "ALL Associated Photographic Records will also be DELETED.  Do you wish to continue?"))
                {
                    if (bShowComponentDetails == true)
                    {
                        // The count is taken before deleting. More than one record means the
                        // component still has others, so the row is removed. Otherwise the row is
                        // reset to "(NOT RECORDED)" and the component stays listed.
                        intCount = objModule.CountDataForComponentId(objSelectedItem.ComponentId);
                    }
                    else
                    {
                        intCount = objModule.CountDataPIForComponentId(objSelectedItem.ComponentId);
                    }

                    // The delete calls take no arguments, so objModule.WorkId has to be set before
                    // them.
                    objModule.WorkId = objSelectedItem.WorkId;

                    if (bShowComponentDetails == true)
                    {
                        objModule.DeleteData();
                    }
                    else
                    {
                        objModule.DeleteDataPropertyInformation();
                    }

                    // Each loaded attachment has its record deleted, then its file if the name is
                    // not blank. The flag is set as soon as any attachment exists.
                    foreach (var objData in lstAttachment)
                    {
                        bAttachmentDeleted = true;

                        objModule.AttachmentId = objData.AttachmentId;
                        objModule.DeleteDataAttachment();

                        if (!string.IsNullOrWhiteSpace(objData.FileName))
                        {
                            UserInterface.FileDelete(objData.FileName);
                        }
                    }

                    // The photo list is reset after its attachments are gone.
                    this.lstPhoto_Init();

                    if (intCount > 1)
                    {
                        lstRate.Remove(objSelectedItem);
                    }
                    else
                    {
                        // A reset row keeps its component details but loses every trace of the
                        // deleted record.
                        objSelectedItem.WorkId = 0;
                        objSelectedItem.AssignTo = "";
                        objSelectedItem.Quantity = "(NOT RECORDED)";
                        objSelectedItem.Tag = "";
                        objSelectedItem.HasExistingData = false;
                        objSelectedItem.Status = "";
                    }

                    SelectedFrame_Refresh(false);
                    this.lvRate_Count();

                    // The New button handler is reused to clear the screen and photo, re-enable
                    // controls and go to the house part.
                    btnNew_OnButtonClicked(new object(), new EventArgs());

                    if (General.AddressListShowStats == true)
                    {
                        // The address list refresh is flagged the same way as after a save.
                        General.AddressListRefresh_SelectedItem = true;
                        if(UserInterface.MasterPage != null)
                        {
                            UserInterface.MasterPage.lvAddressList_RefreshSelectedItem();
                        }
                    }
                    if (bAttachmentDeleted == true)
                    {
                        General.PhotoListRefresh = true;
                    }


                    // As in save, a failure refreshing the detail page is reported, not thrown,
                    // after the deletion has already happened.
                    try
                    {
                        UserInterface.DetailPage.UnselectPhoto();
                        UserInterface.DetailPage.OnAppearing_Execute();
                    }
                    catch (Exception ex)
                    {
                        UserInterface.Alert_ErrorMessage("btnDelete_OnButtonClicked()", strClassName, ex.Message, ex.StackTrace);
                    }
                }
            }
        }

    }

}
