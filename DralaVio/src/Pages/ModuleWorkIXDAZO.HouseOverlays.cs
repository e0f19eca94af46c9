/*
 * Draws coloured boxes over a house picture and builds the category tile grid for this page.
 * LoadHouseOverlays parses a pipe-delimited asset into BoxViewEx boxes, places them all in one
 * cell of objGridHouse and keeps them in lstOverlay. swShowHouseOverlays_Toggled later walks
 * lstOverlay to recolour or hide those boxes. Both methods get their colours from GetOverlayColor,
 * which returns Transparent while the show switch is off. objGrid1_Fill rebuilds objGridContent1
 * with one tile per classification, resets the shared tile lists and then calls objGrid2_Fill.
 * Both builders compare Width with Height to pick portrait or landscape sizes, so their output
 * depends on the page size at call time.
 */
using System;
using System.Collections;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;
using System.Collections.Generic;

using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.Core.Modules;

namespace DralaVio.Pages
{
	public partial class ModuleWorkIXDAZOPage : ContentPage
	{
    /// <summary>
    /// Rebuilds the house overlay boxes from the asset HouseIXDAZOOverlays.txt, one box per data line.
    /// The first line of the asset is skipped as a header, and only lines ending in a newline are
    /// read, so a final line without one is ignored.
    /// </summary>
    protected void LoadHouseOverlays()
    {
      BoxViewEx objBoxViewEx = null;
      string strData;
      string strValue;
      bool bFound = false;
      int intPos = 0;
      int intPos2;
      int intLen;
      // Starting at -2 means the first two lines of the asset are stepped over but not parsed. The
      // parse block runs only once intIndex reaches 0, so boxes come from the third line onward.
      int intIndex = -2;
      int intItem;
      bool bItemFound;
      int intItemPos = 0;
      int intItemPos2;
      int intItemLen;
      string strItem;
      string strName = "";
      string strLocked = "N";
      string strFilter = "";
      string strDescription = "Silver";
      Color objColorItem = Color.Silver;
      double dblWidthItem = 0;
      double dblHeightItem = 0;
      // 9999 marks a translation that was never read from the line. A box is created only when
      // both translations differ from it.
      double dblTranslationX = 9999;
      double dblTranslationY = 9999;
      double dblRotation = 0;
      double dblRotationX = 0;
      double dblAnchorX = 0.5;
      double dblRotationY = 0;
      double dblAnchorY = 0.5;
      double dblScaleFactor;

      // Overlay sizes and offsets in the asset are in landscape units. Portrait scales every
      // numeric field except the anchors, rotations included, by dblScaleFactorHousePortrait.
      if (this.Width > this.Height)
        dblScaleFactor = 1;
      else
        dblScaleFactor = dblScaleFactorHousePortrait;

      // Old boxes are removed from the grid before the list is replaced. Without this, each reload
      // would stack another set of boxes over the house.
      foreach (BoxViewEx objBoxViewEx1 in this.lstOverlay)
      {
        objGridHouse.Children.Remove(objBoxViewEx1);
      }

      this.lstOverlay = new List<BoxViewEx>();

      strData = UserInterface.ReadAsset("HouseIXDAZOOverlays.txt");
      // intRow is a page field that objGrid1_Fill also uses. Here it is 0, so every box goes into
      // row 0, column 0 of objGridHouse and is positioned only by its translations.
      intRow = 0;

      while (!(bFound))
      {
        // Each pass looks for the next line end starting at intPos. When none is found the loop
        // stops, so text after the last newline is never parsed. The next search begins one
        // character past the start of the found newline.
        intPos2 = strData.IndexOf(System.Environment.NewLine, intPos);

        if (intPos2 >= 0)
        {
          intLen = intPos2 - intPos;
          strItem = strData.Substring(intPos, intLen);

          if (intIndex >= 0)
          {
            // Every field is reset for each line. This keeps values from the previous line out of
            // a line that has fewer fields.
            intItem = 1;
            bItemFound = false;
            intItemPos = 0;
            strName = "";
            strLocked = "N";
            strFilter = "";
            strDescription = "Silver";
            objColorItem = Color.Silver;
            dblWidthItem = 0;
            dblHeightItem = 0;
            dblTranslationX = 9999;
            dblTranslationY = 9999;
            dblRotation = 0;
            dblRotationX = 0;
            dblAnchorX = 0.5;
            dblRotationY = 0;
            dblAnchorY = 0.5;

            while (!(bItemFound))
            {
              // Fields are separated by '|'. When no further separator exists but text remains,
              // the end is set to the last index, so the field stops before the line's last
              // character. A line ending in '|' therefore reads every field whole. For example,
              // 'Roof|Y|Roof|Blue|120|80|10|20|' yields eight fields, and then IndexOf returns -1
              // at the end of the line.
              intItemPos2 = strItem.IndexOf("|", intItemPos);

              if ((intItemPos2 <= 0) && (intItemPos < strItem.Length)) //Last item
                intItemPos2 = strItem.Length - 1;

              // An end position of -1 (or 0) ends this line's fields. That happens once intItemPos
              // has passed the last separator and reached the end of the line.
              if (intItemPos2 > 0)
              {
                intItemLen = intItemPos2 - intItemPos;
                strValue = strItem.Substring(intItemPos, intItemLen);

                if (intItem == 1)
                  strName = strValue;
                else if (intItem == 2)
                  strLocked = strValue;
                else if (intItem == 3)
                  strFilter = strValue;
                else if (intItem == 4)
                {
                  strDescription = strValue;

                  // An empty colour field falls back to Silver, so the description test further
                  // down still passes.
                  if (strDescription == "")
                    strDescription = "Silver"; //Default

                  // The colour is resolved now, so a box built while the switch is off gets
                  // Transparent. The Description stored on the box lets the toggle handler resolve
                  // the colour again later.
                  objColorItem = this.GetOverlayColor(strDescription);
                }
                else if (intItem == 5)
                  dblWidthItem = General.RoundUp((Convert.ToDouble(strValue) * dblScaleFactor), 0);
                else if (intItem == 6)
                  dblHeightItem = General.RoundUp((Convert.ToDouble(strValue) * dblScaleFactor), 0);
                else if (intItem == 7)
                  dblTranslationX = General.RoundUp((Convert.ToDouble(strValue) * dblScaleFactor), 0);
                else if (intItem == 8)
                  dblTranslationY = General.RoundUp((Convert.ToDouble(strValue) * dblScaleFactor), 0);
                else if (intItem == 9)
                  dblRotation = General.RoundUp((Convert.ToDouble(strValue) * dblScaleFactor), 0);
                else if (intItem == 10)
                  dblRotationX = General.RoundUp((Convert.ToDouble(strValue) * dblScaleFactor), 0);
                else if (intItem == 11)
                  dblAnchorX = Convert.ToDouble(strValue);
                else if (intItem == 12)
                  dblRotationY = General.RoundUp((Convert.ToDouble(strValue) * dblScaleFactor), 0);
                else if (intItem == 13)
                  dblAnchorY = Convert.ToDouble(strValue);

                // Moving one past the separator starts the next field. intItem counts fields from
                // 1.
                intItemPos = intItemPos2 + 1;
                intItem++;
              }
              else
                bItemFound = true;
            } //bItemFound

            // A box needs a name, a locked flag of exactly 'Y', a filter, a positive width and
            // height, and both translations. A line failing any test is skipped without notice;
            // for example, a line with 'N' in field 2 adds nothing.
            if ((strName != "") && (strLocked == "Y") && (strFilter != "") && (strDescription != "") && (dblWidthItem > 0) && (dblHeightItem > 0) && (dblTranslationX != 9999) && (dblTranslationY != 9999))
            {
              objBoxViewEx = new BoxViewEx();

              objBoxViewEx.Name = strName;
              objBoxViewEx.Filter = strFilter;
              objBoxViewEx.Description = strDescription;
              objBoxViewEx.BackgroundColor = objColorItem;

              objBoxViewEx.HorizontalOptions = LayoutOptions.Start;
              objBoxViewEx.VerticalOptions = LayoutOptions.Start;
              objBoxViewEx.WidthRequest = dblWidthItem;
              objBoxViewEx.HeightRequest = dblHeightItem;
              objBoxViewEx.TranslationX = dblTranslationX;
              objBoxViewEx.TranslationY = dblTranslationY;
              // Zero or negative values keep the default rotation. Each anchor is set only
              // together with its matching axis rotation, so field 11 has no effect unless field
              // 10 is positive.
              if (dblRotation > 0)
                objBoxViewEx.Rotation = dblRotation;
              if (dblRotationX > 0)
              {
                objBoxViewEx.RotationX = dblRotationX;
                objBoxViewEx.AnchorX = dblAnchorX;
              }
              if (dblRotationY > 0)
              {
                objBoxViewEx.RotationY = dblRotationY;
                objBoxViewEx.AnchorY = dblAnchorY;
              }

              // In STAGE 4, a box whose filter has no data from the module is given the disabled
              // colour and disabled. Because it is disabled, it also gets no tap recognizer below.
              if ((General.ProjectMode == "STAGE 4") && !(objModule.HasDataForClassification1(strFilter)))
              {
                objBoxViewEx.BackgroundColor = UserInterface.objColorOverlayDisabled;
                objBoxViewEx.IsEnabled = false;
              }

              // Matching by name carries the selection across a reload by moving the stored
              // reference to the new box. The selected colour is applied after the disabled
              // colour, so it also shows on a disabled box.
              if ((this.objSelectedOverlay != null) && (this.objSelectedOverlay.Name == strName))
              {
                objBoxViewEx.BackgroundColor = UserInterface.objColorOverlaySelected;
                objBoxViewEx.Opacity = dblOpacitySelected;
                this.objSelectedOverlay = objBoxViewEx;
              }

              // Start alignment pins each box to the top-left of the shared cell, so TranslationX
              // and TranslationY act as offsets from that corner.
              objGridHouse.Children.Add(objBoxViewEx, 0, intRow);
              this.lstOverlay.Add(objBoxViewEx);

              if (objBoxViewEx.IsEnabled)
              {
                // Each enabled box gets its own recognizer wired to imgHouseOverlay_Clicked.
                // objTap is overwritten on every box, so afterwards it holds only the last one.
                this.objTap = new TapGestureRecognizer();
                this.objTap.Tapped += imgHouseOverlay_Clicked;
                objBoxViewEx.GestureRecognizers.Add(this.objTap);
              }
            }
          }

          intIndex++;
          intPos = intPos2 + 1;
        }
        else
          bFound = true;
      } //bFound
    }

