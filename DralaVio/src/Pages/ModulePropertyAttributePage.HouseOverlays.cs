/*
 * Resizes the page's controls for portrait or landscape, fills the file-name entry from photo
 * capture or selection, and drives the house-picture overlays that choose the attribute filter.
 * Tapping a house image or overlay box writes its Filter into btnFilter.Text, refills the
 * attribute list and buttons, and then redraws the house view. ShowOverlayModel builds a tuning
 * panel made of a red box, nine tappable property labels, a numeric entry and one slider. A label
 * tap sets intAdjustmentType to pick which box property the slider edits, and each slider change
 * is written back to the box and to that label. The overlay switch and bShowExternal decide which
 * of the two overlay lists is visible and in what colour.
 */
using System;
using System.ComponentModel;
using DralaVio.Common;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Switch = Xamarin.Forms.Switch;

namespace DralaVio.Pages
{
	public partial class ModulePropertyAttributePage : ContentPage
    {
        /// <summary>
        /// Runs on every page resize and reapplies fixed widths chosen by orientation, so the
        /// layout is recomputed from scratch each time rather than adjusted from the previous size.
        /// </summary>
        private void Page_SizeChanged(object sender, EventArgs e)
        {
            double dblWidthEntry = 0;
            double dblWidthEntry25 = 0;
            double dblWidthEntry75 = 0;
            double dblImageWidth = 0;

            // Width greater than Height counts as landscape; a square page falls to the portrait
            // branch. Only the long widths differ: the image is kept 35 narrower than the two
            // photo columns together in both cases (115 + 610 = 725 against 690, and 115 + 355 =
            // 470 against 435).
            if (Width > Height)
            {
                dblWidthEntry = dblWidthEntryLongH;
                dblWidthEntry25 = 115.0;
                dblWidthEntry75 = 610.0;
                dblImageWidth = 690.0;
            }
            else
            {
                dblWidthEntry = dblWidthEntryLongP;
                dblWidthEntry25 = 115.0;
                dblWidthEntry75 = 355.0;
                dblImageWidth = 435.0;
            }

            // The file-name and description entries take the second column's width below, so they
            // line up with that column.
            objGridPhoto.ColumnDefinitions[0].Width = dblWidthEntry25;
            objGridPhoto.ColumnDefinitions[1].Width = dblWidthEntry75;
            btnLocation.WidthRequest = dblWidthEntry;
            entAttribute.WidthRequest = dblWidthEntry;
            entValue.WidthRequest = dblWidthEntry;
            edValue.WidthRequest = dblWidthEntry;
            btnValue.WidthRequest = dblWidthEntry;
            btnValueNew.WidthRequest = dblWidthEntry;
            edCommentsPA.WidthRequest = dblWidthEntry;
            edCommentsPM.WidthRequest = dblWidthEntry;
            entFileName.WidthRequest = dblWidthEntry75;
            entDescription.WidthRequest = dblWidthEntry75;
            imgPhoto.WidthRequest = dblImageWidth;
            // The height is the chosen image width multiplied by dblOpacitySelected, so it changes
            // with orientation along with the width.
            imgPhoto.HeightRequest = dblImageWidth * dblOpacitySelected;

            // bPageSizeChanged is true only around these two calls, so code they run during this
            // resize sees it set, and it is cleared again before MoveCalculator runs.
            bPageSizeChanged = true;
            FindButtons_Refresh();
            FindButtons_Arrange();
            bPageSizeChanged = false;

            MoveCalculator();
        }

        protected void imgPhoto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Source")
            {
            }
        }

        private async void btnTakePhoto_OnButtonClicked(object sender, EventArgs e)
        {
            // The helper is handed imgPhoto and returns a file name, which is copied into
            // entFileName.
            string strFileName = await UserInterface.CrossMedia_TakePhoto(imgPhoto, 0f);
            entFileName.Text = strFileName;
        }

        private async void btnSelectPhoto_OnButtonClicked(object sender, EventArgs e)
        {
            string strFileName = await UserInterface.CrossMedia_SelectPhoto(imgPhoto, 0f);
            entFileName.Text = strFileName;
        }

