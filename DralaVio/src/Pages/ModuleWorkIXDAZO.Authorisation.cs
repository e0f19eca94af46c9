/*
 * Shows and saves the work authorisation for the module's current address.
 * btnSummaryAuth_OnButtonClicked hides the summary panel, shows the authorisation panel and loads
 * the stored declaration fields. It then calls swSummaryAuthorised_Toggled, which enables or
 * clears the inputs and chooses between the saved signature image and the drawing pad. The toggle
 * handler and the clear handler set the shared bChangeSignature flag. btnSaveAuth_Clicked reads
 * that flag to decide whether to write a new PNG or keep the existing file. btnSaveReview_Clicked
 * saves review data and copies the result into the selected list rows.
 */
using System;
using System.Threading.Tasks;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DralaVio.Core.Modules;
using DralaVio.Access.Entities;
using DralaVio.Common;
using DralaVio.ViewModels;
using SignaturePad;
using SignaturePad.Forms;
using System.IO;

namespace DralaVio.Pages
{
    /// <summary>
    /// Partial Class ModuleWorkIXDAZOPage
    /// </summary>
    public partial class ModuleWorkIXDAZOPage : ContentPage
    {
        /// <summary>
        /// Method btnSummaryAuth_OnButtonClicked
        /// </summary>
        private void btnSummaryAuth_OnButtonClicked(System.Object sender, System.EventArgs e)
        {
            intPartIndex = WorkIXDAZO.PartIndex.SummaryAuthorised;
            // panel for summary
            objStackLayoutSummary.IsVisible = false;
            // panel for summary authorization
            objStackLayoutSummaryAuth.IsVisible = true;
            EnableControls();
            // grab the address summary object
            var objUPRN = objModule.FindAddress();
            // When no address record is found, the panel is still shown but its controls keep
            // whatever values they already held.
            if (objUPRN != null)
            {
                // update the authorisation fields
                lblSummaryDeclaration.Text = "I hereby declare that the Schedule of Works for: " + objModule.Property.FormattedAddress.ToUpper() + " has been recorded on-site and is accurate.  I therefore authorise these works to commence on behalf of: " + General.OrganisationName.ToUpper();
                swSummaryAuthorised.IsToggled = objUPRN.WorkAuthorised;
                entSummarySignedBy.Text = objUPRN.WorkAuthorisedSignedBy;
                dpSummarySignedDate.Date = objUPRN.WorkAuthorisedSignedDate;
                edSignatureFileName.Text = objUPRN.WorkAuthorisedSignatureFilename;
                // The toggle handler is called directly with the stored flag. It runs after the
                // filename is loaded because it reads edSignatureFileName.Text to decide whether a
                // saved signature exists.
                swSummaryAuthorised_Toggled(new object(), new ToggledEventArgs(objUPRN.WorkAuthorised));

            }
        }