    /// <summary>
    /// Enabled boxes have their stored Description resolved again. With the switch on they get the
    /// mapped colour at dblOpacitySemi; with it off they get Transparent at opacity 0. Disabled
    /// boxes keep the disabled colour at semi opacity in both states. An enabled box that was
    /// showing the selected colour loses it and returns to its mapped colour.
    /// </summary>
    protected void swShowHouseOverlays_Toggled(object sender, ToggledEventArgs e)
    {
      bool bToggled = this.swShowHouseOverlays.IsToggled;
      string strDescription;

      foreach (BoxViewEx objBoxViewEx1 in this.lstOverlay)
      {
        if (objBoxViewEx1.IsEnabled)
        {
          strDescription = objBoxViewEx1.Description;
          objBoxViewEx1.BackgroundColor = this.GetOverlayColor(strDescription);

          if (bToggled)
            objBoxViewEx1.Opacity = dblOpacitySemi;
          else
            objBoxViewEx1.Opacity = 0;
        }
        else
        {
          objBoxViewEx1.BackgroundColor = UserInterface.objColorOverlayDisabled;
          objBoxViewEx1.Opacity = dblOpacitySemi;
        }
      }
    }

    /// <summary>
    /// Maps a colour name to a Color, but only while swShowHouseOverlays is on; otherwise every
    /// input returns Transparent. Names match case-sensitively, so 'blue' falls through to Silver.
    /// A value starting with '#' is passed to Color.FromHex, and any other unknown name also gives
    /// Silver. With the switch on, a null name reaches StartsWith and throws.
    /// </summary>
    protected Color GetOverlayColor(string strColor)
    {
      Color objColor = Color.Transparent;

      if (this.swShowHouseOverlays.IsToggled)
      {
        if (strColor == "Black")
          objColor = Color.Black;
        else if (strColor == "Gray")
          objColor = Color.Gray;
        else if (strColor == "Silver")
          objColor = Color.Silver;
        else if (strColor == "Platinum")
          objColor = Color.FromHex("#E5E4E2");
        else if (strColor == "White")
          objColor = Color.White;
        else if (strColor == "Navy")
          objColor = Color.Navy;
        else if (strColor == "Blue")
          objColor = Color.Blue;
        else if (strColor == "DodgerBlue")
          objColor = Color.FromHex("#1589FF");
        else if (strColor == "DeepSkyBlue")
          objColor = Color.FromHex("#3BB9FF");
        else if (strColor == "Aqua")
          objColor = Color.Aqua;
        else if (strColor == "Indigo")
          objColor = Color.FromHex("#4B0082");
        else if (strColor == "Purple")
          objColor = Color.Purple;
        else if (strColor == "Fuchsia")
          objColor = Color.Fuchsia;
        else if (strColor == "Sepia")
          objColor = Color.FromHex("#7F462C");
        else if (strColor == "Firebrick")
          objColor = Color.FromHex("#800517");
        else if (strColor == "Maroon")
          objColor = Color.Maroon;
        else if (strColor == "Red")
          objColor = Color.Red;
        else if (strColor == "Crimson")
          objColor = Color.FromHex("#E238EC");
        else if (strColor == "PumpkinOrange")
          objColor = Color.FromHex("#F87217");
        else if (strColor == "Orange")
          objColor = Color.Orange;
        else if (strColor == "Pink")
          objColor = Color.Pink;
        else if (strColor == "Teal")
          objColor = Color.Teal;
        else if (strColor == "Olive")
          objColor = Color.Olive;
        else if (strColor == "Green")
          objColor = Color.Green;
        else if (strColor == "Lime")
          objColor = Color.Lime;
        else if (strColor == "Chartreuse")
          objColor = Color.FromHex("#8AFB17");
        else if (strColor == "Yellow")
          objColor = Color.Yellow;
        else if (strColor.StartsWith("#"))
          objColor = Color.FromHex(strColor);
        else
          objColor = Color.Silver; //Default
      }

      return objColor;
    }

