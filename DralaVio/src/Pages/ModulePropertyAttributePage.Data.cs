/*
 * Builds the house-plan overlays from two text assets, moves the page's input controls into
 * property-attribute and work entities, validates and saves them (with any projected future work
 * and changed photos), and shows or hides the house view in place of the detail grids. SetData
 * fills the shared fields objDataPropertyAttribute and objDataWork from the controls, and
 * ValidateData and SaveData then read those fields, so SetData must run first; SaveData calls it
 * itself. The page settings are kept as strings in Application.Current.Properties, and ShowHouse
 * is the one that decides which grids are visible.
 */
using System;
using System.Collections.Generic;
using SkiaSharp;
using Xamarin.Forms;

using DralaVio.Core.Modules;
using DralaVio.Common;
using DralaVio.ViewModels;
using DralaVio.Access;
using DralaVio.Access.Entities;
using Plugin.Media;
using Plugin.Media.Abstractions;
using SignaturePad.Forms;

namespace DralaVio.Pages {
    public partial class ModulePropertyAttributePage : ContentPage {

        /// <summary>
        /// Reads HouseExternalOverlays.txt or HouseInternalOverlays.txt and turns each
        /// pipe-separated record into a BoxViewEx placed on objGridHouse. The matching overlay list
        /// is replaced with a new one first, so a second call drops the earlier list but does not
        /// remove the earlier boxes from the grid.
        /// </summary>
        protected void LoadHouseOverlays(bool bExternal) {
            BoxViewEx objOverlay;
            String strText, strLine, strSubLine;
            Boolean bAllDone = false;
            Boolean bLineDone;
            Int32 intOffset = 0;
            Int32 intLength;
            Int32 intNextCrLf;
            Int32 intOffset2;
            Int32 intLength2;
            Int32 intNextPipe;
            // Starts at -2 and goes up by one after every line, so the first two lines of the
            // asset are passed over and records begin on the third line.
            Int32 intField = -2;
            String strName = "", strIsInternal = "N", strFilterName = "", strColorName = "Silver";
            Color objColor = Color.Silver;
            Double dblWidthRequest = 0;
            Double dblHeightRequest = 0;
            // 9999 marks a translation that the record did not give; a box is only built once both
            // translations have been replaced by real values.
            Double dblTranslationX = 9999;
            Double dblTranslationY = 9999;
            Double dblRotation = 0;
            Double dblRotationX = 0;
            Double dblRotationXAnchor = 0.5;
            Double dblRotationY = 0;
            Double dblRotationYAnchor = 0.5;

            if (bExternal) {
                strText = UserInterface.ReadAsset("HouseExternalOverlays.txt");
                lstOverlayExternal = new List<BoxViewEx>();
            } else {
                strText = UserInterface.ReadAsset("HouseInternalOverlays.txt");
                lstOverlayInternal = new List<BoxViewEx>();
            }

            // intRow is a page field and is not changed below, so every overlay goes into the same
            // grid row and is positioned only by its translation.
            intRow = 0;
            while (!bAllDone) {
                // Lines are cut at Environment.NewLine; text after the last newline is never read,
                // so each record, including the last one, needs a line break after it.
                intNextCrLf = strText.IndexOf(Environment.NewLine, intOffset);
                if (intNextCrLf >= 0) {
                    intLength = intNextCrLf - intOffset;
                    strLine = strText.Substring(intOffset, intLength);
                    if (intField >= 0) {
                        bLineDone = false;
                        intField = 1;
                        intOffset2 = 0;                          
                        // Every record starts again from the defaults, so a field left out of one
                        // line never takes its value from the line before it.
                        strName = ""; strIsInternal = "N"; strFilterName = ""; strColorName = "Silver";
                        objColor = Color.Silver;
                        dblWidthRequest = 0;
                        dblHeightRequest = 0;
                        dblTranslationX = 9999;
                        dblTranslationY = 9999;
                        dblRotation = 0;
                        dblRotationX = 0;
                        dblRotationXAnchor = 0.5;
                        dblRotationY = 0;
                        dblRotationYAnchor = 0.5;

                        // Each pass takes the text up to the next pipe as field intField. The loop
                        // stops when no pipe is left and intOffset2 has reached the end of the
                        // line. A line such as "Door|Y|Doors|Red|40|80|10|20|" fills fields 1 to 8
                        // and keeps the defaults for rotation.
                        while (!bLineDone) {
                            intNextPipe = strLine.IndexOf("|", intOffset2);
                            if ((intNextPipe <= 0) && (intOffset2 < strLine.Length)) {
                                intNextPipe = strLine.Length - 1;
                            }
                            if (intNextPipe > 0) {
                                intLength2 = intNextPipe - intOffset2;
                                strSubLine = strLine.Substring(intOffset2, intLength2);
                                // Fields are, in order: name, internal flag, filter, color name,
                                // width, height, translation X and Y, rotation, rotation X and its
                                // anchor, rotation Y and its anchor; any field after the
                                // thirteenth is read and dropped.
                                if (intField == 1) {
                                    strName = strSubLine;
                                } else if (intField == 2) {
                                    strIsInternal = strSubLine;
                                } else if (intField == 3) {
                                    strFilterName = strSubLine;
                                } else if (intField == 4) {
                                    strColorName = strSubLine;
                                    // An empty color field is treated as Silver before
                                    // GetOverlayColor maps the name to a Color.
                                    if (strColorName == "") { strColorName = "Silver"; }
                                    objColor = GetOverlayColor(strColorName);
                                } else if (intField == 5) {
                                    dblWidthRequest = Convert.ToDouble(strSubLine);
                                } else if (intField == 6) {
                                    dblHeightRequest = Convert.ToDouble(strSubLine);
                                } else if (intField == 7) {
                                    dblTranslationX = Convert.ToDouble(strSubLine);
                                } else if (intField == 8) {
                                    dblTranslationY = Convert.ToDouble(strSubLine);
                                } else if (intField == 9) {
                                    dblRotation = Convert.ToDouble(strSubLine);
                                } else if (intField == 10) {
                                    dblRotationX = Convert.ToDouble(strSubLine);
                                } else if (intField == 11) {
                                    dblRotationXAnchor = Convert.ToDouble(strSubLine);
                                } else if (intField == 12) {
                                    dblRotationY = Convert.ToDouble(strSubLine);
                                } else if (intField == 13) {
                                    dblRotationYAnchor = Convert.ToDouble(strSubLine);
                                }
                                intOffset2 = intNextPipe + 1;
                                intField++;
                            } else {
                                bLineDone = true;
                            }
                        }

                        // A box is only created when the second field is "Y", in both the external
                        // and the internal file, and when the width and height are positive and
                        // both translations were given.
                        if ((strName != "") && (strIsInternal == "Y") && (strFilterName != "") && (strColorName != "") && (dblWidthRequest > 0) && (dblHeightRequest > 0) && (dblTranslationX != 9999) && (dblTranslationY != 9999)) {
                            objOverlay = new BoxViewEx();
                            objOverlay.Name = strName;
                            objOverlay.Filter = strFilterName;
                            objOverlay.Description = strColorName;
                            objOverlay.BackgroundColor = objColor;
                            objOverlay.HorizontalOptions = LayoutOptions.Start;
                            objOverlay.VerticalOptions = LayoutOptions.Start;
                            objOverlay.WidthRequest = dblWidthRequest;
                            objOverlay.HeightRequest = dblHeightRequest;
                            objOverlay.TranslationX = dblTranslationX;
                            objOverlay.TranslationY = dblTranslationY;
                            // Rotations are only applied when above zero, so zero and negative
                            // angles leave the box unrotated; each anchor is only set together
                            // with its rotation.
                            if (dblRotation > 0) {
                                objOverlay.Rotation = dblRotation;
                            }
                            if (dblRotationX > 0) {
                                objOverlay.RotationX = dblRotationX;
                                objOverlay.AnchorX = dblRotationXAnchor;
                            }
                            if (dblRotationY > 0) {
                                objOverlay.RotationY = dblRotationY;
                                objOverlay.AnchorY = dblRotationYAnchor;
                            }
                            // The box spans columns 0 to 3 of row intRow, with Start alignment, so
                            // TranslationX and TranslationY place it from the top-left corner of
                            // that area.
                            objGridHouse.Children.Add(objOverlay, 0, 4, intRow, intRow + 1);

                            if (bExternal) {
                                lstOverlayExternal.Add(objOverlay);
                            } else {
                                lstOverlayInternal.Add(objOverlay);
                            }

                            // Each box gets its own recognizer; objTap is a page field that is
                            // overwritten for every box, and every tap goes to
                            // imgHouseOverlay_Clicked.
                            objTap = new TapGestureRecognizer();
                            objTap.Tapped += this.imgHouseOverlay_Clicked;
                            objOverlay.GestureRecognizers.Add(objTap);
                        }                       
                    }
                    // This also runs for the two skipped header lines, and it is what moves
                    // intField from -2 up to 0.
                    intField++;
                    intOffset = intNextCrLf + 1;
                } else {
                    bAllDone = true;
                }
            }            
        }