        /// <summary>
        /// Method swSummaryAuthorised_Toggled
        /// </summary>
        protected void swSummaryAuthorised_Toggled(System.Object sender, Xamarin.Forms.ToggledEventArgs e)
        {
            // The handler reads the switch itself, not e.Value, so direct calls with any arguments
            // follow the current switch state.
            if (swSummaryAuthorised.IsToggled)
            {
                lblSummarySignedBy.IsEnabled = true;
                entSummarySignedBy.IsEnabled = true;
                lblSummarySignedDate.IsEnabled = true;
                dpSummarySignedDate.IsEnabled = true;
                btnSummarySignedDate.IsEnabled = true;
                lblSummarySignature.IsEnabled = true;

                // check if a signature exists
                if (UserInterface.FileExists(edSignatureFileName.Text))
                {
                    // carry on
                    bChangeSignature = false;
                    // A signature file already exists, so it is shown as an image and the pad is
                    // hidden. bChangeSignature stays false so saving keeps the existing file.
                    objSummarySignature.IsVisible = false;
                    imgSummarySignature.IsVisible = true;
                    // load the signature sourcr
                    imgSummarySignature.Source = ImageSource.FromFile(edSignatureFileName.Text);
                    btnClearSignature.IsVisible = true;
                }
                else
                {
                    // create or overwrite the signature later
                    bChangeSignature = true;
                    // No file was found, so the pad is shown for a new drawing. bChangeSignature
                    // set to true makes saving require the pad and write a new PNG.
                    objSummarySignature.IsVisible = true;
                    imgSummarySignature.IsVisible = false;
                    imgSummarySignature.Source = null;
                    btnClearSignature.IsVisible = false;
                }
                lblSignatureFileName.IsEnabled = true;
            }
            else
            {
                // unauthorised
                bChangeSignature = false;
                // Turning authorisation off blanks the signer and filename and resets the date to
                // now. A later save then stores the address as unauthorised with empty signature
                // fields.
                lblSummarySignedBy.IsEnabled = false;
                entSummarySignedBy.IsEnabled = false;
                entSummarySignedBy.Text = "";
                lblSummarySignedDate.IsEnabled = false;
                dpSummarySignedDate.IsEnabled = false;
                dpSummarySignedDate.Date = DateTime.Now;
                btnSummarySignedDate.IsEnabled = false;
                lblSummarySignature.IsEnabled = false;
                objSummarySignature.IsVisible = false;
                imgSummarySignature.IsVisible = true;
                imgSummarySignature.Source = null;
                btnClearSignature.IsVisible = false;
                lblSignatureFileName.IsEnabled = false;
                edSignatureFileName.Text = "";
            }
        }

        /// <summary>
        /// Method btnSummarySignedDate_OnButtonClicked
        /// </summary>
        protected void btnSummarySignedDate_OnButtonClicked(System.Object sender, System.EventArgs e)
        {
            dpSummarySignedDate.Date = DateTime.Now;
        }

        /// <summary>
        /// Method btnClearSignature_OnButtonClicked
        /// </summary>
        protected void btnClearSignature_OnButtonClicked(System.Object sender, System.EventArgs e)
        {
            // Clearing drops the shown image and the filename. Setting bChangeSignature forces the
            // next authorised save to require a drawn signature and write it out.
            bChangeSignature = true;
            objSummarySignature.IsVisible = true;
            imgSummarySignature.Source = null;
            imgSummarySignature.IsVisible = false;
            btnClearSignature.IsVisible = false;
            // clear filename
            edSignatureFileName.Text = "";
        }

