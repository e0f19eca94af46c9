/*
 * Rebuilds the second content grid from the classification-2 lookup entries for the text in
 * btnFilter1. It lays the entries out in one to five columns, with tile sizes chosen by the column
 * layout and the page orientation. Each entry that passes the data check becomes either a picture
 * tile or a text tile showing its counts, and its frame and labels are recorded in index-aligned
 * lists. The old grid is replaced as a whole on each call. Afterwards the header shows how many
 * entries were placed, btnNav2 is enabled only when more than one was placed, and objGrid3_Fill
 * runs.
 */
using DralaVio.Common;
using DralaVio.Core.Modules;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DralaVio.Pages
{
	public partial class ModuleWorkIXDAZOPage : ContentPage
	{
		/// <summary>
		/// Returns true only when more than one entry was placed, which is the same value that
		/// enables btnNav2.
		/// </summary>
		protected bool objGrid2_Fill()
		{
			LabelEx lblText = null;
			LabelEx lblText2 = null;
			ImageEx imgPicture = null;
			FrameEx frameEx;
			BoxView boxview;
			TapGestureRecognizer objTapGestureRec;
			// The entries are filtered by btnFilter1's text, and the current selection is
			// btnFilter2's text, which is later compared without regard to case.
			IList<Access.Entities.EntityLookupClassification2IXDAZO> objList = objModule.FindLookupClassification2IXDAZOList(btnFilter1.Text);
			string strSelected = btnFilter2.Text;
			string strFilter;
			string strText;
			string strText2;
			string strFileName = "";
			string strHeader;
			bool blnAddRecord;
			int intLastColumn;
			int intNumberOfColumns;
			int intRows;
			int intColumn;
			// dblPadding is the inner padding of each tile frame, while dblPadding2 below sets the
			// grid's row and column spacing.
			double dblPadding = 5;
			double dblWidthPhotoHD;
			double dblHeightPhotoHD;
			double dblWidthPhotoSD;
			// Medium is the default font size, which the 3- and 4-column layouts keep; the 1- and
			// 2-column layouts switch to Large and the final branch switches to Small.
			double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			int intCountRate;
			int intCountRateWork;
			int intPIsActive = 0;
			// Landscape holds only when the width is strictly greater than the height, so equal
			// values count as portrait.
			bool blnLandscape = Width > Height;
			bool blnAlt2 = false;
			double dblPadding2;

			if (blnLandscape) dblPadding2 = 10;
			else dblPadding2 = 5;

			// intLastColumn is the zero-based index of the last column and drives the wrap to a
			// new row. Any layout value not matched here, strColumnLayout5T included, falls into
			// the 5-column branch.
			if (ColumnLayout == strColumnLayout1I)
			{
				intNumberOfColumns = 1;
				intLastColumn = 0;
				dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
				if (blnLandscape)
				{
					dblHeightPhotoHD = dblHeightPhoto_1Col_Landscape;
					dblWidthPhotoSD = dblWidthPhoto_1Col_Landscape;
				}
				else
				{
					dblHeightPhotoHD = 360;
					dblWidthPhotoSD = dblWidthPhoto_1Col_Portrait;
				}
			}
			else if (ColumnLayout == strColumnLayout2I)
			{
				intNumberOfColumns = 2;
				intLastColumn = 1;
				dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
				if (blnLandscape)
				{
					dblHeightPhotoHD = dblHeightPhoto_2Col_Landscape;
					dblWidthPhotoSD = 360;
				}
				else
				{
					dblHeightPhotoHD = 177;
					dblWidthPhotoSD = 236;
				}
			}
			else if (ColumnLayout == strColumnLayout3I || ColumnLayout == strColumnLayout3T)
			{
				intNumberOfColumns = 3;
				intLastColumn = 2;
				if (blnLandscape)
				{
					dblHeightPhotoHD = 177;
					dblWidthPhotoSD = 236;
				}
				else
				{
					dblHeightPhotoHD = dblHeightPhoto_3Col_Portrait;
					dblWidthPhotoSD = dblWidthPhoto_3Col_Portrait;
				}
			}
			else if (ColumnLayout == strColumnLayout4T)
			{
				intNumberOfColumns = 4;
				intLastColumn = 3;
				if (blnLandscape)
				{
					dblHeightPhotoHD = dblHeightPhoto_4Col_Landscape;
					dblWidthPhotoSD = dblWidthPhoto_4Col_Landscape;
				}
				else
				{
					dblHeightPhotoHD = dblHeightPhoto_4Col_Portrait;
					dblWidthPhotoSD = dblWidthPhoto_4Col_Portrait;
				}
			}
			else
			{
				intNumberOfColumns = 5;
				intLastColumn = 4;
				dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
				if (blnLandscape)
				{
					dblHeightPhotoHD = dblHeightPhoto_5Col_Landscape;
					dblWidthPhotoSD = dblWidthPhoto_5Col_Landscape;
				}
				else
				{
					dblHeightPhotoHD = dblHeightPhoto_5Col_Portrait;
					dblWidthPhotoSD = dblWidthPhoto_5Col_Portrait;
				}
			}

			// This is ceiling division: 7 entries in 3 columns give 7/3 = 2 plus 1 for the
			// remainder, so 3 rows. The rows are sized for the full list, including entries that
			// are skipped later.
			intRows = objList.Count / intNumberOfColumns;
			if ((objList.Count % intNumberOfColumns) > 0) intRows++;

			// Before initialization the old grid is not removed here, and the new one is not added
			// at the end either.
			if (bInitialized) objStackLayoutContent2.Children.Remove(objGridContent2);

			objGridContent2 = new Grid()
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			// Row 0 holds the 40-unit header and row 1 holds the 2-unit separator, so data rows
			// start at index 2.
			objGridContent2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40, GridUnitType.Absolute) });
			objGridContent2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Absolute) });

			// Five fixed-width columns are always created, whatever the column count, and the
			// trailing star column takes up the remaining width.
			objGridContent2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblWidthPhotoSD, GridUnitType.Absolute) });
			objGridContent2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblWidthPhotoSD, GridUnitType.Absolute) });
			objGridContent2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblWidthPhotoSD, GridUnitType.Absolute) });
			objGridContent2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblWidthPhotoSD, GridUnitType.Absolute) });
			objGridContent2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(dblWidthPhotoSD, GridUnitType.Absolute) });
			objGridContent2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			objGridContent2.BackgroundColor = UserInterface.objColorGrid;
			objGridContent2.RowSpacing = dblPadding2;
			objGridContent2.ColumnSpacing = dblPadding2;
			objGridContent2.Padding = new Thickness(0, 0, 5, 0);

			// Add Rows
			for (int i = 1; i <= intRows; i++)
				objGridContent2.RowDefinitions.Add(new RowDefinition { Height = new GridLength(dblHeightPhotoHD, GridUnitType.Absolute) });

			// This header text shows only until the end of the method, where the label text is
			// replaced with the filter text and the entry count.
			if (btnFilter1.Text != strShowAll1)
				strHeader = btnFilter1.Text;
			else
				strHeader = strShowAll2;

			// intRow is shared state outside this method; it is reset so the header lands in row 0
			// and then advanced as rows fill.
			intRow = 0;

			// Add Column Header
			lblHeader2 = UserInterface.CreateLabelHeader(strHeader, true);
			lblHeader2.TextColor = UserInterface.objColorDralaVioDark;
			// The header spans as many columns as the layout uses, which mirrors the column choice
			// made above.
			if (ColumnLayout == strColumnLayout1I)
				objGridContent2.Children.Add(lblHeader2, 0, 1, intRow, intRow + 1);
			else if (ColumnLayout == strColumnLayout2I)
				objGridContent2.Children.Add(lblHeader2, 0, 2, intRow, intRow + 1);
			else if (ColumnLayout == strColumnLayout3I || ColumnLayout == strColumnLayout3T)
				objGridContent2.Children.Add(lblHeader2, 0, 3, intRow, intRow + 1);
			else if (ColumnLayout == strColumnLayout4T)
				objGridContent2.Children.Add(lblHeader2, 0, 4, intRow, intRow + 1);
			else
				objGridContent2.Children.Add(lblHeader2, 0, 5, intRow, intRow + 1);
			intRow++;

			// The separator spans the same columns as the header and sits in the 2-unit row.
			boxview = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);
			if (ColumnLayout == strColumnLayout1I)
				objGridContent2.Children.Add(boxview, 0, 1, intRow, intRow + 1);
			else if (ColumnLayout == strColumnLayout2I)
				objGridContent2.Children.Add(boxview, 0, 2, intRow, intRow + 1);
			else if (ColumnLayout == strColumnLayout3I || ColumnLayout == strColumnLayout3T)
				objGridContent2.Children.Add(boxview, 0, 3, intRow, intRow + 1);
			else if (ColumnLayout == strColumnLayout4T)
				objGridContent2.Children.Add(boxview, 0, 4, intRow, intRow + 1);
			else
				objGridContent2.Children.Add(boxview, 0, 5, intRow, intRow + 1);
			intRow++;

			// Add Data
			intColumn = 0;
			// All six lists are recreated on each call, but only the "2" lists are filled here;
			// the "3" lists are left empty before objGrid3_Fill is called.
			lstPictureFrame2 = new List<FrameEx>();
			lstPictureFrame3 = new List<FrameEx>();
			lstClassification2 = new List<LabelEx>();
			lstClassification3 = new List<LabelEx>();
			lstBackground2 = new List<LabelEx>();
			lstBackground3 = new List<LabelEx>();
			foreach (Access.Entities.EntityLookupClassification2IXDAZO objLookup in objList)
			{
				strText = objLookup.Classification2;
				// When ShowFullRates is off, an entry appears only if it has data or PI data for
				// the current first filter.
				if (ShowFullRates) blnAddRecord = true;
				else blnAddRecord = objModule.HasDataForClassification2(btnFilter1.Text, strText) || objModule.HasDataPIForClassification2(btnFilter1.Text, strText);

				if (blnAddRecord)
				{
					// This counts every placed entry, whether it becomes a picture tile or a text
					// tile.
					intPIsActive++;
					if (ShowFullRates)
					{
						// In full mode the first count adds rates and attributes and the second
						// adds data and PI data; otherwise only the data count is shown.
						intCountRate = objModule.CountLookupRateIXDAZO(btnFilter1.Text, strText) + objModule.CountLookupAttributeIXDAZO(btnFilter1.Text, strText);
						intCountRateWork = objModule.CountDataForClassification2(btnFilter1.Text, strText) + objModule.CountDataPIForClassification2(btnFilter1.Text, strText);
					}
					else
					{
						intCountRate = 0;
						intCountRateWork = objModule.CountDataForClassification2(btnFilter1.Text, strText);
					}



					// blnAddRecord is reused from here on to mean "show a picture": T layouts
					// always use text tiles, and the other layouts use a picture only when a
					// matching asset exists.
					if (ColumnLayout == strColumnLayout3T || ColumnLayout == strColumnLayout4T || ColumnLayout == strColumnLayout5T)
						blnAddRecord = false;
					else
					{
						// The .jpg asset is tried first and the .png second; a zero-length read
						// means the asset is missing.
						strFilter = General.FilenameFriendlyText(strText);
						strFileName = "Category2_" + strFilter + ".jpg";
						int intLength = UserInterface.ReadAsset(strFileName).Length;
						if (intLength == 0)
						{
							strFileName = "Category2_" + strFilter + ".png";
							intLength = UserInterface.ReadAsset(strFileName).Length;
						}
						blnAddRecord = intLength > 0;
					}


					// Examples: full mode with work gives "Name\n(4) (R=2)", full mode without
					// work gives "Name\n(4)", and otherwise "Name\n(3)" shows the data count.
					if (ShowFullRates && intCountRateWork > 0) strText2 = strText + "\n(" + intCountRate.ToString() + ") (R=" + intCountRateWork.ToString() + ")";
					else if (ShowFullRates && intCountRateWork == 0) strText2 = strText + "\n(" + intCountRate.ToString() + ")";
					else strText2 = strText + "\n(" + intCountRateWork.ToString() + ")";
					if (blnAddRecord)
					{
						// A picture tile stacks three views in the same cell: the framed image, a
						// shadow label, and a foreground label.
						imgPicture = new ImageEx();
						imgPicture.Source = ImageSource.FromFile(strFileName);
						imgPicture.Description = strText;

						// Add Picture Frame
						frameEx = UserInterface.CreatePictureFrame(ref imgPicture, 0);

						// Frame Highlight
						if (strText.ToUpper() == strSelected.ToUpper())
							frameEx.BackgroundColor = UserInterface.objColorFrameSelected;
						else if (ShowFullRates && intCountRateWork > 0)
							frameEx.BackgroundColor = UserInterface.objColorFrameHighlighted;

						// The frame carries the entry's text, counts, file name and cell position
						// so that other code can read them back from the list.
						frameEx.Description = strText;
						frameEx.Description2 = strText2;
						frameEx.ItemCountRate = intCountRate;
						frameEx.ItemCountWork = intCountRateWork;
						frameEx.FileName = strFileName;
						frameEx.Col = intColumn;
						frameEx.Row = intRow;
						frameEx.WidthRequest = dblWidthPhotoSD;
						frameEx.HeightRequest = dblHeightPhotoHD;
						frameEx.Padding = new Thickness(dblPadding, dblPadding, dblPadding, dblPadding);
						objGridContent2.Children.Add(frameEx, intColumn, intRow);

						// First Label Background
						lblText2 = UserInterface.CreateLabelEx(strText2, true);
						lblText2.Description = strText;
						lblText2.Col = intColumn;
						lblText2.Row = intRow;
						lblText2.FontSize = dblFontSize;
						lblText2.FontAttributes = FontAttributes.Bold;
						lblText2.TextColor = UserInterface.objColorGrid;
						lblText2.HorizontalTextAlignment = TextAlignment.Center;
						lblText2.VerticalTextAlignment = TextAlignment.Center;
						lblText2.WidthRequest = dblWidthPhotoSD;
						lblText2.HeightRequest = dblHeightPhotoHD;
						// This label is drawn in the grid colour and offset by one unit, so it
						// shows as a shadow behind the foreground label added next.
						lblText2.TranslationX = 1;
						lblText2.TranslationY = 1;
						objGridContent2.Children.Add(lblText2, intColumn, intRow);

						// Second Label Foreground
						lblText = UserInterface.CreateLabelEx(strText2, true);
						lblText.Description = strText;
						lblText.Col = intColumn;
						lblText.Row = intRow;
						lblText.FontSize = dblFontSize;
						lblText.FontAttributes = FontAttributes.Bold;
						lblText.TextColor = UserInterface.objColorFgTitle;
						lblText.HorizontalTextAlignment = TextAlignment.Center;
						lblText.VerticalTextAlignment = TextAlignment.Center;
						lblText.WidthRequest = dblWidthPhotoSD;
						lblText.HeightRequest = dblHeightPhotoHD;
						objGridContent2.Children.Add(lblText, intColumn, intRow);
					}
					else
					{
						// A text tile puts a single label inside a plain frame. Bold is dropped
						// for 4T and 5T, and the background is the selected colour when this entry
						// matches the selection, otherwise it alternates by blnAlt2.
						lblText = UserInterface.CreateLabelEx(strText2, true);
						lblText.Description = strText;
						lblText.Col = intColumn;
						lblText.Row = intRow;
						lblText.FontSize = dblFontSize;
						if (ColumnLayout != strColumnLayout4T &&
							ColumnLayout != strColumnLayout5T)
							lblText.FontAttributes = FontAttributes.Bold;
						// Selection takes precedence over the alternating row colour.
						if (strText.ToUpper() == strSelected.ToUpper())
							lblText.BackgroundColor = UserInterface.objColorOverlaySelected;
						else if (blnAlt2)
							lblText.BackgroundColor = UserInterface.objColorBgRowAlt;
						else
							lblText.BackgroundColor = UserInterface.objColorGrid;

						lblText.HorizontalTextAlignment = TextAlignment.Center;
						lblText.VerticalTextAlignment = TextAlignment.Center;
						lblText.WidthRequest = dblWidthPhotoSD;
						lblText.HeightRequest = dblHeightPhotoHD;

						// Add Frame
						frameEx = UserInterface.CreateFrame();

						// Frame Highlighting
						if (strText.ToUpper() == strSelected.ToUpper())
							frameEx.BackgroundColor = UserInterface.objColorFrameSelected;
						else if (ShowFullRates && intCountRateWork > 0)
							frameEx.BackgroundColor = UserInterface.objColorFrameHighlighted;

						// Save Values to frame
						frameEx.Description = strText;
						frameEx.Description2 = strText2;
						frameEx.ItemCountRate = intCountRate;
						frameEx.ItemCountWork = intCountRateWork;
						frameEx.FileName = "";
						frameEx.Col = intColumn;
						frameEx.Row = intRow;
						frameEx.WidthRequest = dblWidthPhotoSD;
						frameEx.HeightRequest = dblHeightPhotoHD;
						frameEx.Padding = new Thickness(dblPadding, dblPadding, dblPadding, dblPadding);
						frameEx.Content = lblText;
						objGridContent2.Children.Add(frameEx, intColumn, intRow);
						// This label is never added to the grid; it exists so that lstBackground2
						// gets one entry per tile and stays aligned with the other two lists.
						lblText2 = UserInterface.CreateLabelEx(strText2, true);
					}

					// Gesture Recognizers
					if (blnAddRecord)
					{
						// Picture tiles respond to taps on both the image and the label, while
						// text tiles respond only through the label.
						objTapGestureRec = new TapGestureRecognizer();
						objTapGestureRec.Tapped += OnImage2_Tapped;
						imgPicture.GestureRecognizers.Add(objTapGestureRec);

						objTapGestureRec = new TapGestureRecognizer();
						objTapGestureRec.Tapped += OnLabel2_Tapped;
						lblText.GestureRecognizers.Add(objTapGestureRec);
					}
					else
					{
						objTapGestureRec = new TapGestureRecognizer();
						objTapGestureRec.Tapped += OnLabel2_Tapped;
						lblText.GestureRecognizers.Add(objTapGestureRec);
					}

					// The three lists gain exactly one item per placed entry, so a given index
					// refers to the same tile in each list.
					lstPictureFrame2.Add(frameEx);
					lstClassification2.Add(lblText);
					lstBackground2.Add(lblText2);

					// next item
					blnAlt2 = !blnAlt2;
					// Wrap example: with 3 columns, placing an entry in column 2 moves the next
					// entry to column 0 of the next row.
					intColumn++;
					if (intColumn > intLastColumn)
					{
						intRow++;
						intColumn = 0;
					}
				}
			}

			// The new grid is attached and the view is scrolled to the top; the scroll call is not
			// awaited.
			if (bInitialized)
			{
				objStackLayoutContent2.Children.Add(objGridContent2);
				objScrollViewContent2.ScrollToAsync(0, 0, false);
			}
			// This replaces the header text set earlier with the filter text and the number of
			// entries placed.
			lblHeader2.Text = btnFilter1.Text + " (" + intPIsActive.ToString() + " Sub-Categories)";
			bool retval = intPIsActive > 1;
			btnNav2.IsEnabled = retval;

			// The third grid is refilled on every call, before the result is returned.
			objGrid3_Fill();
			return retval;
		}
	}
}