        /// <summary>
        /// Changes the list filter to the text of the button that was pressed, and nothing happens
        /// when that filter is already the current one. The sender must be a ButtonEx, because
        /// otherwise the cast gives null and reading Text throws.
        /// </summary>
        protected async void btnFilter_Clicked(object sender, EventArgs e) {
            String strText = (sender as ButtonEx).Text;
            if (btnFilter.Text != strText) {
                // With the overlay switch off, the house images go back to the grid color and
                // every overlay becomes transparent, so no colored highlight from the previous
                // filter remains.
                if (swShowHouseOverlays.IsToggled == false) {
                    imgHouseExternal.BackgroundColor = UserInterface.objColorGrid;
                    imgHouseInternal.BackgroundColor = UserInterface.objColorGrid;
                    foreach (var objOverlay in lstOverlayExternal) {
                        objOverlay.BackgroundColor = Color.Transparent;
                    }
                    foreach (var objOverlay in lstOverlayInternal) {
                        objOverlay.BackgroundColor = Color.Transparent;
                    }
                }
                // The NROSH button stands for the text held in strShowNROSH, so that text becomes
                // the filter and not the button label.
                if (strText == "NROSH") {
                    strText = strShowNROSH;
                }
                btnFilter.Text = strText;
                // The list is refilled before the find buttons are refreshed. Then the screen is
                // cleared, and ShowHouse_Clicked flips the house view when bInitialized is set.
                await lvAttributes_Fill();
                await FindButtons_Refresh();
                ClearScreen();
                ShowHouse_Clicked();
            }
        }

