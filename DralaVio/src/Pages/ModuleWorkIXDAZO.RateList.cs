/*
 * Builds the third-level classification tile grid and the component rate list for this page, and
 * handles screen reset, button enabling and saving the selected item. Filter button texts and the
 * search entry decide what objModule returns. The ShowFullRates flag decides whether entries
 * without recorded data still appear. objGrid3_Fill rebuilds objGridContent3 and the parallel
 * lists lstPictureFrame3, lstClassification3 and lstBackground3. lvRate_Fill rebuilds lstRate and
 * then calls lvRate_Count. SaveData works from shared state (objSelectedItem, bAppend,
 * bShowComponentDetails, objData, objData_PI) and, after a first successful insert, refreshes the
 * selected frame and the counts.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;
using DralaVio.ViewModels;



namespace DralaVio.Pages
{
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
        #region "Construct Grid Components"
        /// <summary>
        /// Rebuilds the classification grid from scratch and returns true only when two or more
        /// classifications were displayed. Row 0 holds the header, row 1 the underline, and tiles
        /// start at row 2, placed left to right and wrapping after column intMaxCol.
        /// </summary>
        protected bool objGrid3_Fill()
        {
            LabelEx objLabel = null;
            LabelEx objLabelBackDrop = null;
            BoxView objBoxView;
            ImageEx objImage = null;
            FrameEx objFrame;
            TapGestureRecognizer objTapGestureRecognizer;

            // The list is filtered by the first two filter texts only; the third filter text is
            // kept in strFilter so that a matching tile can be marked as the previous selection.
            IList<EntityLookupClassification3IXDAZO> objList = objModule.FindLookupClassification3IXDAZOList(btnFilter1.Text, btnFilter2.Text);
            string strFilter = btnFilter3.Text;
            string strFilePNG;
            string strField;
            string strData;
            string strFileName = "";
            bool bFound;

            int intLength;
            int intCount;
            int intRowCount;
            int intMaxCol;

            double dblMargin = 5;
            double dblSpacing;
            double dblRowHeight;
            double dblColWidth;
            double dblLabelFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            bool blnDisplay;
            int intCountRate;
            int intCountWork;
            int intCountDisplayed = 0;

            // Orientation comes from the page's current size, so a landscape page (wider than
            // tall) gets 10 units of row and column spacing instead of 5.
            bool blnLandscape = (Width > Height);
            bool blnAltRow = false;

            if(blnLandscape)
            {
                dblSpacing = 10;
            }
            else
            {
                dblSpacing = 5;
            }

            // ColumnLayout sets the tiles per row (intCount), the last zero-based column index
            // (intMaxCol), the label font size and the cell size. Any value not matched by the
            // earlier branches falls into the final five-column branch.
            if (ColumnLayout == strColumnLayout1I)
            {
                intCount = 1;
                intMaxCol = 0;
                dblLabelFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                if(blnLandscape)
                {
                    dblRowHeight = dblHeightPhoto_1Col_Landscape;
                    dblColWidth = dblWidthPhoto_1Col_Landscape;
                }
                else
                {
                    dblRowHeight = 360;
                    dblColWidth = dblWidthPhoto_1Col_Portrait;
                }
            }
            else if (ColumnLayout == strColumnLayout2I)
            {
                intCount = 2;
                intMaxCol = 1;
                dblLabelFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

                if(blnLandscape)
                {
                    dblRowHeight = dblHeightPhoto_2Col_Landscape;
                    dblColWidth = 360;
                }
                else
                {
                    dblRowHeight = 177;
                    dblColWidth = 236;
                }
            }
            else if (ColumnLayout == strColumnLayout3I || ColumnLayout == strColumnLayout3T)
            {
                intCount = 3;
                intMaxCol = 2;

                if(blnLandscape)
                {
                    dblRowHeight = 177;
                    dblColWidth = 236;
                }
                else
                {
                    dblRowHeight = dblHeightPhoto_3Col_Portrait;
                    dblColWidth = dblWidthPhoto_3Col_Portrait;
                }
            }
            else if (ColumnLayout == strColumnLayout4T)
            {
                intCount = 4;
                intMaxCol = 3;

                if(blnLandscape)
                {
                    dblRowHeight = dblHeightPhoto_4Col_Landscape;
                    dblColWidth = dblWidthPhoto_4Col_Landscape;
                }
                else
                {
                    dblRowHeight = dblHeightPhoto_4Col_Portrait;
                    dblColWidth = dblWidthPhoto_4Col_Portrait;
                }
            }
            else
            {
                intCount = 5;
                intMaxCol = 4;
                dblLabelFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                if(blnLandscape)
                {
                    dblRowHeight = dblHeightPhoto_5Col_Landscape;
                    dblColWidth = dblWidthPhoto_5Col_Landscape;
                }
                else
                {
                    dblRowHeight = dblHeightPhoto_5Col_Portrait;
                    dblColWidth = dblWidthPhoto_5Col_Portrait;
                }
            }

            // Ceiling division gives the number of tile rows, e.g. 7 items in 3 columns gives 7 /
            // 3 = 2 with remainder 1, so 3 rows. It counts every item in the list, including those
            // skipped later, so trailing rows can stay empty.
            intRowCount = objList.Count / intCount;
            if (objList.Count % intCount > 0)
            {
                intRowCount = intRowCount + 1;
            }

            // On a rebuild, the old grid is detached from the stack layout here and the new one is
            // attached near the end. Before initialization the grid is only created, not added.
            if (bInitialized == true)
            {
                objStackLayoutContent3.Children.Remove(objGridContent3);
            }

            objGridContent3 = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Fixed heights: 40 for the header row and 2 for the underline row, matching the
            // 2-unit separator placed in row 1.
            objGridContent3.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) });//row 0 header
            objGridContent3.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) });//row 1 underline
            // Six columns are always defined: five fixed at dblColWidth plus a star column that
            // takes the remaining width. Layouts with fewer than five tiles per row leave the
            // extra fixed columns empty.
            objGridContent3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblColWidth, GridUnitType.Absolute) });
            objGridContent3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblColWidth, GridUnitType.Absolute) });
            objGridContent3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblColWidth, GridUnitType.Absolute) });
            objGridContent3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblColWidth, GridUnitType.Absolute) });
            objGridContent3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblColWidth, GridUnitType.Absolute) });
            objGridContent3.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            objGridContent3.BackgroundColor = UserInterface.objColorGrid;
            objGridContent3.RowSpacing = dblSpacing;
            objGridContent3.ColumnSpacing = dblSpacing;
            objGridContent3.Padding = new Thickness(0, 0, 5, 0);
            // One fixed-height row per tile row is added below the two header rows, so grid row
            // indices for tiles run from 2 to intRowCount + 1.
            for (int intMainRow = 1; intMainRow <= intRowCount; intMainRow++)
            {
                objGridContent3.RowDefinitions.Add(new RowDefinition { Height = new GridLength(dblRowHeight, GridUnitType.Absolute) });
            }

            // The header starts with the second filter text, or strShowAll3 when that text equals
            // strShowAll1. This text is replaced at the end of the method with the displayed
            // count.
            if (btnFilter2.Text != strShowAll1)
            {
                strData = btnFilter2.Text;
            }
            else
            {
                strData = strShowAll3;
            }
            // intRow is shared page state rather than a local variable. It is reset to 0 here and
            // advanced as the header, underline and tile rows are filled.
            intRow = 0;
            lblHeader3 = UserInterface.CreateLabelHeader(strData, true); lblHeader3.TextColor = UserInterface.objColorDralaVioDark;
            // The header spans from column 0 across as many columns as the layout shows per row (1
            // to 5), so it lines up with the tiles.
            if (ColumnLayout == strColumnLayout1I)
            {
                objGridContent3.Children.Add(lblHeader3, 0, 1, intRow, intRow + 1);
            }
            else if (ColumnLayout == strColumnLayout2I)
            {
                objGridContent3.Children.Add(lblHeader3, 0, 2, intRow, intRow + 1);
            }
            else if (ColumnLayout == strColumnLayout3I || ColumnLayout == strColumnLayout3T)
            {
                objGridContent3.Children.Add(lblHeader3, 0, 3, intRow, intRow + 1);
            }
            else if (ColumnLayout == strColumnLayout4T)
            {
                objGridContent3.Children.Add(lblHeader3, 0, 4, intRow, intRow + 1);
            }
            else
            {
                objGridContent3.Children.Add(lblHeader3, 0, 5, intRow, intRow + 1);
            }
            intRow = intRow + 1;

            // The underline separator spans the same number of columns as the header, in row 1.
            objBoxView = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
            if (ColumnLayout == strColumnLayout1I)
            {
                objGridContent3.Children.Add(objBoxView, 0, 1, intRow, intRow + 1);
            }
            else if (ColumnLayout == strColumnLayout2I)
            {
                objGridContent3.Children.Add(objBoxView, 0, 2, intRow, intRow + 1);
            }
            else if (ColumnLayout == strColumnLayout3I || ColumnLayout == strColumnLayout3T)
            {
                objGridContent3.Children.Add(objBoxView, 0, 3, intRow, intRow + 1);
            }
            else if (ColumnLayout == strColumnLayout4T)
            {
                objGridContent3.Children.Add(objBoxView, 0, 4, intRow, intRow + 1);
            }
            else
            {
                objGridContent3.Children.Add(objBoxView, 0, 5, intRow, intRow + 1);
            }
            intRow = intRow + 1;

            // intCount is reused from here on as the current zero-based column index. The three
            // lists are recreated so their entries stay in step by index with the displayed tiles.
            intCount = 0;
            lstPictureFrame3 = new List<FrameEx>();

            lstClassification3 = new List<LabelEx>();
            lstBackground3 = new List<LabelEx>();

            foreach (EntityLookupClassification3IXDAZO objData in objList)
            {
                strField = objData.Classification3;

                // In full-rates mode every classification is shown. Otherwise one is shown only if
                // it has work data or, failing that, property-information data for the current
                // first and second filters.
                if (ShowFullRates)
                {
                    blnDisplay = true;
                }
                else
                {
                    blnDisplay = objModule.HasDataForClassification3(btnFilter1.Text, btnFilter2.Text, strField);

                    if (!blnDisplay)
                    {
                        blnDisplay = objModule.HasDataPIForClassification3(btnFilter1.Text, btnFilter2.Text, strField);
                    }
                }

                if (blnDisplay == true)
                {
                    intCountDisplayed = intCountDisplayed + 1;

                    // The rate count (lookup rates plus attributes) is only computed in full-rates
                    // mode and is 0 otherwise. The work count always adds work data and
                    // property-information data for this classification.
                    if (ShowFullRates)
                    {
                        intCountRate = objModule.CountLookupRateIXDAZO(btnFilter1.Text, btnFilter2.Text, strField) + objModule.CountLookupAttributeIXDAZO(btnFilter1.Text, btnFilter2.Text, strField);
                        intCountWork = objModule.CountDataForClassification3(btnFilter1.Text, btnFilter2.Text, strField) + objModule.CountDataPIForClassification3(btnFilter1.Text, btnFilter2.Text, strField);
                    }
                    else
                    {
                        intCountRate = 0;
                        intCountWork = objModule.CountDataForClassification3(btnFilter1.Text, btnFilter2.Text, strField) + objModule.CountDataPIForClassification3(btnFilter1.Text, btnFilter2.Text, strField);
                    }

                    //Check if the landscape column is of correct size to support images
                    if (ColumnLayout == strColumnLayout3T || ColumnLayout == strColumnLayout4T || ColumnLayout == strColumnLayout5T)
                    {
                        // Text-only layouts (3T, 4T, 5T) skip the asset lookup entirely, so they
                        // never show pictures.
                        bFound = false;
                    }
                    else
                    {
                        // Looks for a picture asset named from the classification: first the .jpg
                        // name, then the .png name if the jpg read is empty. A picture counts as
                        // found only when the asset has a non-zero length. If neither exists,
                        // strFileName keeps the png name, but the tile is built without a picture.
                        strFilePNG = General.FilenameFriendlyText(strField);
                        strFileName = "Category3_" + strFilePNG + ".jpg";
                        intLength = UserInterface.ReadAsset(strFileName).Length;

                        if (intLength == 0)
                        {
                            strFileName = "Category3_" + strFilePNG + ".png";
                            intLength = UserInterface.ReadAsset(strFileName).Length;
                        }

                        bFound = (intLength > 0);
                    }

                    //Set Label Text
                    if (ShowFullRates && intCountWork > 0)
                    {
                        strData = strField + "\n(" + intCountRate.ToString() + ") " + "(R=" + intCountWork.ToString() + ")";
                    }
                    else if (ShowFullRates && intCountWork == 0)
                    {
                        strData = strField + "\n(" + intCountRate.ToString() + ")";
                    }
                    else
                    {
                        strData = strField + "\n(" + intCountWork.ToString() + ")";
                    }
                    // With a picture, the frame wraps the image. Two labels with the same text are
                    // then added to the same cell. The backdrop label is drawn in the grid colour
                    // and shifted by 1,1. The title-coloured label is added after it, so it draws
                    // on top and the backdrop reads as a shadow.
                    if (bFound)
                    {
                        objImage = new ImageEx();
                        objImage.Source = ImageSource.FromFile(strFileName);
                        objImage.Description = strField;
                        objFrame = UserInterface.CreatePictureFrame(ref objImage, 0);

                        //Check if user has made a previous selection and highlight the frame
                        if (strField.ToUpper() == strFilter.ToUpper())
                        {
                            objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
                        }
                        //Check if full rates mode then highlight if exists on file
                        else if (ShowFullRates && intCountWork > 0)
                        {
                            objFrame.BackgroundColor = UserInterface.objColorFrameHighlighted;
                        }
                        
                        // The frame carries the classification, its display text, both counts and
                        // the file name, so a tap handler can read everything it needs from the
                        // tapped element.
                        objFrame.Description = strField; objFrame.Description2 = strData; objFrame.ItemCountRate = intCountRate; objFrame.ItemCountWork = intCountWork;
                        objFrame.FileName = strFileName;
                        // Col and Row store the grid position on the frame; the labels store the
                        // same position.
                        objFrame.Col = intCount;
                        objFrame.Row = intRow;
                        objFrame.WidthRequest = dblColWidth;
                        objFrame.HeightRequest = dblRowHeight;
                        objFrame.Padding = new Thickness(dblMargin);
                        objGridContent3.Children.Add(objFrame, intCount, intRow);

                        objLabelBackDrop = UserInterface.CreateLabelEx(strData, true);
                        objLabelBackDrop.Description = strField; objLabelBackDrop.Col = intCount; objLabelBackDrop.Row = intRow;
                        objLabelBackDrop.FontSize = dblLabelFontSize;
                        objLabelBackDrop.FontAttributes = FontAttributes.Bold;
                        objLabelBackDrop.TextColor = UserInterface.objColorGrid;
                        objLabelBackDrop.HorizontalTextAlignment = TextAlignment.Center;
                        objLabelBackDrop.VerticalTextAlignment = TextAlignment.Center;
                        objLabelBackDrop.WidthRequest = dblColWidth;
                        objLabelBackDrop.HeightRequest = dblRowHeight;
                        objLabelBackDrop.TranslationX = 1;
                        objLabelBackDrop.TranslationY = 1;
                        objGridContent3.Children.Add(objLabelBackDrop, intCount, intRow);

                        objLabel = UserInterface.CreateLabelEx(strData, true);
                        objLabel.Description = strField; objLabel.Col = intCount; objLabel.Row = intRow;
                        objLabel.FontSize = dblLabelFontSize;
                        objLabel.FontAttributes = FontAttributes.Bold;
                        objLabel.TextColor = UserInterface.objColorFgTitle;
                        objLabel.HorizontalTextAlignment = TextAlignment.Center;
                        objLabel.VerticalTextAlignment = TextAlignment.Center;
                        objLabel.WidthRequest = dblColWidth;
                        objLabel.HeightRequest = dblRowHeight;
                        objGridContent3.Children.Add(objLabel, intCount, intRow);
                    }
                    else
                    {
                        objLabel = UserInterface.CreateLabelEx(strData, true);
                        objLabel.Description = strField; objLabel.Col = intCount; objLabel.Row = intRow;
                        objLabel.FontSize = dblLabelFontSize;
                        // Bold text is dropped only for the four- and five-column text layouts,
                        // where cells are smallest.
                        if (ColumnLayout != strColumnLayout4T && ColumnLayout != strColumnLayout5T)
                        {
                            objLabel.FontAttributes = FontAttributes.Bold;
                        }

                        //Check if user has made a previous selection and highlight the frame
                        if (strField.ToUpper() == strFilter.ToUpper())
                        {
                            objLabel.BackgroundColor = UserInterface.objColorOverlaySelected;
                        }
                        else if (blnAltRow)
                        {
                            objLabel.BackgroundColor = UserInterface.objColorBgRowAlt;
                        }
                        else
                        {
                            objLabel.BackgroundColor = UserInterface.objColorGrid;
                        }

                        objLabel.HorizontalTextAlignment = TextAlignment.Center;
                        objLabel.VerticalTextAlignment = TextAlignment.Center;
                        objLabel.WidthRequest = dblColWidth;
                        objLabel.HeightRequest = dblRowHeight;

                        objFrame = UserInterface.CreateFrame();

                        //Check if user has made a previous selection and highlight the frame
                        if (strField.ToUpper() == strFilter.ToUpper())
                        {
                            objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
                        }
                        //Check if full rates mode then highlight if exists on file
                        else if (ShowFullRates && intCountWork > 0)
                        {
                            objFrame.BackgroundColor = UserInterface.objColorFrameHighlighted;
                        }

                        objFrame.Description = strField; objFrame.Description2 = strData; objFrame.ItemCountRate = intCountRate; objFrame.ItemCountWork = intCountWork;
                        objFrame.FileName = ""; objFrame.Col = intCount; objFrame.Row = intRow;
                        objFrame.WidthRequest = dblColWidth;
                        objFrame.HeightRequest = dblRowHeight;
                        objFrame.Padding = new Thickness(dblMargin);
                        objFrame.Content = objLabel;

                        objGridContent3.Children.Add(objFrame, intCount, intRow);

                        // This backdrop label is created but not placed in the grid. It still goes
                        // into lstBackground3, so the three lists keep one entry per displayed
                        // tile at the same index.
                        objLabelBackDrop = UserInterface.CreateLabelEx(strData, true);
                    }
                    
                    // With a picture, the image gets the picture tap handler and the title label
                    // gets the label tap handler. Without a picture, only the label handler is
                    // attached.
                    if (bFound)
                    {
                        //Click Picture
                        objTapGestureRecognizer = new TapGestureRecognizer();
                        objTapGestureRecognizer.Tapped += OnImage3_Tapped;
                        objImage.GestureRecognizers.Add(objTapGestureRecognizer);

                        //Double Click the Label to get pictures
                        objTapGestureRecognizer = new TapGestureRecognizer();
                        objTapGestureRecognizer.Tapped += OnLabel3_Tapped;
                        objLabel.GestureRecognizers.Add(objTapGestureRecognizer);
                    }
                    else
                    {
                        //Double Click the Label to get pictures
                        objTapGestureRecognizer = new TapGestureRecognizer();
                        objTapGestureRecognizer.Tapped += OnLabel3_Tapped;
                        objLabel.GestureRecognizers.Add(objTapGestureRecognizer);
                    }

                    // One frame, one label and one backdrop label are appended for every displayed
                    // tile, keeping the lists in lockstep.
                    lstPictureFrame3.Add(objFrame);

                    lstClassification3.Add(objLabel);
                    lstBackground3.Add(objLabelBackDrop);
                    // blnAltRow flips once per displayed tile, not once per grid row, so in
                    // multi-column layouts the alternate colour runs across columns.
                    blnAltRow = !blnAltRow;

                    // Advances to the next column and wraps after the last one. For example, in
                    // three columns tiles go to columns 0, 1, 2, then intRow increases and the
                    // column resets to 0.
                    intCount = intCount + 1;
                    if (intCount > intMaxCol)
                    {
                        intRow = intRow + 1;
                        intCount = 0;
                    }
                }
            }

            // The new grid is reattached only after it is fully built. The scroll view is then
            // sent to the top without animation; the returned task is not awaited.
            if (bInitialized == true)
            {
                objStackLayoutContent3.Children.Add(objGridContent3);

                objScrollViewContent3.ScrollToAsync(0, 0, false);
            }

            // Final header text, e.g. a second filter of "Walls" with four tiles shown gives
            // "Walls (4 Sub-Categories)".
            lblHeader3.Text = btnFilter2.Text + " (" + intCountDisplayed.ToString() + " Sub-Categories)";

            return (intCountDisplayed > 1);
        }
        #endregion

        #region "Construct List Components"
        /// <summary>
        /// Rebuilds lstRate from attribute lookups first, then rate lookups, and refreshes the
        /// counters at the end. A non-blank search entry takes precedence over the three
        /// classification filters.
        /// </summary>
        protected void lvRate_Fill()
        {
            int intPropertyId = objModule.GetPropertyId();
            IList<EntityLookupRateIXDAZO> objList;
            IList<EntityLookupAttributeIXDAZO> objAttribList;

            RateIXDAZOCellData objListViewItem;
            string strFilter = entFilter.Text;

            //The dropdown page may set the filters (called classification2)
            string strClassification1 = btnFilter1.Text;
            string strClassification2 = btnFilter2.Text;
            string strClassification3 = btnFilter3.Text;

            int intWorkId = 0;
            int intAttachmentCount;
            string strAssignTo = "";
            string strDesc = "";
            string strTag = "";
            string strStatus;
            string strAnswer = "";
            bool blnDisplay;
            bool blnDisplayPI;
            bool blnHasData;

            bool blnHasData_PI;
            bool blnAltRow = false;

            // The search type picks either a wildcard component-number search or a description
            // search for both rates and attributes. strFilterType is then cleared, so later
            // searches use the description path unless the type is set again.
            if (!string.IsNullOrWhiteSpace(strFilter))
            {
                if (strFilterType == strFilterComponentNumber)
                {
                    objList = objModule.FindLookupRateIXDAZOListForComponentIdWildcard(strFilter);
                    objAttribList = objModule.FindLookupAttributeIXDAZOListForComponentId(strFilter);
                }
                else
                {
                    objList = objModule.FindLookupRateIXDAZOListForDescription(strFilter);
                    objAttribList = objModule.FindLookupAttributeIXDAZOListForDescription(strFilter);
                }

                strFilterType = "";
            }
            else
            {
                // With no search text, the classification filters choose the query. All three set
                // to show-all gives everything; only the first set gives a one-level query; the
                // first two set gives a two-level query. Any other combination, including a third
                // filter set while the second is show-all, passes all three values.
                if (strClassification1 == strShowAll1 && strClassification2 == strShowAll2 && strClassification3 == strShowAll3)
                {
                    objList = objModule.FindLookupRateIXDAZOList();
                    objAttribList = objModule.FindLookupAttributeIXDAZOList();
                }
                else if (strClassification1 != strShowAll1 && strClassification2 == strShowAll2 && strClassification3 == strShowAll3)
                {
                    objList = objModule.FindLookupRateIXDAZOList(strClassification1);
                    objAttribList = objModule.FindLookupAttributeIXDAZOList(strClassification1);
                }
                else if (strClassification1 != strShowAll1 && strClassification2 != strShowAll2 && strClassification3 == strShowAll3)
                {
                    objList = objModule.FindLookupRateIXDAZOList(strClassification1, strClassification2);
                    objAttribList = objModule.FindLookupAttributeIXDAZOList(strClassification1, strClassification2);
                }
                else
                {
                    objList = objModule.FindLookupRateIXDAZOList(strClassification1, strClassification2, strClassification3);
                    objAttribList = objModule.FindLookupAttributeIXDAZOList(strClassification1, strClassification2, strClassification3);
                }
            }
            
            // The bound collection is emptied before refilling, so each call replaces the list
            // rather than appending to it.
            lstRate.Clear();
            
            foreach (EntityLookupAttributeIXDAZO objData in objAttribList)
            {
                // Each attribute gives at most one row. It gives a row from stored property
                // information when it has any, otherwise a "(NOT RECORDED)" placeholder only in
                // full-rates mode. The non-short-circuit & still acts as a plain logical and here.
                blnHasData_PI = objModule.HasDataPIForComponentId(objData.ComponentId);
                blnDisplayPI = false;
                if (ShowFullRates)
                {
                    blnDisplayPI = true;
                }
                else if (!ShowFullRates & blnHasData_PI)
                {
                    blnDisplayPI = true;
                }
                else
                {
                    blnDisplayPI = false;
                }

                if (blnHasData_PI)
                {
                    // The stored answer fills both the Answer field and the Quantity column shown
                    // in the list.
                    EntityPropertyInformationIXDAZO objData_PI = objModule.FindPropertyInformation(objData.ComponentId);

                    intWorkId = objData_PI.Id;
                    strAssignTo = "";
                    strAnswer = objData_PI.Answer;
                    strDesc = objData_PI.Answer;
                    strTag = "";
                    strStatus = "";

                    // An attachment status appears only for a saved record that has photos, e.g. 2
                    // attachments gives " P (2)".
                    if (intWorkId > 0)
                    {
                        intAttachmentCount = objModule.CountAttachments_PI(intWorkId);
                        if (intAttachmentCount > 0)
                        {
                            strStatus = " P (" + intAttachmentCount + ")";
                        }
                    }

                    objListViewItem = new RateIXDAZOCellData();
                    objListViewItem.ComponentId = objData.ComponentId; objListViewItem.WorkId = intWorkId; objListViewItem.AssignTo = strAssignTo;
                    objListViewItem.Description = objData.Name; objListViewItem.UOM = ""; objListViewItem.AdjustedRate = 0;
                    objListViewItem.Quantity = strDesc; objListViewItem.Tag = strTag;
                    objListViewItem.HasExistingData = blnHasData_PI; objListViewItem.Status = strStatus;
                    objListViewItem.LargeText = LargeText; objListViewItem.CellPadding = CellPadding;
                    objListViewItem.AlternateRow = blnAltRow;
                    objListViewItem.Selected = false;

                    //Rate Adjustments related
                    objListViewItem.Answer = strAnswer;
                    // Attribute rows take their input type and photo limit from the lookup entry.
                    // Rate rows below use fixed values instead.
                    objListViewItem.InputType = objData.InputType;

                    //Attachments
                    objListViewItem.MaxPhotosAllowed = objData.MaxPhotosAllowed;

                    blnAltRow = !blnAltRow;

                    lstRate.Add(objListViewItem);
                }
                else if (blnDisplayPI)
                {
                    // Placeholder rows have WorkId 0, which lvRate_Count treats as not recorded,
                    // and use the enabled label colour for the assignee.
                    intWorkId = 0;
                    strAssignTo = "";
                    strAnswer = "";
                    strDesc = "(NOT RECORDED)";
                    strStatus = "";
                    strTag = "";

                    objListViewItem = new RateIXDAZOCellData();
                    objListViewItem.ComponentId = objData.ComponentId; objListViewItem.WorkId = intWorkId; objListViewItem.AssignTo = strAssignTo;
                    objListViewItem.Description = objData.Name; objListViewItem.UOM = ""; objListViewItem.AdjustedRate = 0;
                    objListViewItem.Quantity = strDesc; objListViewItem.Tag = strTag;
                    objListViewItem.HasExistingData = blnHasData_PI; objListViewItem.Status = strStatus;
                    objListViewItem.LargeText = LargeText; objListViewItem.CellPadding = CellPadding;
                    objListViewItem.AlternateRow = blnAltRow;
                    objListViewItem.Selected = false;
                    objListViewItem.AssignToColor = UserInterface.objColorLabelEnabled;

                    //Rate Adjustments related
                    objListViewItem.Answer = strAnswer;
                    objListViewItem.InputType = objData.InputType;

                    //Attachments
                    objListViewItem.MaxPhotosAllowed = objData.MaxPhotosAllowed;

                    blnAltRow = !blnAltRow;

                    lstRate.Add(objListViewItem);
                }
            }
            // A rate with data gives one row per work record returned for its component, so one
            // component can appear several times. A rate without data gives a single placeholder
            // row, only in full-rates mode.
            foreach (EntityLookupRateIXDAZO objRate in objList)
            {
                blnHasData = objModule.HasDataForComponentId(objRate.ComponentId);

                blnDisplay = false;
                if (ShowFullRates)
                {
                    blnDisplay = true;
                }
                else if (!ShowFullRates & blnHasData)
                {
                    blnDisplay = true;
                }
                else
                {
                    blnDisplay = false;
                }

                if (blnHasData == true)
                {
                    foreach (EntityWorkIXDAZO objData in objModule.FindComponents(objRate.ComponentId))
                    {
                        intWorkId = objData.Id;
                        strAnswer = "";
                        strAssignTo = objData.AssignTo;

                        // Statuses 203, 204, 303, 304 and 404 show the adjusted quantity; all
                        // other statuses show the plain quantity. For example, status 303 with
                        // adjusted quantity 4 gives "A.QTY=4".
                        if (objData.Status == 204 || objData.Status == 203)
                        {
                            strDesc = "A.QTY=" + objData.AdjustedQuantity.ToString();
                        }
                        else if (objData.Status == 304 || objData.Status == 303)
                        {
                            strDesc = "A.QTY=" + objData.AdjustedQuantity.ToString();
                        }
                        else if (objData.Status == 404)
                        {
                            strDesc = "A.QTY=" + objData.AdjustedQuantity.ToString();
                        }
                        else
                        {
                            strDesc = "QTY=" + objData.Quantity.ToString();
                        }

                        strStatus = "";
                        // Attachments are counted only for a record with a positive id; the status
                        // stays empty when there are none.
                        if (intWorkId > 0)
                        {
                            intAttachmentCount = objModule.CountAttachments(intWorkId);
                            if (intAttachmentCount > 0)
                            {
                                strStatus = " P (" + intAttachmentCount + ")";
                            }
                        }

                        // The tag shown on the row is derived from the work record's status.
                        strTag = WorkIXDAZO.GetTag(objData.Status);

                        objListViewItem = new RateIXDAZOCellData();
                        objListViewItem.ComponentId = objRate.ComponentId; objListViewItem.WorkId = intWorkId; objListViewItem.AssignTo = strAssignTo;
                        objListViewItem.Description = objRate.Description; objListViewItem.UOM = objRate.UOM; objListViewItem.AdjustedRate = objRate.AdjustedRate;
                        objListViewItem.Quantity = strDesc; objListViewItem.Tag = strTag;
                        objListViewItem.HasExistingData = blnHasData; objListViewItem.Status = strStatus;
                        objListViewItem.LargeText = LargeText; objListViewItem.CellPadding = CellPadding;
                        objListViewItem.AlternateRow = blnAltRow;
                        objListViewItem.Selected = false;
                        // The assignee colour is looked up from the assignee text of this work
                        // record.
                        objListViewItem.AssignToColor = FindAssignToColor(strAssignTo);

                        //Rate Adjustments related
                        objListViewItem.Answer = strAnswer;
                        // Rate rows always use the blank-answer input type and allow 5 photos,
                        // whatever the lookup data holds.
                        objListViewItem.InputType = InputType.Input_Blank_Answer;

                        //Attachments
                        objListViewItem.MaxPhotosAllowed = 5;

                        blnAltRow = !blnAltRow;

                        lstRate.Add(objListViewItem);
                    }
                }
                else if (blnDisplay)
                {
                    intWorkId = 0;
                    strAssignTo = "";
                    strAnswer = "";
                    strDesc = "(NOT RECORDED)";
                    strStatus = "";
                    strTag = "";

                    objListViewItem = new RateIXDAZOCellData();
                    objListViewItem.ComponentId = objRate.ComponentId; objListViewItem.WorkId = intWorkId; objListViewItem.AssignTo = strAssignTo;
                    objListViewItem.Description = objRate.Description; objListViewItem.UOM = objRate.UOM; objListViewItem.AdjustedRate = objRate.AdjustedRate;
                    objListViewItem.Quantity = strDesc; objListViewItem.Tag = strTag;
                    objListViewItem.HasExistingData = blnHasData; objListViewItem.Status = strStatus;
                    objListViewItem.LargeText = LargeText; objListViewItem.CellPadding = CellPadding;
                    objListViewItem.AlternateRow = blnAltRow;
                    objListViewItem.Selected = false;
                    objListViewItem.AssignToColor = UserInterface.objColorLabelEnabled;

                    //Rate Adjustments related
                    objListViewItem.Answer = strAnswer;
                    objListViewItem.InputType = InputType.Input_Blank_Answer;

                    //Attachments
                    objListViewItem.MaxPhotosAllowed = 5;

                    blnAltRow = !blnAltRow;

                    lstRate.Add(objListViewItem);
                }
            }

            // Counters are refreshed only after both loops have filled the list.
            lvRate_Count();
        }

        /// <summary>
        /// Counts every row in lstRate as matching and every row with a positive WorkId as
        /// recorded, so placeholder rows count only as matching. For example, 5 rows with 2 saved
        /// records give "Matching Components = 5" and "Recorded Components = 2".
        /// </summary>
        protected void lvRate_Count()
        {
            int intCountMatching = 0;
            int intCountWork = 0;

            foreach (RateIXDAZOCellData objData in lstRate)
            {
                intCountMatching = intCountMatching + 1;

                if (objData.WorkId > 0)
                {
                    intCountWork = intCountWork + 1;
                }
            }

            lblCountMatching.Text = "  Matching Components = " + intCountMatching.ToString();
            lblCountRecorded.Text = "  Recorded Components = " + intCountWork.ToString();
        }
        #endregion

        #region "Control Movement"
        protected void EnableControls()
        {
            // View/edit is possible only for the six listed part indexes and only while a list
            // item is selected. New entries are allowed only for Register, and the identifier path
            // only for Supervisor.
            bool bEnabledView = ((intPartIndex == WorkIXDAZO.PartIndex.Work || intPartIndex == WorkIXDAZO.PartIndex.Maintenance || intPartIndex == WorkIXDAZO.PartIndex.Construction || intPartIndex == WorkIXDAZO.PartIndex.MaintenanceInspection || intPartIndex == WorkIXDAZO.PartIndex.ConstructionInspection || intPartIndex == WorkIXDAZO.PartIndex.QuantitySurveyor) && objSelectedItem != null);
            bool bEnabledNew = (intPartIndex == WorkIXDAZO.PartIndex.Register);
            bool bEnabledIdentifier = intPartIndex == WorkIXDAZO.PartIndex.Supervisor;

            // Delete needs an editable selection of an existing record, so it stays disabled in
            // append mode.
            bool bEnableDelete = (bEnabledView == true && bAppend == false);

            // Save is enabled if any of the three modes applies.
            btnSave.IsEnabled = (bEnabledNew || bEnabledView || bEnabledIdentifier);
            btnDelete.IsEnabled = bEnableDelete;
        }

        /// <summary>
        /// Puts the screen into append mode with no selection, fresh work and property-information
        /// records and reset photos. ShowData runs last so the controls show the reset state.
        /// </summary>
        protected void ClearScreen()
        {
            bAppend = true;
            objSelectedItem = null;

            lvRate.SelectedItem = null;

            //Let this be a default as no prior data has been inserted
            objData = objModule.InitData();

            objData_PI = objModule.InitDataPropertyInformation();

            //Photos
            InitPhoto();

            ShowData();
        }
        #endregion

        #region "Work Related Codes"
        /// <summary>
        /// Returns whether validation passed; intAttachmentCount stays 0 unless a save happens.
        /// objSelectedItem must be non-null, because its ComponentId is read whatever the mode.
        /// </summary>
        private bool SaveData(ref int intAttachmentCount)
        {
            RateIXDAZOCellData objTemp = new RateIXDAZOCellData();

            intAttachmentCount = 0;

            //Check if insert or update call
            if (bAppend == false && bShowComponentDetails == true)
            {
                bAppend = !objModule.HasDataForComponentId(objSelectedItem.ComponentId, objData.AssignTo);
                bInsertListViewItem = bAppend;
            }
            else
            {
                bInsertListViewItem = false;
            }

            // An insert goes out with WorkId 0; an update targets the selected row's WorkId.
            if (bAppend == true)
            {
                objModule.WorkId = 0;
            }
            else
            {
                objModule.WorkId = objSelectedItem.WorkId;
            }
            
            //Set Data
            if(bShowComponentDetails == true)
            {
                objData.ComponentId = objSelectedItem.ComponentId;
            }
            else
            {
                objData_PI.ComponentId = objSelectedItem.ComponentId;
            }

            // Screen values and photos are copied into the data objects before validation, so
            // ValidateData checks what the user entered.
            SetData();

            //Photos
            SetDataPhoto();

            //Save
            bool bSuccess = ValidateData();
            // Nothing is written unless validation passes. The record is passed by ref, and its Id
            // afterwards is used as the key for saving photos.
            if (bSuccess == true)
            {
                if(bShowComponentDetails == true)
                {
                    objModule.SaveData(ref objData);
                }
                else
                {
                    objModule.SaveDataPropertyInformation(ref objData_PI);
                }
                
                //Get Attachment Count
                if (bShowComponentDetails == true)
                {
                    intAttachmentCount = SaveDataPhotos(objData.Id);
                }
                else
                {
                    intAttachmentCount = SaveDataPhotos(objData_PI.Id);
                }
                // After a successful insert the page leaves append mode, so a second save updates
                // the same record. It then refreshes the selected frame and the list counters.
                if (bAppend == true)
                {
                    bAppend = false;

                    SelectedFrame_Refresh(true);
                    lvRate_Count();
                }
            }

            return bSuccess;
        }
        #endregion

    }
}