    /// <summary>
    /// Rebuilds objGridContent1 as a header row, a separator row and one tile per shown
    /// classification, filled left to right and wrapping after column intColumn. It returns true
    /// only when more than one classification is shown, and it calls objGrid2_Fill before
    /// returning.
    /// </summary>
    protected bool objGrid1_Fill()
    {
      LabelEx objBackground = null;
      LabelEx objLabel = null;
      ImageEx objImage = null;
      FrameEx objFrame;
      BoxView objSeparatorHorizontal;
      TapGestureRecognizer objTap;
      IList<EntityLookupClassification1IXDAZO> lstClassificationFilter = objModule.FindLookupClassification1IXDAZOList();
      // This is the current filter text. Any tile whose classification equals it, ignoring case,
      // is drawn as selected.
      string strClassification1Filter = btnFilter1.Text;
      string strData;
      string strClassification1;
      string strDescription;
      string strFile = "";
      string strFilePNG;
      bool bImageAvailable;
      int intLen;
      int intColumnSpan;
      int intRowSpan;
      // Inner padding for each tile frame.
      double dblLogo = 5;
      bool bPortrait;
      bool bActiveRow = false;
      int intColumn;
      int intCol;
      int intRateCount;
      int intItemCount;
      bool bClassification1;
      double dblFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
      double dblGridSpacing;
      double dblPhotoHeight;
      double dblPhotoWidth;
      int intClassification1Cnt = 0;

      if (this.Width > this.Height)
      {
        bPortrait = false; //Landscape
        dblGridSpacing = 10;
      }
      else
      {
        bPortrait = true;
        dblGridSpacing = 5;
      }

      // The layout sets the number of tile columns (intColumnSpan), the last column index
      // (intColumn = span - 1), the tile size and the font size. Any layout not matched above,
      // strColumnLayout5T included, gets five columns and the Small font. The 3- and 4-column
      // layouts keep the Medium size set at declaration.
      if (this.ColumnLayout == strColumnLayout1I)
      {
        intColumnSpan = 1;
        intColumn = 0;
        dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

        if (bPortrait)
        {
          dblPhotoHeight = 360;
          dblPhotoWidth = dblWidthPhoto_1Col_Portrait;
        }
        else
        {
          dblPhotoHeight = dblHeightPhoto_1Col_Landscape;
          dblPhotoWidth = dblWidthPhoto_1Col_Landscape;
        }
      }
      else if (this.ColumnLayout == strColumnLayout2I)
      {
        intColumnSpan = 2;
        intColumn = 1;
        dblFontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));