        /// <summary>
        /// Saves the page and returns false, with nothing written, when validation fails. On
        /// success it saves the property attribute and then, for work items, the work record and
        /// its projected repeats and any changed photos. Last, it updates the selected list cell,
        /// or for a copy it inserts the item into the grouped list.
        /// </summary>
        private Boolean SaveData(Boolean bSaveAsCopy) {
            PropertyAttributeCellData objCellData = null;
            Int32 intPropertyAttributeId = 0, intWorkId = 0;
            Int32 intLife, intLastYear, intActionYear, intCount;
            bool bUpdated = false, bValidData;
            String strData = "";

            // Builds new entities from the controls, so the save always uses the values on screen
            // now.
            SetData();

            // A "Not Applicable" location skips ValidateData entirely, so no field highlighting or
            // alert happens in that case.
            if (objDataPropertyAttribute.Location == "Not Applicable") {
                bValidData = true;
            } else {
                bValidData = ValidateData(bSaveAsCopy);
            }

            if (bValidData) {
                // For a copy the module's PropertyAttributeId is set to 0, while a normal save
                // passes the selected item's id, before SaveDataPropertyAttribute is called.
                if (bSaveAsCopy) {
                    objModule.PropertyAttributeId = 0;
                } else {
                    objModule.PropertyAttributeId = objSelectedItem.PropertyAttributeId;
                }
                objModule.SaveDataPropertyAttribute(objDataPropertyAttribute);
                // The id is read back from the entity after the save, and the work record, the
                // photos and the list cell are all linked to this value.
                intPropertyAttributeId = objDataPropertyAttribute.Id;

                if (objSelectedItem.IsWork) {
                    objDataWork.PropertyAttributeId = intPropertyAttributeId;
                    // A normal save calls DeleteDataWork for this attribute before the work is
                    // saved again, and a copy leaves the source item's work alone.
                    if (!bSaveAsCopy) {
                        objModule.PropertyAttributeId = intPropertyAttributeId;
                        objModule.DeleteDataWork();
                    }
                    // WorkId is set to 0 before each SaveDataWork call, here and in the projection
                    // loop.
                    objModule.WorkId = 0;
                    objDataWork.ModifiedOn = DateTime.Now;
                    objModule.SaveDataWork(objDataWork);
                    intWorkId = objDataWork.Id;
                    // Blank or non-numeric text in the life field is taken as a life of 0.
                    if (!Int32.TryParse(entLife.Text, out intLife)) { intLife = 0; }
                    // Projected work runs up to 50 years past the current year, not past the
                    // action date.
                    intLastYear = DateTime.Now.Year + 50;
                    intActionYear = objDataWork.ActionDate.Year + intLife;
                    intCount = 1;

                    strData = "Component Life (Years) = " + intLife.ToString() + "\n";
                    strData = strData + "Last Year = " + intLastYear.ToString() + "\n\n";
                    strData = strData + intCount.ToString() + ". Condition=" + General.Left(objDataWork.Condition, 1) + ", Priority=" + General.Left(objDataWork.Priority, 1) + ", Year=" + objDataWork.ActionDate.Year.ToString() + ", Completed=" + objDataWork.Completed.ToString() + "\n";
                    // The projection needs a positive life, because with a life of 0 intActionYear
                    // would never grow and the loop would not end. Repair rates get no projection.
                    // For example, if the current year is Y, the action year is Y and the life is
                    // 10, records are saved for Y+10, Y+20, Y+30, Y+40 and Y+50, five in all, and
                    // intCount ends at 6.
                    if (intLife > 0 && objSelectedItem.RateType != "Repair") {
                        while (intActionYear <= intLastYear) {
                            // Only the first projected record can come from a completed job, and
                            // it gets "A - Very Good" and "0 - Not Prioritised". Completed is then
                            // cleared, so every later record gets a blank condition and priority.
                            if (objDataWork.Completed) {
                                objDataWork.Condition = "A - Very Good";
                                objDataWork.Priority = "0 - Not Prioritised";
                                objDataWork.Completed = false;
                            } else {
                                objDataWork.Condition = "";
                                objDataWork.Priority = "";
                            }
                            // Projected records are saved with ModifiedOn cleared, while the
                            // record actually entered gets the current time.
                            objDataWork.ModifiedOn = default(DateTime?);
                            objDataWork.ActionDate = objDataWork.ActionDate.AddYears(intLife);
                            objModule.WorkId = 0;
                            objModule.SaveDataWork(objDataWork);
                            intActionYear = intActionYear + intLife;
                            intCount++;
                            if ((objDataWork.Condition != "") && (objDataWork.Priority != "")) {
                                strData = strData + intCount.ToString() + ". Condition=" + General.Left(objDataWork.Condition, 1) + ", Priority=" + General.Left(objDataWork.Priority, 1) + ", ";
                            } else {
                                strData = strData + intCount.ToString() + ". Condition=" + objDataWork.Condition + ", Priority=" + objDataWork.Priority + ", ";
                            }
                            strData = strData + "Year=" + objDataWork.ActionDate.Year.ToString() + ", Completed=" + objDataWork.Completed.ToString() + "\n";
                        }
                    }
                }

                // A true result means at least one attachment was flagged as changed, and only
                // then are the photo list and the detail page refreshed.
                if (SaveDataPhotos(intPropertyAttributeId)) {
                    General.PhotoListRefresh = true;
                    this.RefreshDetailPage();
                }

                // The selected item is given the saved ids and location before it is put back into
                // the list, so the list shows the record just saved.
                objSelectedItem.PropertyAttributeId = intPropertyAttributeId;
                objSelectedItem.Location = objDataPropertyAttribute.Location;
                objSelectedItem.SubLocation = objDataPropertyAttribute.SubLocation;
                if (objSelectedItem.IsWork) {
                    objSelectedItem.WorkId = intWorkId;
                }
                objSelectedItem.LargeText = LargeText;

                // For a copy the list is walked to find the cell with the selected item number.
                // The item gets number intCountMatching and is inserted right after that cell, and
                // the new row is then selected.
                if (bSaveAsCopy) {
                    foreach (PropertyAttributeGroupData objGroupData in lstGroupsLV) {
                        intCount = 0;
                        foreach (PropertyAttributeCellData objItemData in objGroupData) {
                            intCount++;
                            if (objItemData.ItemNumber == intSelectedItemNumber) {
                                intSelectedItemNumber = intCountMatching;
                                objSelectedItem.ItemNumber = intSelectedItemNumber;
                                // intCount has already counted the matched cell, so inserting at
                                // intCount puts the item directly after it.
                                objGroupData.Insert(intCount, objSelectedItem);
                                lvAttributes.SelectedItem = objGroupData[intCount];
                                bUpdated = true;
                                // The loop breaks right after the Insert, because carrying on with
                                // a foreach over a collection that has just changed would throw.
                                break;
                            }
                        }
                        if (bUpdated) {
                            break;
                        }
                    }
                } else {
                    // For a normal save the matching list cell, when found, gets the saved ids and
                    // location in place.
                    if (objSelectedItem_Find(ref objCellData)) {
                        objCellData.PropertyAttributeId = objSelectedItem.PropertyAttributeId;
                        objCellData.Location = objSelectedItem.Location;
                        objCellData.SubLocation = objSelectedItem.SubLocation;
                        objCellData.WorkId = objSelectedItem.WorkId;
                    }
                }
            }
            // The result is the validation outcome; a false result means the caller stays on the
            // page with the highlighted fields.
            return bValidData;
        }