        /// <summary>
        /// Method btnSaveAuth_Clicked
        /// </summary>
        protected async Task<Boolean> btnSaveAuth_Clicked()
        {
            // These are the normal label colours, used to reset any earlier error highlighting
            // before validating again.
            var strMessage = UserInterface.objColorLabelEnabled;
            var strBackground = Color.Transparent;
            var strError = "IMPORTANT : You MUST Complete ALL the Highlighted Fields Before Proceeeding.";

            bool bResult = true;

            // grab the address summary object
            var objUPRN = objModule.FindAddress();
            if (objUPRN != null)
            {
                // reset the errors
                lblSummarySignedBy.TextColor = strMessage;
                lblSummarySignedBy.BackgroundColor = strBackground;
                // authorisation
                if (swSummaryAuthorised.IsToggled && string.IsNullOrEmpty(entSummarySignedBy.Text))
                {
                    // Only the first failing check is highlighted. A missing signer name is
                    // reported before a blank pad.
                    bResult = false;
                    lblSummarySignedBy.TextColor = UserInterface.objColorFgStatus;
                    lblSummarySignedBy.BackgroundColor = UserInterface.objColorBgStatus;
                }
                else
          if (swSummaryAuthorised.IsToggled && bChangeSignature && objSummarySignature.IsBlank)
                {
                    // A blank pad fails only when a new signature is needed; an existing saved
                    // file satisfies the check.
                    bResult = false;
                    lblSummarySignature.TextColor = UserInterface.objColorFgStatus;
                    lblSummarySignature.BackgroundColor = UserInterface.objColorBgStatus;
                }

                if (bResult)
                {
                    // The path is rebuilt from the UPRN on every authorised save. For UPRN 1001 it
                    // gives <images folder>/WorkAuthorisedSignature_1001.png, so each address has
                    // one signature file that a new drawing replaces.
                    if (swSummaryAuthorised.IsToggled)
                    {
                        // set the default filename with UPRN
                        edSignatureFileName.Text = UserInterface.GetFolderPathAppImages() + "/" + "WorkAuthorisedSignature_" + objUPRN.UPRN + ".png";
                    }
                    else
                    {
                        edSignatureFileName.Text = "";
                    }

                    // save the authorisation fields
                    objUPRN.WorkDeclaration = lblSummaryDeclaration.Text;
                    objUPRN.WorkAuthorised = swSummaryAuthorised.IsToggled;
                    objUPRN.WorkAuthorisedSignedBy = entSummarySignedBy.Text;
                    objUPRN.WorkAuthorisedSignedDate = dpSummarySignedDate.Date;
                    objUPRN.WorkAuthorisedSignatureFilename = edSignatureFileName.Text;

                    // The address record is saved before any image is written, with the filename
                    // already set from the step above.
                    objModule.SaveAddress(ref objUPRN);

                    // The app images folder is created before a signature PNG can be written into
                    // it.
                    UserInterface.FolderCreateAppImages();
                    // The pad is exported only when authorised with a new drawing. An authorised
                    // save with an existing file leaves that file as it is.
                    if (swSummaryAuthorised.IsToggled && bChangeSignature)
                    {
                        // delete the file if exists
                        UserInterface.FileDelete(edSignatureFileName.Text);
                        // save the signature
                        Stream stream = await objSummarySignature.GetImageStreamAsync(SignatureImageFormat.Png);
                        // Any old file is deleted first, then the pad is rendered as a PNG stream
                        // and written to the UPRN-based path.
                        UserInterface.SaveImageStream(edSignatureFileName.Text, stream);

                    }
                    else
                    {
                        if (!swSummaryAuthorised.IsToggled)
                        {
                            // delete the file if exists
                            UserInterface.FileDelete(edSignatureFileName.Text);
                        }
                    }
                }

                // The caller gets bResult to tell whether the authorisation was stored. The alert
                // appears only when validation failed.
                if (!bResult)
                {
                    UserInterface.Alert(strError, true);
                }
            }
            // If no address record exists, true is returned even though nothing was validated or
            // saved.
            return bResult;
        }

        /// <summary>
        /// Method btnSaveReview_Clicked
        /// </summary>
        protected void btnSaveReview_Clicked()
        {
            // save review data
            var bResult = SaveDataReview();
            // List rows are updated only after SaveDataReview reports success.
            if (bResult)
            {
                // The rate row is updated only when it refers to the same work record as objData.
                // Its quantity gets a prefix, so 3 shows as "QTY=3".
                if (objSelectedItem != null && objSelectedItem.WorkId == objData.Id)
                {
                    // update rate IXDAZO
                    objSelectedItem.AssignTo = objData.AssignTo;
                    objSelectedItem.Quantity = "QTY=" + objData.Quantity.ToString();
                    objSelectedItem.AssignToColor = FindAssignToColor(objData.AssignTo);
                }

                if (objSelectedItemSummary != null)
                {
                    // update work summary
                    objSelectedItemSummary.AssignTo = objData.AssignTo;
                    objSelectedItemSummary.Quantity = objData.Quantity.ToString();
                    // Cost is formatted as currency for the current culture, so 12.5 shows as
                    // £12.50 under en-GB.
                    objSelectedItemSummary.TotalCost = objData.TotalCost.ToString("C");
                    objSelectedItemSummary.Comments = objData.Comments;
                }
            }
        }
    }
}
