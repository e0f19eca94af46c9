/*
 * Drives a three-level drill-down of classification tiles and a house image with tappable
 * overlays. A tap on a tile or overlay reaches ApplyFilter1, 2 or 3. These store the matching
 * tile's index, frame, label and background in that level's selection fields and recolor the
 * level's tiles. They also reset the deeper filter buttons, refill the rate list and the next
 * grid, and move navigation to the right level. SelectedFrame_Refresh later reads those same
 * selection fields to step each selected tile's work count by one and rewrite its caption, so it
 * only affects levels that currently hold a selection.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SignaturePad.Forms;
using SkiaSharp;


using DralaVio.Common;

namespace DralaVio.Pages
{
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
        /// <summary>
        /// Adds or subtracts one from the work count of the selected tile at each level whose
        /// selection is set (index &gt;= 0 with frame and label not null); other levels are
        /// skipped. The count is not clamped, so decrementing from 0 gives -1. The new count goes
        /// to ItemCountWork and the caption to Description2, which the ApplyFilter scans later test
        /// for strRecordedPrefix to choose the highlighted frame colour.
        /// </summary>
        protected void SelectedFrame_Refresh (bool bIncrement)
        {
            string strDescription;
            string strText;
            int intItemCountRate;
            int intItemCountWork;
            int intIndex;

            FrameEx objFrameEx;
            LabelEx objLabelEx;

            if (intSelectedIndex1 >= 0 && objSelectedFrame1 != null && objSelectedLabel1 != null)
            {
                strDescription = objSelectedFrame1.Description;
                intItemCountRate = objSelectedFrame1.ItemCountRate;
                intItemCountWork = objSelectedFrame1.ItemCountWork;

                if (bIncrement)
                {
                    intItemCountWork += 1;
                }
                else
                {
                    intItemCountWork -= 1;
                }

                // With ShowFullRates on and Description "Roof", rate 3 and work 2, the caption is
                // "Roof\n(3) (" + strRecordedPrefix + "2)". A work count of exactly 0 gives
                // "Roof\n(3)". With ShowFullRates off, or with a negative count, only the work
                // count is shown, e.g. "Roof\n(2)" or "Roof\n(-1)".
                if (ShowFullRates && intItemCountWork > 0)
                {
                    strText =  strDescription + "\n(" + intItemCountRate.ToString() + ") (" + strRecordedPrefix + intItemCountWork.ToString() + ")";
                }
                else if(ShowFullRates && intItemCountWork == 0)
                {
                    strText = strDescription + "\n(" + intItemCountRate.ToString() + ")";
                }
                else
                {
                    strText = strDescription + "\n(" + intItemCountWork.ToString() + ")";
                }


                // Only the first branch puts strRecordedPrefix into Description2, which is what
                // makes a tile count as recorded in the later colour scans.
                objSelectedFrame1.Description2 = strText;
                objSelectedFrame1.ItemCountWork = intItemCountWork;

                // The branch below depends only on whether the selected label is a direct child of
                // objGridContent1, since intIndex keeps just the result of the last IndexOf.
                intIndex = objGridContent1.Children.IndexOf(objSelectedFrame1);
                intIndex = objGridContent1.Children.IndexOf(objSelectedBackground1);
                intIndex = objGridContent1.Children.IndexOf(objSelectedLabel1);

                // When the label is in the grid, its text and the matching background's text are
                // updated in place, and no new views are created.
                if (intIndex >= 0)
                {
                    objSelectedLabel1.Text = strText;
                    objSelectedBackground1.Text = strText;
                }
                else
                {
                    // Otherwise a replacement LabelEx is built that copies the old label's grid
                    // cell, font, colour and size. Its Description is set to the classification so
                    // that a tap on it still reaches ApplyFilter1 with the same name.
                    objLabelEx = UserInterface.CreateLabelEx(strText, true);
                    objLabelEx.Description = strDescription;
                    objLabelEx.Row = objSelectedLabel1.Row;
                    objLabelEx.Col = objSelectedLabel1.Col;
                    objLabelEx.FontSize = objSelectedLabel1.FontSize;
                    objLabelEx.FontAttributes = objSelectedLabel1.FontAttributes;
                    objLabelEx.BackgroundColor = objSelectedLabel1.BackgroundColor;
                    objLabelEx.HorizontalTextAlignment = TextAlignment.Center;
                    objLabelEx.VerticalTextAlignment = TextAlignment.Center;
                    objLabelEx.WidthRequest = objSelectedLabel1.WidthRequest;
                    objLabelEx.HeightRequest = objSelectedLabel1.HeightRequest;

                    // objTap is a page field reused for every recognizer; only the instance
                    // created here is attached to the new label.
                    objTap = new TapGestureRecognizer();
                    objTap.Tapped += OnLabel1_Tapped;
                    objLabelEx.GestureRecognizers.Add(objTap);

                    // This test is the same as intSelectedIndex1 < Count. When it fails, the new
                    // label is dropped and the selection fields keep the old label.
                    if (intSelectedIndex1+1 <= lstPictureFrame1.Count)
                    {
                        objFrameEx = lstPictureFrame1[intSelectedIndex1];
                        // The frame's content and the classification list slot both switch to the
                        // new label, so later ApplyFilter1 scans recolor it. The selection fields
                        // are then re-read from the lists so they point at the new objects.
                        objFrameEx.Content = objLabelEx;
                        lstPictureFrame1[intSelectedIndex1] = objFrameEx;
                        lstClassification1[intSelectedIndex1] = objLabelEx;

                        objSelectedFrame1 = lstPictureFrame1[intSelectedIndex1];
                        objSelectedLabel1 = lstClassification1[intSelectedIndex1];
                    }
                }
            }

            // Level 2 repeats the level-1 steps against objGridContent2, lstPictureFrame2 and
            // lstClassification2, and wires any replacement label to OnLabel2_Tapped.
            if (intSelectedIndex2 >= 0  && objSelectedFrame2 != null && objSelectedLabel2 != null)
            {
                strDescription = objSelectedFrame2.Description;
                intItemCountRate = objSelectedFrame2.ItemCountRate;
                intItemCountWork = objSelectedFrame2.ItemCountWork;

                if (bIncrement)
                {
                    intItemCountWork += 1;
                }
                else
                {
                    intItemCountWork -= 1;
                }

                if (ShowFullRates && intItemCountWork > 0)
                {
                    strText = strDescription + "\n(" + intItemCountRate.ToString() + ") (" + strRecordedPrefix + intItemCountWork.ToString() + ")";
                }
                else if (ShowFullRates && intItemCountWork == 0)
                {
                    strText = strDescription + "\n(" + intItemCountRate.ToString() + ")";
                }
                else
                {
                    strText = strDescription + "\n(" + intItemCountWork.ToString() + ")";
                }

                objSelectedFrame2.Description2 = strText;
                objSelectedFrame2.ItemCountWork = intItemCountWork;

                intIndex = objGridContent2.Children.IndexOf(objSelectedFrame2);
                intIndex = objGridContent2.Children.IndexOf(objSelectedBackground2);
                intIndex = objGridContent2.Children.IndexOf(objSelectedLabel2);

                if (intIndex >= 0)
                {
                    objSelectedLabel2.Text = strText;
                    objSelectedBackground2.Text = strText;
                }
                else
                {
                    objLabelEx = UserInterface.CreateLabelEx(strText, true);
                    objLabelEx.Description = strDescription;
                    objLabelEx.Row = objSelectedLabel2.Row;
                    objLabelEx.Col = objSelectedLabel2.Col;
                    objLabelEx.FontSize = objSelectedLabel2.FontSize;
                    objLabelEx.FontAttributes = objSelectedLabel2.FontAttributes;
                    objLabelEx.BackgroundColor = objSelectedLabel2.BackgroundColor;
                    objLabelEx.HorizontalTextAlignment = TextAlignment.Center;
                    objLabelEx.VerticalTextAlignment = TextAlignment.Center;
                    objLabelEx.WidthRequest = objSelectedLabel2.WidthRequest;
                    objLabelEx.HeightRequest = objSelectedLabel2.HeightRequest;

                    objTap = new TapGestureRecognizer();
                    objTap.Tapped += OnLabel2_Tapped;
                    objLabelEx.GestureRecognizers.Add(objTap);

                    if (intSelectedIndex2 + 1 <= lstPictureFrame2.Count)
                    {
                        objFrameEx = lstPictureFrame2[intSelectedIndex2];
                        objFrameEx.Content = objLabelEx;
                        lstPictureFrame2[intSelectedIndex2] = objFrameEx;
                        lstClassification2[intSelectedIndex2] = objLabelEx;
                        objSelectedFrame2 = lstPictureFrame2[intSelectedIndex2];
                        objSelectedLabel2 = lstClassification2[intSelectedIndex2];
                    }
                }
            }

            // Level 3 repeats the same steps against objGridContent3, wiring replacements to
            // OnLabel3_Tapped. It checks only the label's place in the grid before choosing
            // between an in-place update and a rebuild.
            if (intSelectedIndex3 >= 0 && objSelectedFrame3 != null && objSelectedLabel3 != null)
            {
                strDescription = objSelectedFrame3.Description;
                intItemCountRate = objSelectedFrame3.ItemCountRate;
                intItemCountWork = objSelectedFrame3.ItemCountWork;

                if (bIncrement)
                {
                    intItemCountWork += 1;
                }
                else
                {
                    intItemCountWork -= 1;
                }

                if (ShowFullRates && intItemCountWork > 0)
                {
                    strText = strDescription + "\n(" + intItemCountRate.ToString() + ") (" + strRecordedPrefix + intItemCountWork.ToString() + ")";
                }
                else if (ShowFullRates && intItemCountWork == 0)
                {
                    strText = strDescription + "\n(" + intItemCountRate.ToString() + ")";
                }
                else
                {
                    strText = strDescription + "\n(" + intItemCountWork.ToString() + ")";
                }

                objSelectedFrame3.Description2 = strText;
                objSelectedFrame3.ItemCountWork = intItemCountWork;

                intIndex = objGridContent3.Children.IndexOf(objSelectedLabel3);

                if(intIndex >= 0)
                {
                    objSelectedLabel3.Text = strText;
                    objSelectedBackground3.Text = strText;
                }
                else
                {
                    objLabelEx = UserInterface.CreateLabelEx(strText, true);
                    objLabelEx.Description = strDescription;
                    objLabelEx.Row = objSelectedLabel3.Row;
                    objLabelEx.Col = objSelectedLabel3.Col;
                    objLabelEx.FontSize = objSelectedLabel3.FontSize;
                    objLabelEx.FontAttributes = objSelectedLabel3.FontAttributes;
                    objLabelEx.BackgroundColor = objSelectedLabel3.BackgroundColor;
                    objLabelEx.HorizontalTextAlignment = TextAlignment.Center;
                    objLabelEx.VerticalTextAlignment = TextAlignment.Center;
                    objLabelEx.WidthRequest = objSelectedLabel3.WidthRequest;
                    objLabelEx.HeightRequest = objSelectedLabel3.HeightRequest;

                    objTap = new TapGestureRecognizer();
                    objTap.Tapped += OnLabel3_Tapped;
                    objLabelEx.GestureRecognizers.Add(objTap);

                    if (intSelectedIndex3 + 1 <= lstPictureFrame3.Count)
                    {
                        objFrameEx = lstPictureFrame3[intSelectedIndex3];
                        objFrameEx.Content = objLabelEx;
                        lstPictureFrame3[intSelectedIndex3] = objFrameEx;
                        lstClassification3[intSelectedIndex3] = objLabelEx;
                        objSelectedFrame3 = lstPictureFrame3[intSelectedIndex3];
                        objSelectedLabel3 = lstClassification3[intSelectedIndex3];
                    }
                }
            }
        }

        /// <summary>
        /// The sender is the image the recognizer is attached to, and its Description is the
        /// classification name handed on. A sender of any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected void OnImage1_Tapped (object sender, EventArgs e)
        {
            ImageEx objImageEx = (ImageEx)sender;

            ApplyFilter1(objImageEx.Description);
        }
        /// <summary>
        /// This does the same for level-1 labels, including the replacement labels that
        /// SelectedFrame_Refresh creates.
        /// </summary>
        protected void OnLabel1_Tapped(object sender, EventArgs e)
        {
            LabelEx objLabelEx = (LabelEx)sender;

            ApplyFilter1(objLabelEx.Description);
        }

        /// <summary>
        /// Selects the level-1 tile whose Description equals strClassification1 and takes the page
        /// to the level below it. The selection fields are cleared first, so if no tile matches
        /// they stay at -1 and null and SelectedFrame_Refresh skips level 1. If several tiles
        /// match, each one gets the selected colour, but the fields end on the last match.
        /// </summary>
        protected void ApplyFilter1(string strClassification1)
        {
            bool bGridFilled;
            int intIndex;
            bool bColorAlt;

            intSelectedIndex1 = -1;
            objSelectedFrame1 = null;
            objSelectedLabel1 = null;
            objSelectedBackground1 = null;
            
            intSelectedIndex1 = -1;
            objSelectedFrame1 = null;
            objSelectedLabel1 = null;
            objSelectedBackground1 = null;

            // Overlays are recolored only while the house-overlay switch is off. Enabled overlays
            // whose Filter matches get the selected colour and opacity. Other enabled overlays
            // turn transparent but keep their current opacity, and disabled ones get the disabled
            // colour at semi opacity.
            if (!swShowHouseOverlays.IsToggled)
            {
                foreach (var item in lstOverlay)
                {
                    if (item.IsEnabled)
                    {
                        if (item.Filter == strClassification1)
                        {
                            item.BackgroundColor = UserInterface.objColorOverlaySelected;
                            item.Opacity = dblOpacitySelected;
                        }
                        else
                        {
                            item.BackgroundColor = Color.Transparent;
                        }
                    }
                    else
                    {
                        item.BackgroundColor = UserInterface.objColorOverlayDisabled;
                        item.Opacity = dblOpacitySemi;
                    }
                }
            }

            intIndex = 0;
            bColorAlt = false;
            // lstClassification1 and lstBackground1 are read with the same intIndex as
            // lstPictureFrame1, so they must be at least as long and in the same order, or the
            // indexing throws.
            foreach (FrameEx objFrameEx in lstPictureFrame1)
            {
                if (objFrameEx.Description == strClassification1)
                {
                    intSelectedIndex1 = intIndex;
                    objSelectedFrame1 = lstPictureFrame1[intIndex];
                    objSelectedLabel1 = lstClassification1[intIndex];
                    objSelectedBackground1 = lstBackground1[intIndex];

                    objFrameEx.BackgroundColor = UserInterface.objColorFrameSelected;

                    // A tile without a FileName colors its label with the selected colour; a tile
                    // with a FileName leaves the label transparent.
                    if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
                    {
                        objSelectedLabel1.BackgroundColor = UserInterface.objColorOverlaySelected;
                    }
                    else
                    {
                        objSelectedLabel1.BackgroundColor = Color.Transparent;
                    }
                }
                else
                {
                    // Description2 contains strRecordedPrefix after SelectedFrame_Refresh writes a
                    // positive count with ShowFullRates on, and such tiles get the highlighted
                    // frame colour instead of the plain one.
                    if (objFrameEx.Description2.Contains(strRecordedPrefix))
                    {
                        objFrameEx.BackgroundColor = UserInterface.objColorFrameHighlighted;
                    }
                    else
                    {
                        objFrameEx.BackgroundColor = UserInterface.objColorFrame;
                    }

                    if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
                    {
                        if (bColorAlt)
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

                intIndex += 1;
                // bColorAlt flips on every tile, selected or not, so stripes follow position.
                // Unselected tiles without a FileName at indexes 0, 2, 4 get objColorGrid, and
                // those at 1, 3, 5 get objColorBgRowAlt.
                bColorAlt = !bColorAlt;
            }
            
            // The free-text filter is cleared. btnFilter1 shows the choice and the deeper buttons
            // go back to their show-all text, which the level-2 and level-3 tap handlers later
            // read back as the parent path.
            entFilter.Text = "";

            btnFilter1.Text = strClassification1;
            btnFilter2.Text = strShowAll2;
            btnFilter3.Text = strShowAll3; 
            
            lblHeader2.Text = strClassification1;

            lvRate_Fill();

            // objGrid2_Fill reports whether level 2 has any tiles, and that result alone enables
            // btnNav2. Deeper navigation and every photo button stay disabled until a deeper
            // choice is made.
            bGridFilled = objGrid2_Fill();

            btnNav2.IsEnabled = bGridFilled;
            btnNav3.IsEnabled = false;
            btnNav4.IsEnabled = false;

            btnNavPhoto1.IsEnabled = false;
            btnNavPhoto2.IsEnabled = false;
            btnNavPhoto3.IsEnabled = false;
            btnNavPhoto4.IsEnabled = false;
            btnNavPhoto5.IsEnabled = false;
            
            // btnNew_OnButtonClicked is called directly with a throwaway sender and empty
            // EventArgs, so its body cannot rely on either argument.
            btnNew_OnButtonClicked(new object(), new EventArgs());

            // With no level-2 tiles the page falls back to the house view; otherwise it opens
            // level 2.
            if (!bGridFilled)
            {
                btnNavHouse_Clicked();
            }
            else
            {
                btnNav2_Clicked(true);
            }
        }

        protected void OnImage2_Tapped(object sender, EventArgs e)
        {
            ImageEx objImageEx = (ImageEx)sender;

            // The current btnFilter1 text is passed as the parent classification along with the
            // tapped tile's Description.
            ApplyFilter2(btnFilter1.Text, objImageEx.Description);
        }
        protected void OnLabel2_Tapped(object sender, EventArgs e)
        {
            LabelEx objLabelEx = (LabelEx)sender;

            ApplyFilter2(btnFilter1.Text, objLabelEx.Description);
        }

        /// <summary>
        /// Runs the ApplyFilter1 scan over level 2. It clears both the level-2 and the level-3
        /// selections first, so after a new level-2 choice SelectedFrame_Refresh no longer changes
        /// any level-3 tile. btnFilter1 and the house overlays are left as they are.
        /// </summary>
        protected void ApplyFilter2(string strClassification1, string strClassification2)
        {
            bool bGridFilled;
            int intIndex;
            bool bColorAlt;

            intSelectedIndex2 = -1;
            objSelectedFrame2 = null;
            objSelectedLabel2 = null;
            objSelectedBackground2 = null;

            intSelectedIndex3 = -1;
            objSelectedFrame3 = null;
            objSelectedLabel3 = null;
            objSelectedBackground3 = null;

            intIndex = 0;
            bColorAlt = false;
            foreach (FrameEx objFrameEx in lstPictureFrame2)
            {
                if (objFrameEx.Description == strClassification2)
                {
                    intSelectedIndex2 = intIndex;
                    objSelectedFrame2 = lstPictureFrame2[intIndex];
                    objSelectedLabel2 = lstClassification2[intIndex];
                    objSelectedBackground2 = lstBackground2[intIndex];

                    objFrameEx.BackgroundColor = UserInterface.objColorFrameSelected;

                    if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
                    {
                        objSelectedLabel2.BackgroundColor = UserInterface.objColorOverlaySelected;
                    }
                    else
                    {
                        objSelectedLabel2.BackgroundColor = Color.Transparent;
                    }
                }
                else
                {
                    if (objFrameEx.Description2.Contains(strRecordedPrefix))
                    {
                        objFrameEx.BackgroundColor = UserInterface.objColorFrameHighlighted;
                    }
                    else
                    {
                        objFrameEx.BackgroundColor = UserInterface.objColorFrame;
                    }

                    if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
                    {
                        if (bColorAlt)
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

                intIndex += 1;
                bColorAlt = !bColorAlt;
            }

            entFilter.Text = "";

            // btnFilter2 takes the choice, btnFilter3 resets to show-all, and lblHeader3 names the
            // grid that objGrid3_Fill builds next.
            btnFilter2.Text = strClassification2;
            btnFilter3.Text = strShowAll3;

            lblHeader3.Text = strClassification2;

            lvRate_Fill();

            bGridFilled = objGrid3_Fill();

            // btnNav3 is enabled only when level 3 has tiles. If it has none, the page stays on
            // level 2 through btnNav2_Clicked(false); otherwise it moves to level 3 through
            // btnNav3_Clicked(true).
            btnNav3.IsEnabled = bGridFilled;
            btnNav4.IsEnabled = false;

            btnNavPhoto1.IsEnabled = false;
            btnNavPhoto2.IsEnabled = false;
            btnNavPhoto3.IsEnabled = false;
            btnNavPhoto4.IsEnabled = false;
            btnNavPhoto5.IsEnabled = false;

            btnNew_OnButtonClicked(new object(), new EventArgs());

            if (!bGridFilled)
            {
                btnNav2_Clicked(false);
            }
            else
            {
                btnNav3_Clicked(true);
            }
        }
        
        protected void OnImage3_Tapped(object sender, EventArgs e)
        {
            ImageEx objImageEx = (ImageEx)sender;

            // Both parent filter button texts are passed along with the tapped tile's Description.
            ApplyFilter3(btnFilter1.Text, btnFilter2.Text, objImageEx.Description);
        }
        protected void OnLabel3_Tapped(object sender, EventArgs e)
        {
            LabelEx objLabelEx = (LabelEx)sender;

            ApplyFilter3(btnFilter1.Text, btnFilter2.Text, objLabelEx.Description);
        }
        
        /// <summary>
        /// Handles the deepest level. It selects and recolors the matching level-3 tile, then stays
        /// on level 3 through btnNav3_Clicked(false). No further grid is filled here, so btnNav4
        /// and the photo buttons are simply disabled, and no header label is changed.
        /// </summary>
        protected void ApplyFilter3(string strClassification1, string strClassification2, string strClassification3)
        {
            int intIndex;
            bool bColorAlt;

            intSelectedIndex3 = -1;
            objSelectedFrame3 = null;
            objSelectedLabel3 = null;
            objSelectedBackground3 = null;

            intIndex = 0;
            bColorAlt = false;
            foreach (FrameEx objFrameEx in lstPictureFrame3)
            {
                if (objFrameEx.Description == strClassification3)
                {
                    intSelectedIndex3 = intIndex;
                    objSelectedFrame3 = lstPictureFrame3[intIndex];
                    objSelectedLabel3 = lstClassification3[intIndex];
                    objSelectedBackground3 = lstBackground3[intIndex];

                    objFrameEx.BackgroundColor = UserInterface.objColorFrameSelected;

                    if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
                    {
                        objSelectedLabel3.BackgroundColor = UserInterface.objColorOverlaySelected;
                    }
                    else
                    {
                        objSelectedLabel3.BackgroundColor = Color.Transparent;
                    }
                }
                else
                {
                    if (objFrameEx.Description2.Contains(strRecordedPrefix))
                    {
                        objFrameEx.BackgroundColor = UserInterface.objColorFrameHighlighted;
                    }
                    else
                    {
                        objFrameEx.BackgroundColor = UserInterface.objColorFrame;
                    }

                    if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
                    {
                        if (bColorAlt)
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

                intIndex += 1;
                bColorAlt = !bColorAlt;
            }

            btnNav4.IsEnabled = false;

            btnNavPhoto1.IsEnabled = false;
            btnNavPhoto2.IsEnabled = false;
            btnNavPhoto3.IsEnabled = false;
            btnNavPhoto4.IsEnabled = false;
            btnNavPhoto5.IsEnabled = false;

            entFilter.Text = "";
            btnFilter3.Text = strClassification3;

            lvRate_Fill();
            btnNew_OnButtonClicked(new object(), new EventArgs());
            btnNav3_Clicked(false);
        }

        /// <summary>
        /// Builds a new one-row, one-column grid holding the framed house image and stores it in
        /// objGridHouse; this method does not add the grid to the page. The column width is fixed
        /// when the call runs. Width &gt; Height uses dblWidthHouseLandscape; otherwise, including
        /// a square page, the width is 474.5 units.
        /// </summary>
        protected void objGridHouse_Fill()
        {
            double dblWidth;

            if (Width > Height)
            {
                //Landscape
                dblWidth = dblWidthHouseLandscape;
            }
            else
            {
                //Portrait
                dblWidth = 474.5;
            }

            objGridHouse = new Grid()
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,

                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto }
                },

                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength(dblWidth, GridUnitType.Absolute) }
                }
            };

            objGridHouse.BackgroundColor = UserInterface.objColorGrid;
            objGridHouse.RowSpacing = 0;
            objGridHouse.ColumnSpacing = 0;
            objGridHouse.Padding = new Thickness(0, 0, 5, 0);

            // intRow is a page field reset to 0 here, and the frame is placed at column 0 of that
            // row.
            intRow = 0;

            //IMAGE
            imgHouse = new ImageEx();
            // The image's Filter is the level-1 show-all value rather than a classification name.
            imgHouse.Filter = strShowAll1;
            imgHouse.Source = ImageSource.FromFile("HouseIXDAZO.jpg");
            imgHouse.Aspect = Aspect.AspectFit;
            imgHouse.BackgroundColor = UserInterface.objColorGrid;
            imgHouse.VerticalOptions = LayoutOptions.FillAndExpand;
            imgHouse.HorizontalOptions = LayoutOptions.FillAndExpand;
            objTap = new TapGestureRecognizer();
            objTap.Tapped += imgHouse_Clicked;
            imgHouse.GestureRecognizers.Add(objTap);

            // imgHouse is passed by ref, so the helper can replace the field. The frame it returns
            // becomes fraHouse, which gets header colouring and 5-unit padding.
            fraHouse = UserInterface.CreatePictureFrame(ref imgHouse, Convert.ToDouble(0));
            fraHouse.BackgroundColor = UserInterface.objColorBgHeader;
            fraHouse.Padding = new Thickness(5, 5, 5, 5);
            fraHouse.VerticalOptions = LayoutOptions.FillAndExpand;
            fraHouse.HorizontalOptions = LayoutOptions.FillAndExpand;
            
            objGridHouse.Children.Add(fraHouse, 0, intRow);
        }

        /// <summary>
        /// This is the target of the house image's tap recognizer. Its body is empty, so a tap on
        /// the image itself changes nothing.
        /// </summary>
        protected void imgHouse_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles a tap on a house overlay, whose Filter names the level-1 classification to
        /// select. The sender must be a BoxViewEx, because the as-cast yields null for any other
        /// type and reading Filter then throws. When Filter already equals btnFilter1's text,
        /// nothing is recomputed: blnGridFilled keeps its initial true, and the page goes straight
        /// to level 2.
        /// </summary>
        protected void imgHouseOverlay_Clicked(object sender, EventArgs e)
        {
            string strFilter = (sender as BoxViewEx).Filter;

            bool blnGridFilled = true;
            int intIndex = 0;
            bool bColorAlt=false;

            if (btnFilter1.Text!=strFilter)
            {
                // Unlike ApplyFilter1, this pass also resets the house image background and
                // records the matched overlay in objSelectedOverlay. Each enabled overlay is made
                // transparent before the comparison, so only the tapped one ends up selected.
                if (!swShowHouseOverlays.IsToggled)
                {
                    imgHouse.BackgroundColor = UserInterface.objColorGrid;

                    foreach (var item in lstOverlay)
                    {
                        if (item.IsEnabled)
                        {
                            item.BackgroundColor = Color.Transparent;
                            if (strFilter == item.Filter)
                            {
                                objSelectedOverlay = item;
                                item.BackgroundColor = UserInterface.objColorOverlaySelected;
                                item.Opacity = dblOpacitySelected;
                            }
                        }
                        else
                        {
                            item.BackgroundColor = UserInterface.objColorOverlayDisabled;
                            item.Opacity = dblOpacitySemi;
                        }
                    }
                }

                // The selection is cleared before the scan, so a Filter that matches no tile
                // leaves level 1 unselected.
                intSelectedIndex1 = -1;
                objSelectedFrame1 = null;
                objSelectedLabel1 = null;
                objSelectedBackground1 = null;

                // This scan also sets the intSelectedIndex1 selection. It never uses the
                // highlighted colour for recorded frames, unlike ApplyFilter1.
                foreach (FrameEx objFrameEx in lstPictureFrame1)
                {
                    if (objFrameEx.Description == strFilter)
                    {
                        intSelectedIndex1 = intIndex;
                        objSelectedFrame1 = lstPictureFrame1[intIndex];
                        objSelectedLabel1 = lstClassification1[intIndex];
                        objSelectedBackground1 = lstBackground1[intIndex];

                        objFrameEx.BackgroundColor = UserInterface.objColorFrameSelected;

                        if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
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
                        objFrameEx.BackgroundColor = UserInterface.objColorFrame;

                        if (string.IsNullOrWhiteSpace(objFrameEx.FileName))
                        {
                            if (bColorAlt)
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
                    bColorAlt = !bColorAlt;
                    intIndex += 1;
                }

                entFilter.Text = "";

                btnFilter1.Text = strFilter;
                btnFilter2.Text = strShowAll2;
                btnFilter3.Text = strShowAll3;

                lblHeader2.Text = strFilter;
                // Unlike ApplyFilter1, this also resets lblHeader3 to the show-all text.
                lblHeader3.Text = strShowAll3;

                lvRate_Fill();

                // As in ApplyFilter1, only btnNav2 depends on whether objGrid2_Fill found tiles;
                // the deeper navigation and photo buttons are turned off.
                blnGridFilled = objGrid2_Fill();

                btnNav2.IsEnabled = blnGridFilled;
                btnNav3.IsEnabled = false;
                btnNav4.IsEnabled = false;

                btnNavPhoto1.IsEnabled = false;
                btnNavPhoto2.IsEnabled = false;
                btnNavPhoto3.IsEnabled = false;
                btnNavPhoto4.IsEnabled = false;
                btnNavPhoto5.IsEnabled = false;

                btnNew_OnButtonClicked(new object(), new EventArgs());
            }

            // Navigation runs on both paths. After a changed filter it goes to the house view when
            // level 2 is empty; a repeated tap always opens level 2.
            if (!blnGridFilled)
            {
                btnNavHouse_Clicked();
            }
            else
            {
                btnNav2_Clicked(true);
            }
        }
    }

}