        /// <summary>
        /// Saves every attachment flagged as changed, linking it to the given property attribute
        /// id. Returns true when any attachment was flagged, even if a save failed.
        /// </summary>
        private Boolean SaveDataPhotos(Int32 intPropertyAttributeId) {
            PropertyAttributeCellData objCellData = null;
            EntityAttachment objAttachment;
            Int32 intRefreshCount, intAttachmentId;
            Int32 intMaxCount = lstAttachment.Count - 1;
            Int32 intCount;
            bool bDataChanged = false, bError = false;

            for (intCount = 0; intCount <= intMaxCount; intCount++) {
                objAttachment = lstAttachment[intCount];
                if (objAttachment.DataChanged) {
                    bDataChanged = true;
                    objAttachment.ReferenceId = intPropertyAttributeId;
                    lstAttachment[intCount].ReferenceId = intPropertyAttributeId;
                    // DataChanged is cleared before the save is tried, so an attachment is only
                    // sent once per flag.
                    lstAttachment[intCount].DataChanged = false;
                    objModule.AttachmentId = objAttachment.AttachmentId;
                    if (!objModule.SaveDataAttachment(ref objAttachment)) {
                        bError = true;
                        intAttachmentId = objAttachment.AttachmentId;
                        lstAttachment[intCount].AttachmentId = intAttachmentId;
                        intNumPhotos++;
                    }
                }
            }
            // The cell's status is rebuilt as "P(n)" from the stored attachment count only when no
            // SaveDataAttachment call returned false.
            if (!bError) {
                if (objSelectedItem_Find(ref objCellData)) {
                    intRefreshCount = objModule.CountAttachments(intPropertyAttributeId);
                    objCellData.Status = "P(" + intRefreshCount + ")";
                }
            }
            return bDataChanged;
        }