        if (bPortrait)
        {
          dblPhotoHeight = 177;
          dblPhotoWidth = 236;
        }
        else
        {
          dblPhotoHeight = dblHeightPhoto_2Col_Landscape;
          dblPhotoWidth = 360;
        }
      }
      else if ((this.ColumnLayout == strColumnLayout3I) || (this.ColumnLayout == strColumnLayout3T))
      {
        intColumnSpan = 3;
        intColumn = 2;

        if (bPortrait)
        {
          dblPhotoHeight = dblHeightPhoto_3Col_Portrait;
          dblPhotoWidth = dblWidthPhoto_3Col_Portrait;
        }
        else
        {
          dblPhotoHeight = 177;
          dblPhotoWidth = 236;
        }
      }
      else if (this.ColumnLayout == strColumnLayout4T)
      {
        intColumnSpan = 4;
        intColumn = 3;

        if (bPortrait)
        {
          dblPhotoHeight = dblHeightPhoto_4Col_Portrait;
          dblPhotoWidth = dblWidthPhoto_4Col_Portrait;
        }
        else
        {
          dblPhotoHeight = dblHeightPhoto_4Col_Landscape;
          dblPhotoWidth = dblWidthPhoto_4Col_Landscape;
        }
      }
      else
      {
        intColumnSpan = 5;
        intColumn = 4;
        dblFontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

        if (bPortrait)
        {
          dblPhotoHeight = dblHeightPhoto_5Col_Portrait;
          dblPhotoWidth = dblWidthPhoto_5Col_Portrait;
        }
        else
        {
          dblPhotoHeight = dblHeightPhoto_5Col_Landscape;
          dblPhotoWidth = dblWidthPhoto_5Col_Landscape;
        }
      }