        /// <summary>
        /// Builds the overlay tuning panel in row 0 of objGridHouse after hiding the eight section
        /// buttons. Every control shares that row and is placed by TranslationY in steps of 29
        /// (387, 416, 445, 474) across columns 0 to 2, so the controls sit on top of the row's
        /// other content instead of taking rows of their own.
        /// </summary>
        protected void ShowOverlayModel()
        {
            btnGeneralInfo.IsVisible = false;
            btnNROSH.IsVisible = false;
            btnAllAttributes.IsVisible = false;
            btnPropertyAttributes.IsVisible = false;
            btnMaintenance.IsVisible = false;
            btnRecorded.IsVisible = false;
            btnNotRecorded.IsVisible = false;
            btnNonCore.IsVisible = false;

            intRow = 0;

            // The red box is the shape being tuned. It starts at 100 by 100, matching the "100"
            // that the Width and Height labels and the entry start with, and it spans columns 0 to
            // 3 (left 0, right 4).
            objOverlayModel = new BoxViewEx() { Color = Color.Red };
            objOverlayModel.HorizontalOptions = LayoutOptions.Start;
            objOverlayModel.VerticalOptions = LayoutOptions.Start;
            objOverlayModel.WidthRequest = 100;
            objOverlayModel.HeightRequest = 100;
            objGridHouse.Children.Add(objOverlayModel, 0, 4, intRow, intRow + 1);

            // Each label carries two pieces of state. Name is the key that ModelAdjustment_Clicked
            // compares to find which property was tapped. Value is the current setting as text,
            // which is loaded into the slider and entry when the label is tapped. Width starts in
            // objColorFail, the same colour used to mark the selected label.
            lblWidth = UserInterface.CreateLabelEx("Width=100", true);
            lblWidth.Name = "Width";
            lblWidth.Value = "100";
            lblWidth.TextColor = UserInterface.objColorFail;
            lblWidth.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblWidth.VerticalOptions = LayoutOptions.StartAndExpand;
            lblWidth.TranslationY = 387;
            objGridHouse.Children.Add(lblWidth, 0, intRow);
            // A new recognizer is created for each label, and objTap only keeps the latest one.
            // Every recognizer routes to ModelAdjustment_Clicked, which tells the labels apart by
            // Name.
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblWidth.GestureRecognizers.Add(objTap);

            lblHeight = UserInterface.CreateLabelEx("Height=100", true);
            lblHeight.Name = "Height";
            lblHeight.Value = "100";
            lblHeight.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblHeight.VerticalOptions = LayoutOptions.StartAndExpand;
            lblHeight.TranslationY = 416;
            objGridHouse.Children.Add(lblHeight, 0, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblHeight.GestureRecognizers.Add(objTap);

            lblTranslationX = UserInterface.CreateLabelEx("TranslationX=0", true);
            lblTranslationX.Name = "TranslationX";
            lblTranslationX.Value = "0";
            lblTranslationX.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblTranslationX.VerticalOptions = LayoutOptions.StartAndExpand;
            lblTranslationX.TranslationY = 445;
            objGridHouse.Children.Add(lblTranslationX, 0, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblTranslationX.GestureRecognizers.Add(objTap);

            lblTranslationY = UserInterface.CreateLabelEx("TranslationY=0", true);
            lblTranslationY.Name = "TranslationY";
            lblTranslationY.Value = "0";
            lblTranslationY.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblTranslationY.VerticalOptions = LayoutOptions.StartAndExpand;
            lblTranslationY.TranslationY = 474;
            objGridHouse.Children.Add(lblTranslationY, 0, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblTranslationY.GestureRecognizers.Add(objTap);

            // This label's Name is "Rotation" although it shows RotationZ, so slModel_ValueChanged
            // builds its text from a literal "RotationZ" rather than from the Name.
            lblRotation = UserInterface.CreateLabelEx("RotationZ=0", true);
            lblRotation.Name = "Rotation";
            lblRotation.Value = "0";
            lblRotation.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblRotation.VerticalOptions = LayoutOptions.StartAndExpand;
            lblRotation.TranslationY = 387;
            objGridHouse.Children.Add(lblRotation, 1, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblRotation.GestureRecognizers.Add(objTap);

            // Numeric entry for typing an exact value; its Completed event pushes the value into
            // the slider through entModel_Completed.
            entModel = UserInterface.CreateEntryNumeric(120);
            entModel.Text = "100";
            entModel.HorizontalOptions = LayoutOptions.StartAndExpand;
            entModel.VerticalOptions = LayoutOptions.StartAndExpand;
            entModel.TranslationY = 474;
            entModel.Completed += entModel_Completed;
            objGridHouse.Children.Add(entModel, 1, intRow);

            lblRotationX = UserInterface.CreateLabelEx("RotationX=0", true);
            lblRotationX.Name = "RotationX";
            lblRotationX.Value = "0";
            lblRotationX.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblRotationX.VerticalOptions = LayoutOptions.StartAndExpand;
            lblRotationX.TranslationY = 387;
            objGridHouse.Children.Add(lblRotationX, 2, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblRotationX.GestureRecognizers.Add(objTap);

            lblAnchorX = UserInterface.CreateLabelEx("AnchorX=0.5", true);
            lblAnchorX.Name = "AnchorX";
            lblAnchorX.Value = "0.5";
            lblAnchorX.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblAnchorX.VerticalOptions = LayoutOptions.StartAndExpand;
            lblAnchorX.TranslationY = 416;
            objGridHouse.Children.Add(lblAnchorX, 2, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblAnchorX.GestureRecognizers.Add(objTap);

            lblRotationY = UserInterface.CreateLabelEx("RotationY=0", true);
            lblRotationY.Name = "RotationY";
            lblRotationY.Value = "0";
            lblRotationY.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblRotationY.VerticalOptions = LayoutOptions.StartAndExpand;
            lblRotationY.TranslationY = 445;
            objGridHouse.Children.Add(lblRotationY, 2, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblRotationY.GestureRecognizers.Add(objTap);

            lblAnchorY = UserInterface.CreateLabelEx("AnchorY=0.5", true);
            lblAnchorY.Name = "AnchorY";
            lblAnchorY.Value = "0.5";
            lblAnchorY.HorizontalOptions = LayoutOptions.StartAndExpand;
            lblAnchorY.VerticalOptions = LayoutOptions.StartAndExpand;
            lblAnchorY.TranslationY = 474;
            objGridHouse.Children.Add(lblAnchorY, 2, intRow);
            objTap = new TapGestureRecognizer();
            objTap.Tapped += ModelAdjustment_Clicked;
            lblAnchorY.GestureRecognizers.Add(objTap);

            // The one slider edits whichever property is selected, and ModelAdjustment_Clicked
            // replaces its range for each property. It is drawn at twice its size and shifted 180
            // right and 523 down, below the label block that ends at 474.
            slModel = UserInterface.CreateSlider(0, 1000, 100, 370);
            slModel.TranslationX = 180;
            slModel.TranslationY = 523;
            slModel.Scale = 2;
            slModel.ValueChanged += slModel_ValueChanged;
            objGridHouse.Children.Add(slModel, 0, 4, intRow, intRow + 1);
        }

        /// <summary>
        /// Selects which box property the slider edits. All nine labels return to the enabled
        /// colour and the tapped one is highlighted. intAdjustmentType gets that property's code
        /// from 1 to 9. The slider range becomes 0..1000 for size, -1000..1000 for translation,
        /// 0..360 for rotations and 0..1 for anchors.
        /// </summary>
        protected void ModelAdjustment_Clicked(object sender, EventArgs e)
        {
            string strStackID = (sender as LabelEx).Name;
            // If the tapped label's Name matches none of the nine, this 0 is pushed into the
            // slider while intAdjustmentType and the range keep their previous settings.
            string strValue = "0";

            lblWidth.TextColor = UserInterface.objColorLabelEnabled;
            lblHeight.TextColor = UserInterface.objColorLabelEnabled;
            lblTranslationX.TextColor = UserInterface.objColorLabelEnabled;
            lblTranslationY.TextColor = UserInterface.objColorLabelEnabled;
            lblRotation.TextColor = UserInterface.objColorLabelEnabled;
            lblRotationX.TextColor = UserInterface.objColorLabelEnabled;
            lblAnchorX.TextColor = UserInterface.objColorLabelEnabled;
            lblRotationY.TextColor = UserInterface.objColorLabelEnabled;
            lblAnchorY.TextColor = UserInterface.objColorLabelEnabled;

            // The handler is detached while Minimum and Maximum change because the slider clamps
            // its value into a new range and raises ValueChanged. By then intAdjustmentType
            // already points at the new property, and Value is read from the label only after the
            // range is set. For example, going from Width at 300 to AnchorX would clamp to 1 and
            // overwrite the stored 0.5 before it is read back.
            slModel.ValueChanged -= slModel_ValueChanged;
            if (strStackID == lblWidth.Name)
            {
                intAdjustmentType = 1;
                lblWidth.TextColor = UserInterface.objColorFail;
                slModel.Minimum = 0; slModel.Maximum = 1000;
                strValue = lblWidth.Value;
            }
            else if (strStackID == lblHeight.Name)
            {
                intAdjustmentType = 2;
                lblHeight.TextColor = UserInterface.objColorFail;
                slModel.Minimum = 0; slModel.Maximum = 1000;
                strValue = lblHeight.Value;
            }
            else if (strStackID == lblTranslationX.Name)
            {
                intAdjustmentType = 3;
                lblTranslationX.TextColor = UserInterface.objColorFail;
                slModel.Minimum = -1000; slModel.Maximum = 1000;
                strValue = lblTranslationX.Value;
            }
            else if (strStackID == lblTranslationY.Name)
            {
                intAdjustmentType = 4;
                lblTranslationY.TextColor = UserInterface.objColorFail;
                slModel.Minimum = -1000; slModel.Maximum = 1000;
                strValue = lblTranslationY.Value;
            }
            else if (strStackID == lblRotation.Name)
            {
                intAdjustmentType = 5;
                lblRotation.TextColor = UserInterface.objColorFail;
                slModel.Minimum = 0; slModel.Maximum = 360;
                strValue = lblRotation.Value;
            }
            else if (strStackID == lblRotationX.Name)
            {
                intAdjustmentType = 6;
                lblRotationX.TextColor = UserInterface.objColorFail;
                slModel.Minimum = 0; slModel.Maximum = 360;
                strValue = lblRotationX.Value;
            }
            else if (strStackID == lblAnchorX.Name)
            {
                intAdjustmentType = 7;
                lblAnchorX.TextColor = UserInterface.objColorFail;
                slModel.Minimum = 0; slModel.Maximum = 1;
                strValue = lblAnchorX.Value;
            }
            else if (strStackID == lblRotationY.Name)
            {
                intAdjustmentType = 8;
                lblRotationY.TextColor = UserInterface.objColorFail;
                slModel.Minimum = 0; slModel.Maximum = 360;
                strValue = lblRotationY.Value;
            }
            else if (strStackID == lblAnchorY.Name)
            {
                intAdjustmentType = 9;
                lblAnchorY.TextColor = UserInterface.objColorFail;
                slModel.Minimum = 0; slModel.Maximum = 1;
                strValue = lblAnchorY.Value;
            }

            slModel.ValueChanged += slModel_ValueChanged;
            slModel.Value = Convert.ToDouble(strValue);
            entModel.Text = strValue;
        }

        /// <summary>
        /// bEntModelUpdate is cleared while the typed number is pushed into the slider. This keeps
        /// slModel_ValueChanged from overwriting the entry with the slider's formatted value, and
        /// setting it again lets later slider drags update the entry. Text that does not parse is
        /// ignored. The slider clamps input that is out of range, so typing 1500 for Width moves
        /// the slider to 1000 while the entry still shows 1500.
        /// </summary>
        protected void entModel_Completed(object sender, EventArgs e)
        {
            bEntModelUpdate = false;
            if (double.TryParse(entModel.Text, out double dblEntValue)) { slModel.Value = dblEntValue; }
            bEntModelUpdate = true;
        }

        /// <summary>
        /// Applies the slider value to the box property chosen by intAdjustmentType and records it
        /// in that label's Value and Text. The text gains parentheses, so dragging Width to 250
        /// changes "Width=100" to "Width=(250)". A code outside 1 to 9 changes nothing but the
        /// entry.
        /// </summary>
        protected void slModel_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            double dblValue = slModel.Value;
            string strValue = dblValue.ToString();

            if (bEntModelUpdate)
            {
                entModel.Text = strValue;
            }

            if (intAdjustmentType == 1)
            {
                objOverlayModel.WidthRequest = dblValue;
                lblWidth.Value = strValue;
                lblWidth.Text = lblWidth.Name + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 2)
            {
                objOverlayModel.HeightRequest = dblValue;
                lblHeight.Value = strValue;
                lblHeight.Text = lblHeight.Name + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 3)
            {
                objOverlayModel.TranslationX = dblValue;
                lblTranslationX.Value = strValue;
                lblTranslationX.Text = lblTranslationX.Name + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 4)
            {
                objOverlayModel.TranslationY = dblValue;
                lblTranslationY.Value = strValue;
                lblTranslationY.Text = lblTranslationY.Name + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 5)
            {
                objOverlayModel.Rotation = dblValue;
                lblRotation.Value = strValue;
                lblRotation.Text = "RotationZ" + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 6)
            {
                objOverlayModel.RotationX = dblValue;
                lblRotationX.Value = strValue;
                lblRotationX.Text = lblRotationX.Name + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 7)
            {
                objOverlayModel.AnchorX = dblValue;
                lblAnchorX.Value = strValue;
                lblAnchorX.Text = lblAnchorX.Name + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 8)
            {
                objOverlayModel.RotationY = dblValue;
                lblRotationY.Value = strValue;
                lblRotationY.Text = lblRotationY.Name + "=(" + strValue + ")";
            }
            else if (intAdjustmentType == 9)
            {
                objOverlayModel.AnchorY = dblValue;
                lblAnchorY.Value = strValue;
                lblAnchorY.Text = lblAnchorY.Name + "=(" + strValue + ")";
            }
        }

        /// <summary>
        /// Recolours every overlay from its Description and shows at most one set. External boxes
        /// get opacity 0.25 when the switch is on and bShowExternal is true. Internal boxes get it
        /// when the switch is on and bShowExternal is false. Every other box gets opacity 0.
        /// </summary>
        protected void swShowHouseOverlays_Toggled(object sender, ToggledEventArgs e)
        {
            bool bIsToggled = swShowHouseOverlays.IsToggled;
            string strColor = string.Empty;

            foreach (BoxViewEx bv in lstOverlayExternal)
            {
                strColor = bv.Description;
                bv.BackgroundColor = GetOverlayColor(strColor);
                if (bIsToggled && bShowExternal) //Use to setting the transparency
                {
                    bv.Opacity = 0.25;
                }
                else
                {
                    bv.Opacity = 0;
                }
            }
            foreach (BoxViewEx bv in lstOverlayInternal)
            {
                strColor = bv.Description;
                bv.BackgroundColor = GetOverlayColor(strColor);
                if (bIsToggled && bShowExternal == false) //Use to setting the transparency
                {
                    bv.Opacity = 0.25;
                }
                else
                {
                    bv.Opacity = 0;
                }
            }
        }

        /// <summary>
        /// Maps an overlay's stored colour name to a Color by exact, case-sensitive match: "Navy"
        /// gives Color.Navy, but "navy" falls to the Silver default. A value starting with "#" is
        /// parsed by Color.FromHex. With the overlay switch off, every input yields Transparent, so
        /// overlays show colour only while the switch is on.
        /// </summary>
        protected Color GetOverlayColor(string strColor)
        {
            Color objColor = Color.Transparent;

            if (swShowHouseOverlays.IsToggled)
            {
                if (strColor == "Black") { objColor = Color.Black; }
                else if (strColor == "Gray") { objColor = Color.Gray; }
                else if (strColor == "Silver") { objColor = Color.Silver; }
                else if (strColor == "White") { objColor = Color.White; }

                else if (strColor == "Navy") { objColor = Color.Navy; }
                else if (strColor == "Blue") { objColor = Color.Blue; }
                else if (strColor == "Teal") { objColor = Color.Teal; }
                else if (strColor == "Aqua") { objColor = Color.Aqua; }

                else if (strColor == "Purple") { objColor = Color.Purple; }
                else if (strColor == "Fuchsia") { objColor = Color.Fuchsia; }
                else if (strColor == "Maroon") { objColor = Color.Maroon; }
                else if (strColor == "Red") { objColor = Color.Red; }

                else if (strColor == "Orange") { objColor = Color.Orange; }
                else if (strColor == "Pink") { objColor = Color.Pink; }
                else if (strColor == "Olive") { objColor = Color.Olive; }
                else if (strColor == "Green") { objColor = Color.Green; }

                else if (strColor == "Lime") { objColor = Color.Lime; }
                else if (strColor == "Yellow") { objColor = Color.Yellow; }
                else if (strColor.StartsWith("#")) { objColor = Color.FromHex(strColor); }
                else { objColor = Color.Silver; } //Some Default
            }
            return objColor;
        }

        /// <summary>
        /// Chooses a filter by tapping a house image. Nothing happens when the image's Filter
        /// already equals btnFilter.Text, which holds the active filter. With overlays switched
        /// off, both house images return to the grid colour, all overlay boxes are cleared and the
        /// tapped image is highlighted. With overlays on, the colours set by
        /// swShowHouseOverlays_Toggled are left alone.
        /// </summary>
        protected async void imgHouse_Clicked(object sender, EventArgs e)
        {
            ImageEx imgNew = sender as ImageEx;

            string strFilter = imgNew.Filter;
            if (btnFilter.Text != strFilter)
            {
                if (!swShowHouseOverlays.IsToggled)
                {
                    imgHouseExternal.BackgroundColor = UserInterface.objColorGrid;
                    imgHouseInternal.BackgroundColor = UserInterface.objColorGrid;

                    foreach (BoxViewEx bv in lstOverlayExternal)
                    {
                        bv.BackgroundColor = Color.Transparent;
                    }
                    foreach (BoxViewEx bv in lstOverlayInternal)
                    {
                        bv.BackgroundColor = Color.Transparent;
                    }

                    imgNew.BackgroundColor = UserInterface.objColorDralaVio;
                    imgNew.Opacity = dblOpacitySelected;
                }

                // The new filter is stored before the awaited refills, so a repeat tap that
                // arrives during them already fails the guard above. The list refill, button
                // refresh, ClearScreen and ShowHouse_Clicked then run in that order.
                btnFilter.Text = strFilter;
                await lvAttributes_Fill();
                await FindButtons_Refresh();

                ClearScreen();
                ShowHouse_Clicked();
            }
        }

        /// <summary>
        /// Follows the same flow as imgHouse_Clicked for a tapped overlay box. The difference is
        /// that every box in either list whose Filter matches is highlighted with objColorDralaVio
        /// and dblOpacitySelected, so one filter can light several boxes.
        /// </summary>
        protected async void imgHouseOverlay_Clicked(object sender, EventArgs e)
        {
            string strFilter = (sender as BoxViewEx).Filter;

            if (btnFilter.Text != strFilter)
            {
                if (!swShowHouseOverlays.IsToggled)
                {
                    imgHouseExternal.BackgroundColor = UserInterface.objColorGrid;
                    imgHouseInternal.BackgroundColor = UserInterface.objColorGrid;

                    foreach (BoxViewEx bv in lstOverlayExternal)
                    {
                        bv.BackgroundColor = Color.Transparent;
                        if (strFilter == bv.Filter)
                        {
                            bv.BackgroundColor = UserInterface.objColorDralaVio;
                            bv.Opacity = dblOpacitySelected;
                        }
                    }
                    foreach (BoxViewEx bv in lstOverlayInternal)
                    {
                        bv.BackgroundColor = Color.Transparent;
                        if (strFilter == bv.Filter)
                        {
                            bv.BackgroundColor = UserInterface.objColorDralaVio;
                            bv.Opacity = dblOpacitySelected;
                        }
                    }
                }
                
                btnFilter.Text = strFilter;
                await lvAttributes_Fill();
                await FindButtons_Refresh();

                ClearScreen();
                ShowHouse_Clicked();
            }
        }

        /// <summary>
        /// Scans the list linearly without stopping early, so when several external boxes share the
        /// filter, the last one is returned through bv. When none match, bv is left as passed and
        /// false is returned.
        /// </summary>
        protected bool FindOverlayExternal(ref BoxViewEx bv, string strFilter)
        {
            bool bFound = false;
            foreach (BoxViewEx bvExternal in lstOverlayExternal)
            {
                if (bvExternal.Filter == strFilter) { bFound = true; bv = bvExternal; }
            }

            return bFound;
        }
    }
}