        /// <summary>
        /// Replaces objDataPropertyAttribute, and for work items objDataWork too, with new entities
        /// built from the controls. It then updates the pending photo entry.
        /// </summary>
        private void SetData() {
            String s = "";

            // The value text comes from the control that matches intInputType, and any other input
            // type falls back to the entry box.
            if (intInputType == PropertyAttribute.InputType.Button) {
                s = btnValue.Text;
            } else if (intInputType == PropertyAttribute.InputType.Entry) {
                s = entValue.Text;
            } else if (intInputType == PropertyAttribute.InputType.Editor) {
                s = edValue.Text;
            } else if (intInputType == PropertyAttribute.InputType.Date) {
                // In a custom format the "/" is the current culture's date separator, so the
                // stored text follows the device's separator.
                s = dpValue.Date.ToString("dd/MM/yyyy");
            } else {
                s = entValue.Text;
            }

            objDataPropertyAttribute = new EntityPropertyAttribute();
            objDataPropertyAttribute.Id = objSelectedItem.PropertyAttributeId;
            objDataPropertyAttribute.PropertyId = objModule.GetPropertyId();
            objDataPropertyAttribute.AttributeId = objSelectedItem.LookupAttributeId;
            // The "(NOT RECORDED)" placeholder is stored as an empty location, and that is what
            // ValidateData then sees.
            if (btnLocation.Text == "(NOT RECORDED)") {
                objDataPropertyAttribute.Location = "";
            } else {
                objDataPropertyAttribute.Location = btnLocation.Text;
            }
            objDataPropertyAttribute.SubLocation = "";
            objDataPropertyAttribute.Value = s;
            objDataPropertyAttribute.ValueId = objSelectedItem.LookupValueId;
            objDataPropertyAttribute.Comments = edCommentsPA.Text;
            // IsNotApplicable is derived only from the location text, so selecting "Not
            // Applicable" as the location is what marks the attribute.
            objDataPropertyAttribute.IsNotApplicable = (objDataPropertyAttribute.Location == "Not Applicable") ? true : false;

            // Work fields are filled only for work items; for other items objDataWork keeps its
            // earlier value and SaveData does not read it.
            if (objSelectedItem.IsWork) {
                objDataWork = new EntityWork();
                objDataWork.Id = objSelectedItem.WorkId;
                objDataWork.RateId = objSelectedItem.LookupRateId;
                objDataWork.PropertyAttributeId = objSelectedItem.PropertyAttributeId;
                objDataWork.Condition = btnCondition.Text;
                objDataWork.Priority = btnPriority.Text;
                objDataWork.Quantity = General.StringToFloat(entQuantity.Text);
                objDataWork.Cost = General.StringToFloat(entCost.Text);
                objDataWork.ActionDate = dpActionDate.Date;
                objDataWork.Completed = swCompleted.IsToggled;
                // For work items the maintenance comments replace the property-attribute comments
                // that were set above.
                objDataPropertyAttribute.Comments = edCommentsPM.Text;
            }

            // Its result is not used here; what matters is the DataChanged flag it sets on the
            // list entry.
            SetDataPhoto();
        }