      // The row count is rounded up: 7 lookups in 3 columns give 7 / 3 = 2, plus 1 for the
      // remainder, so 3 tile rows. The count covers every lookup entry, including entries skipped
      // later for lacking data, so trailing rows can stay empty but still take their height.
      intRowSpan = (lstClassificationFilter.Count / intColumnSpan);

      if ((lstClassificationFilter.Count % intColumnSpan) > 0)
        intRowSpan = intRowSpan + 1;

      // On a rebuild, the old grid is taken off the stack layout before the field is replaced. On
      // the first call it is neither removed nor added here.
      if (bInitialized)
        objStackLayoutContent1.Children.Remove(objGridContent1);

      // Five fixed-width columns are always defined, whatever the layout, with a star column
      // taking the leftover width. Layouts with fewer columns leave the extra fixed columns empty.
      objGridContent1 = new Grid
      {
        VerticalOptions = LayoutOptions.FillAndExpand,
        HorizontalOptions = LayoutOptions.FillAndExpand,

        RowDefinitions = {
          new RowDefinition { Height = new GridLength (40, GridUnitType.Absolute) }, //Title
          new RowDefinition { Height = new GridLength (2, GridUnitType.Absolute) } //Separator
        },

        ColumnDefinitions = {
          new ColumnDefinition { Width = new GridLength (dblPhotoWidth, GridUnitType.Absolute) },
          new ColumnDefinition { Width = new GridLength (dblPhotoWidth, GridUnitType.Absolute) },
          new ColumnDefinition { Width = new GridLength (dblPhotoWidth, GridUnitType.Absolute) },
          new ColumnDefinition { Width = new GridLength (dblPhotoWidth, GridUnitType.Absolute) },
          new ColumnDefinition { Width = new GridLength (dblPhotoWidth, GridUnitType.Absolute) },
          new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) } //Extra space at right
        }
      };

      objGridContent1.BackgroundColor = UserInterface.objColorGrid;
      objGridContent1.RowSpacing = dblGridSpacing;
      objGridContent1.ColumnSpacing = dblGridSpacing;
      objGridContent1.Padding = new Thickness(0, 0, 5, 0);

      // Photo rows follow the 40-unit title row and the 2-unit separator row.
      for (int intLoop = 1; intLoop <= intRowSpan; intLoop++)
      {
        objGridContent1.RowDefinitions.Add(new RowDefinition { Height = new GridLength(dblPhotoHeight, GridUnitType.Absolute) }); //Default for row
      }

      strData = "Complete Dwelling";
      // intRow tracks the grid row: 0 for the header, 1 for the separator and 2 for the first row
      // of tiles.
      intRow = 0;

      lblHeader1 = UserInterface.CreateLabelHeader(strData, true);
      lblHeader1.TextColor = UserInterface.objColorDralaVioDark;

      // The header and the separator each span as many columns as the layout uses.
      if (this.ColumnLayout == strColumnLayout1I)
        objGridContent1.Children.Add(lblHeader1, 0, 1, intRow, intRow + 1);
      else if (this.ColumnLayout == strColumnLayout2I)
        objGridContent1.Children.Add(lblHeader1, 0, 2, intRow, intRow + 1);
      else if ((this.ColumnLayout == strColumnLayout3I) || (this.ColumnLayout == strColumnLayout3T))
        objGridContent1.Children.Add(lblHeader1, 0, 3, intRow, intRow + 1);
      else if (this.ColumnLayout == strColumnLayout4T)
        objGridContent1.Children.Add(lblHeader1, 0, 4, intRow, intRow + 1);
      else
        objGridContent1.Children.Add(lblHeader1, 0, 5, intRow, intRow + 1);

      intRow++;
      objSeparatorHorizontal = UserInterface.CreateSeparatorHorizontal(UserInterface.objColorSeparatorBright, 2);

      if (this.ColumnLayout == strColumnLayout1I)
        objGridContent1.Children.Add(objSeparatorHorizontal, 0, 1, intRow, intRow + 1);
      else if (this.ColumnLayout == strColumnLayout2I)
        objGridContent1.Children.Add(objSeparatorHorizontal, 0, 2, intRow, intRow + 1);
      else if ((this.ColumnLayout == strColumnLayout3I) || (this.ColumnLayout == strColumnLayout3T))
        objGridContent1.Children.Add(objSeparatorHorizontal, 0, 3, intRow, intRow + 1);
      else if (this.ColumnLayout == strColumnLayout4T)
        objGridContent1.Children.Add(objSeparatorHorizontal, 0, 4, intRow, intRow + 1);
      else
        objGridContent1.Children.Add(objSeparatorHorizontal, 0, 5, intRow, intRow + 1);

      intRow++;

      intCol = 0;
      // All tile lists are replaced on every fill. Tiles are appended to the set-1 lists in
      // display order, and the set-2 and set-3 lists are only emptied here.
      this.lstPictureFrame1 = new List<FrameEx>();
      this.lstPictureFrame2 = new List<FrameEx>();
      this.lstPictureFrame3 = new List<FrameEx>();
      this.lstClassification1 = new List<LabelEx>();
      this.lstClassification2 = new List<LabelEx>();
      this.lstClassification3 = new List<LabelEx>();
      this.lstBackground1 = new List<LabelEx>();
      this.lstBackground2 = new List<LabelEx>();
      this.lstBackground3 = new List<LabelEx>();

      foreach (EntityLookupClassification1IXDAZO item in lstClassificationFilter)
      {
        strClassification1 = item.Classification1;
        
        // With ShowFullRates, every lookup entry gets a tile. Otherwise only entries with data or
        // PI data in the module get one.
        if (this.ShowFullRates)
          bClassification1 = true;
        else
          bClassification1 = ((objModule.HasDataForClassification1(strClassification1)) || (objModule.HasDataPIForClassification1(strClassification1)));

        if (bClassification1)
        {
          intClassification1Cnt++;

          if (this.ShowFullRates)
          {
            // The rate count adds lookup rates and attributes, and the item count adds data and PI
            // records. Without ShowFullRates only the item count is computed.
            intRateCount = objModule.CountLookupRateIXDAZO(strClassification1) + objModule.CountLookupAttributeIXDAZO(strClassification1);
            intItemCount = objModule.CountDataForClassification1(strClassification1) + objModule.CountDataPIForClassification1(strClassification1);
          }
          else
          {
            intRateCount = 0;
            intItemCount = objModule.CountDataForClassification1(strClassification1) + objModule.CountDataPIForClassification1(strClassification1);
          }

          // Text-only layouts never look for a photo. The other layouts try Category1_<name>.jpg,
          // then .png, and treat a non-empty asset as present. strFile keeps the last name tried.
          if ((this.ColumnLayout == strColumnLayout3T) || (this.ColumnLayout == strColumnLayout4T) || (this.ColumnLayout == strColumnLayout5T))
            bImageAvailable = false;
          else
          {
            //Category photo
            strFilePNG = General.FilenameFriendlyText(strClassification1);

            strFile = "Category1_" + strFilePNG + ".jpg";
            intLen = UserInterface.ReadAsset(strFile).Length;

            if (intLen == 0)
            {
              strFile = "Category1_" + strFilePNG + ".png";
              intLen = UserInterface.ReadAsset(strFile).Length;
            }

            bImageAvailable = (intLen > 0);
          }

          // With ShowFullRates, 12 rates and 3 items give 'Roof\n(12) (R=3)', and with 0 items
          // just 'Roof\n(12)'. Without ShowFullRates, only the item count is shown.
          if (this.ShowFullRates && (intItemCount > 0))
            strDescription = strClassification1 + "\n(" + intRateCount.ToString() + ") (R=" + intItemCount.ToString() + ")";
          else if (this.ShowFullRates && (intItemCount == 0))
            strDescription = strClassification1 + "\n(" + intRateCount.ToString() + ")";
          else
            strDescription = strClassification1 + "\n(" + intItemCount.ToString() + ")";

          if (bImageAvailable)
          {
            // The frame, the background label and the text label share one cell and are added in
            // that order, so the text label is drawn on top. The background copy, in the grid
            // colour, is shifted by 1 in each direction behind it.
            objImage = new ImageEx
            {
              Source = ImageSource.FromFile(strFile),
              Description = strClassification1
            };

            objFrame = UserInterface.CreatePictureFrame(ref objImage, 0);

            // The selected colour takes precedence over the highlight. Full-rate tiles with at
            // least one item are highlighted.
            if (strClassification1.ToUpper() == strClassification1Filter.ToUpper())
              objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
            else if ((this.ShowFullRates) && (intItemCount > 0))
              objFrame.BackgroundColor = UserInterface.objColorFrameHighlighted;

            objFrame.Description = strClassification1;
            objFrame.Description2 = strDescription;
            objFrame.ItemCountRate = intRateCount;
            objFrame.ItemCountWork = intItemCount;
            objFrame.FileName = strFile;
            objFrame.Col = intCol;
            objFrame.Row = intRow;

            objFrame.WidthRequest = dblPhotoWidth;
            objFrame.HeightRequest = dblPhotoHeight;
            objFrame.Padding = new Thickness(dblLogo, dblLogo, dblLogo, dblLogo);
            objGridContent1.Children.Add(objFrame, intCol, intRow);
            //Background label
            objBackground = UserInterface.CreateLabelEx(strDescription, true);
            objBackground.Description = strClassification1;
            objBackground.Col = intCol;
            objBackground.Row = intRow;
            objBackground.FontSize = dblFontSize;
            objBackground.FontAttributes = FontAttributes.Bold;
            objBackground.TextColor = UserInterface.objColorGrid;
            objBackground.HorizontalTextAlignment = TextAlignment.Center;
            objBackground.VerticalTextAlignment = TextAlignment.Center;

            objBackground.WidthRequest = dblPhotoWidth;
            objBackground.HeightRequest = dblPhotoHeight;
            objBackground.TranslationX = 1;
            objBackground.TranslationY = 1;
            objGridContent1.Children.Add(objBackground, intCol, intRow);
            //Text label
            objLabel = UserInterface.CreateLabelEx(strDescription, true);
            objLabel.Description = strClassification1;
            objLabel.Col = intCol;
            objLabel.Row = intRow;
            objLabel.FontSize = dblFontSize;
            objLabel.FontAttributes = FontAttributes.Bold;
            objLabel.TextColor = UserInterface.objColorFgTitle;
            objLabel.HorizontalTextAlignment = TextAlignment.Center;
            objLabel.VerticalTextAlignment = TextAlignment.Center;

            objLabel.WidthRequest = dblPhotoWidth;
            objLabel.HeightRequest = dblPhotoHeight;
            objGridContent1.Children.Add(objLabel, intCol, intRow);
          }
          else
          {
            // Without a photo, the label sits inside a frame. Its background alternates with
            // bActiveRow, which flips after every tile rather than after every grid row.
            objLabel = UserInterface.CreateLabelEx(strDescription, true);
            objLabel.Description = strClassification1;
            objLabel.Col = intCol;
            objLabel.Row = intRow;
            objLabel.FontSize = dblFontSize;

            if ((this.ColumnLayout != strColumnLayout4T) && (this.ColumnLayout != strColumnLayout5T))
              objLabel.FontAttributes = FontAttributes.Bold;

            if (strClassification1.ToUpper() == strClassification1Filter.ToUpper())
              objLabel.BackgroundColor = UserInterface.objColorOverlaySelected;
            else if (bActiveRow)
              objLabel.BackgroundColor = UserInterface.objColorBgRowAlt;
            else
              objLabel.BackgroundColor = UserInterface.objColorGrid;

            objLabel.HorizontalTextAlignment = TextAlignment.Center;
            objLabel.VerticalTextAlignment = TextAlignment.Center;

            objLabel.WidthRequest = dblPhotoWidth;
            objLabel.HeightRequest = dblPhotoHeight;

            objFrame = UserInterface.CreateFrame();

            if (strClassification1.ToUpper() == strClassification1Filter.ToUpper())
              objFrame.BackgroundColor = UserInterface.objColorFrameSelected;
            else if ((this.ShowFullRates) && (intItemCount > 0))
              objFrame.BackgroundColor = UserInterface.objColorFrameHighlighted;

            objFrame.Description = strClassification1;
            objFrame.Description2 = strDescription;
            objFrame.ItemCountRate = intRateCount;
            objFrame.ItemCountWork = intItemCount;
            objFrame.FileName = "";
            objFrame.Col = intCol;
            objFrame.Row = intRow;

            objFrame.WidthRequest = dblPhotoWidth;
            objFrame.HeightRequest = dblPhotoHeight;
            objFrame.Padding = new Thickness(dblLogo, dblLogo, dblLogo, dblLogo);

            objFrame.Content = objLabel;
            objGridContent1.Children.Add(objFrame, intCol, intRow);

            // This background label is never added to the grid. It gives lstBackground1 an entry
            // for every tile, so that list stays index-aligned with the frame and label lists.
            objBackground = UserInterface.CreateLabelEx(strDescription, true);
          }

          // With a photo, both the image and the label covering it get tap handlers; without one,
          // only the label gets a handler.
          if (bImageAvailable)
          {
            objTap = new TapGestureRecognizer();
            objTap.Tapped += OnImage1_Tapped;
            objImage.GestureRecognizers.Add(objTap);

            objTap = new TapGestureRecognizer();
            objTap.Tapped += OnLabel1_Tapped;
            objLabel.GestureRecognizers.Add(objTap);
          }
          else
          {
            objTap = new TapGestureRecognizer();
            objTap.Tapped += OnLabel1_Tapped;
            objLabel.GestureRecognizers.Add(objTap);
          }

          this.lstPictureFrame1.Add(objFrame);
          this.lstClassification1.Add(objLabel);
          this.lstBackground1.Add(objBackground);

          bActiveRow = !(bActiveRow);
          intCol++;

          // After the last column, the next tile goes to column 0 of the next row. With three
          // columns, tiles 0, 1 and 2 fill row 2 and tile 3 starts row 3.
          if (intCol > intColumn)
          {
            intRow++;
            intCol = 0;
          }
        }
      }

      // Only a rebuild re-adds the grid and jumps the scroll view back to the top without
      // animation. The ScrollToAsync call is not awaited.
      if (bInitialized)
      {
        objStackLayoutContent1.Children.Add(objGridContent1);
        objScrollViewContent1.ScrollToAsync(0, 0, false);
      }

      // The header counts only classifications that actually received a tile.
      lblHeader1.Text = "Complete Dwelling (" + intClassification1Cnt.ToString() + " Categories)";
      // bFill is true only when at least two classifications are shown. objGrid2_Fill runs in
      // every case.
      bool bFill = (intClassification1Cnt > 1);
      this.objGrid2_Fill();

      return bFill;
    }
  }
}