        /// <summary>
        /// Copies the edited file name and description of the selected photo into imgPhoto and its
        /// lstAttachment entry and flags that entry as changed. Returns whether anything changed.
        /// </summary>
        private Boolean SetDataPhoto() {
            // intSelectedPhotoNumber counts from 1, so photo 1 is lstAttachment[0]; a value of 0
            // means no photo is selected.
            Int32 intIndex = intSelectedPhotoNumber - 1;
            Boolean bDataChanged = false;

            if (intSelectedPhotoNumber > 0) {
                // Both texts must be filled in and at least one must differ from the stored entry;
                // otherwise the entry keeps its earlier state.
                if ((entFileName.Text != "") && (entDescription.Text != "") && ((entFileName.Text != lstAttachment[intIndex].FileName) || (entDescription.Text != lstAttachment[intIndex].Description))) {
                    bDataChanged = true;
                    imgPhoto.FileName = entFileName.Text;
                    imgPhoto.Description = entDescription.Text;
                    imgPhoto.ReferenceId = objSelectedItem.PropertyAttributeId;
                    lstAttachment[intIndex].FileName = imgPhoto.FileName;
                    lstAttachment[intIndex].Description = imgPhoto.Description;
                    lstAttachment[intIndex].ReferenceId = imgPhoto.ReferenceId;
                    lstAttachment[intIndex].DataChanged = true;
                }
            } else {
                // With no photo selected the photo inputs are reset through InitPhoto.
                InitPhoto();
            }
            return bDataChanged;
        }

        /// <summary>
        /// Checks the required fields of the entities that SetData built and highlights every
        /// failing label with the status colors. It then shows a single alert if any check failed.
        /// </summary>
        private Boolean ValidateData(Boolean bSaveAsCopy) {
            Color objColorFg = UserInterface.objColorLabelEnabled;
            Color objColorBg = Color.Transparent;
            String strError = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";
            Boolean bValidData = true;

            // Before the page is initialized nothing is checked and the result is true.
            if (bInitialized) {
                // Every label is reset first, so a field fixed since the last attempt loses its
                // highlight.
                lblLocation.TextColor = objColorFg;
                lblLocation.BackgroundColor = objColorBg;
                lblAttribute.TextColor = objColorFg;
                lblAttribute.BackgroundColor = objColorBg;
                lblValue.TextColor = UserInterface.objColorQuestionPrimary;
                lblValue.BackgroundColor = objColorBg;
                if (objSelectedItem.IsWork) {
                    lblValueNew.TextColor = UserInterface.objColorQuestionPrimary;
                    lblValueNew.BackgroundColor = objColorBg;
                    lblCondition.TextColor = UserInterface.objColorQuestionPrimary;
                    lblCondition.BackgroundColor = objColorBg;
                    lblPriority.TextColor = UserInterface.objColorQuestionPrimary;
                    lblPriority.BackgroundColor = objColorBg;
                    lblQuantity.TextColor = UserInterface.objColorQuestionPrimary;
                    lblQuantity.BackgroundColor = objColorBg;
                }

                // A location is only required when saving as a copy, and for a normal save an
                // empty location passes.
                if ((objDataPropertyAttribute.Location == "(NOT RECORDED)" || objDataPropertyAttribute.Location == "") && bSaveAsCopy) {
                    bValidData = false;
                    lblLocation.TextColor = UserInterface.objColorFgStatus;
                    lblLocation.BackgroundColor = UserInterface.objColorBgStatus;
                }
                if (objDataPropertyAttribute.AttributeId == 0) {
                    bValidData = false;
                    lblAttribute.TextColor = UserInterface.objColorFgStatus;
                    lblAttribute.BackgroundColor = UserInterface.objColorBgStatus;
                }
                // A value that is empty or still shows the placeholder counts as missing.
                if (objDataPropertyAttribute.Value == "(NOT RECORDED)" || objDataPropertyAttribute.Value == "") {
                    bValidData = false;
                    lblValue.TextColor = UserInterface.objColorFgStatus;
                    lblValue.BackgroundColor = UserInterface.objColorBgStatus;
                }

                // Work items must also have a rate, a chosen condition and priority, and a
                // quantity above zero.
                if (objSelectedItem.IsWork) {
                    if (objDataWork.RateId == 0) {
                        bValidData = false;
                        lblValueNew.TextColor = UserInterface.objColorFgStatus;
                        lblValueNew.BackgroundColor = UserInterface.objColorBgStatus;
                    }
                    if (objDataWork.Condition == "(NOT RECORDED)") {
                        bValidData = false;
                        lblCondition.TextColor = UserInterface.objColorFgStatus;
                        lblCondition.BackgroundColor = UserInterface.objColorBgStatus;
                    }
                    if (objDataWork.Priority == "(NOT RECORDED)") {
                        bValidData = false;
                        lblPriority.TextColor = UserInterface.objColorFgStatus;
                        lblPriority.BackgroundColor = UserInterface.objColorBgStatus;
                    }
                    if (objDataWork.Quantity <= 0) {
                        bValidData = false;
                        lblQuantity.TextColor = UserInterface.objColorFgStatus;
                        lblQuantity.BackgroundColor = UserInterface.objColorBgStatus;
                    }
                }

                // All failing fields are highlighted before the one alert, so the user sees every
                // problem at once.
                if (!bValidData) {
                    UserInterface.Alert(strError, true);
                }
            }
            return bValidData;
        }

        /// <summary>
        /// Each of these page settings is stored as the text of its value under a "PA_" key in the
        /// application properties. The getter returns a default when the key is absent, false for
        /// this one.
        /// </summary>
        private bool ShowHouse {
            get {
                bool bValue = false;
                if (Application.Current.Properties.ContainsKey("PA_ShowHouse")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_ShowHouse"]);
                }
                return bValue;
            }
            set {
                // bool.ToString gives "True" or "False", which Convert.ToBoolean reads back.
                // SavePropertiesAsync is not awaited, so the setter returns before the write
                // finishes.
                Application.Current.Properties["PA_ShowHouse"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        private bool ShowNonCore {
            get {
                bool bValue = false;
                if (Application.Current.Properties.ContainsKey("PA_ShowNonCore")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_ShowNonCore"]);
                }
                return bValue;
            }
            set {
                Application.Current.Properties["PA_ShowNonCore"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        private bool ShowHouseButtons {
            get {
                bool bValue = false;
                if (Application.Current.Properties.ContainsKey("PA_ShowHouseButtons")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_ShowHouseButtons"]);
                }
                return bValue;
            }
            set {
                Application.Current.Properties["PA_ShowHouseButtons"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        private bool ShowCalculator {
            get {
                bool bValue = false;
                if (Application.Current.Properties.ContainsKey("PA_ShowCalculator")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_ShowCalculator"]);
                }
                return bValue;
            }
            set {
                Application.Current.Properties["PA_ShowCalculator"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        private bool ContinuousMode {
            get {
                bool bValue = false;
                if (Application.Current.Properties.ContainsKey("PA_ContinuousMode")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_ContinuousMode"]);
                }
                return bValue;
            }
            set {
                Application.Current.Properties["PA_ContinuousMode"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Unlike the settings above, this one and the two after it default to true when the key
        /// has never been stored.
        /// </summary>
        private bool ShowFindButtons {
            get {
                bool bValue = true;
                if (Application.Current.Properties.ContainsKey("PA_ShowFindButtons")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_ShowFindButtons"]);
                }
                return bValue;
            }
            set {
                Application.Current.Properties["PA_ShowFindButtons"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        private bool ShowNonEssential {
            get {
                bool bValue = true;
                if (Application.Current.Properties.ContainsKey("PA_ShowNonEssential")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_ShowNonEssential"]);
                }
                return bValue;
            }
            set {
                Application.Current.Properties["PA_ShowNonEssential"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        private bool LargeText {
            get {
                bool bValue = true;
                if (Application.Current.Properties.ContainsKey("PA_LargeText")) {
                    bValue = Convert.ToBoolean(Application.Current.Properties["PA_LargeText"]);
                }
                return bValue;
            }
            set {
                Application.Current.Properties["PA_LargeText"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Defaults to 5 photos; a stored text that is not a whole number makes Convert.ToInt32
        /// throw in the getter.
        /// </summary>
        private Int32 MaxPhotos {
            get {
                Int32 i = 5;
                if (Application.Current.Properties.ContainsKey("PA_MaxPhotos")) {
                    i = Convert.ToInt32(Application.Current.Properties["PA_MaxPhotos"]);
                }
                return i;
            }
            set {
                Application.Current.Properties["PA_MaxPhotos"] = value.ToString();
                Application.Current.SavePropertiesAsync();
            }
        }

        /// <summary>
        /// Shows the external or internal house frame and its overlays according to bShowExternal,
        /// and hides the other set.
        /// </summary>
        protected void ShowOverlays() {
            bool bEnabled = swShowHouseOverlays.IsToggled;

            fraHouseExternal.IsVisible = bShowExternal;
            fraHouseInternal.IsVisible = !bShowExternal;
            foreach (BoxViewEx objOverlay in lstOverlayExternal) {
                objOverlay.IsVisible = bShowExternal;
                // Overlays of the shown set are drawn at 0.25 opacity when the overlay switch is
                // on, and at 0 when it is off.
                if (bEnabled && bShowExternal) {
                    objOverlay.Opacity = 0.25;
                } else {
                    objOverlay.Opacity = 0;
                }
            }

            foreach (BoxViewEx objOverlay in lstOverlayInternal) {
                objOverlay.IsVisible = !bShowExternal;
                if (bEnabled && !bShowExternal) {
                    objOverlay.Opacity = 0.25;
                } else {
                    objOverlay.Opacity = 0;
                }
            }
        }

        /// <summary>
        /// Shows the external house view, or hides the house when the external view is already
        /// showing. bInitialized is cleared during the call so ShowHouse_Clicked applies the stored
        /// ShowHouse and does not flip it again.
        /// </summary>
        protected void ShowHouseExternal_Clicked() {
            bool bWasShown = ShowHouse;
            if (ShowHouse && bShowExternal) {
                ShowHouse = false;
            } else {
                ShowHouse = true;
            }
            bShowExternal = true;
            bInitialized = false;
            // ShowHouse_Clicked runs only when visibility changes. For example, moving from the
            // internal view to the external one while the house is shown keeps bWasShown and
            // ShowHouse both true, so only ShowOverlays runs and the saved grid states stay as
            // they were.
            if (!bWasShown || !ShowHouse) { ShowHouse_Clicked(); }
            ShowOverlays();
            // bInitialized ends true whatever it was before, and later calls to ShowHouse_Clicked
            // and ValidateData depend on that.
            bInitialized = true;
        }

        /// <summary>
        /// Works like ShowHouseExternal_Clicked but for the internal view, hiding the house when
        /// the internal view is already showing.
        /// </summary>
        protected void ShowHouseInternal_Clicked() {
            bool bWasShown = ShowHouse;
            if (ShowHouse && !bShowExternal) {
                ShowHouse = false;
            } else {
                ShowHouse = true;
            }
            bShowExternal = false;
            bInitialized = false;
            if (!bWasShown || !ShowHouse) { ShowHouse_Clicked(); }
            ShowOverlays();
            bInitialized = true;
        }

        /// <summary>
        /// When bInitialized is set, this flips the stored ShowHouse setting; otherwise it only
        /// applies the stored value. The house grid then replaces the four detail grids, or the
        /// detail grids come back.
        /// </summary>
        protected void ShowHouse_Clicked() {
            if (bInitialized) {
                ShowHouse = !ShowHouse;
            }
            if (ShowHouse) {
                // The visibility of each detail grid is recorded before it is hidden, so hiding
                // the house can restore it. If this branch ran twice without the hide branch
                // between, the second run would record the grids as already hidden.
                bPropertyAttributeVisible = objGridPropertyAttribute.IsVisible;
                bMaintenanceVisible = objGridMaintenance.IsVisible;
                bPhotoVisible = objGridPhoto.IsVisible;
                bBlankVisible = objGridBlank.IsVisible;
                btnFilter.IsEnabled = false;
                objGridPropertyAttribute.IsVisible = false;
                objGridMaintenance.IsVisible = false;
                objGridPhoto.IsVisible = false;
                objGridBlank.IsVisible = false;
                objGridHouse.IsVisible = true;
            } else {
                // The filter button is only usable while the house is hidden.
                btnFilter.IsEnabled = true;
                objGridPropertyAttribute.IsVisible = bPropertyAttributeVisible;
                objGridMaintenance.IsVisible = bMaintenanceVisible;
                objGridPhoto.IsVisible = bPhotoVisible;
                objGridBlank.IsVisible = bBlankVisible;
                objGridHouse.IsVisible = false;
            }
        }

        /// <summary>
        /// Adds the previous and next toolbar items in update mode. IndexOf gives -1 when
        /// objGotoNext is absent, and the &lt;= 0 test keeps the four items from being added twice.
        /// After the inserts objGotoNext sits at index 3.
        /// </summary>
        protected void Goto_Add() {
            if (bModeUpdate && ToolbarItems.IndexOf(objGotoNext) <= 0) {
                ToolbarItems.Insert(0, objGotoPrevSeparator);
                ToolbarItems.Insert(1, objGotoPrev);
                ToolbarItems.Insert(2, objGotoNextSeparator);
                ToolbarItems.Insert(3, objGotoNext);
            }
        }

        /// <summary>
        /// Removes the four navigation items only when objGotoNext is present past the first slot,
        /// so the items are added and removed as one group of four.
        /// </summary>
        protected void Goto_Delete() {
            if (bModeUpdate && ToolbarItems.IndexOf(objGotoNext) > 0) {
                ToolbarItems.Remove(objGotoPrevSeparator);
                ToolbarItems.Remove(objGotoPrev);
                ToolbarItems.Remove(objGotoNextSeparator);
                ToolbarItems.Remove(objGotoNext);
            }
        }
    }
}
