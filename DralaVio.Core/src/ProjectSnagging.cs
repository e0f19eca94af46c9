using System;
using System.Collections.Generic;
using System.Linq;
using DralaVio.Core.Modules;
using DralaVio.Access.Entities;
using DralaVio.Core.Transfer;
using DralaVio.Access;

namespace DralaVio.Core
{
    /// <summary>
    /// Handles snagging work for projects
    /// </summary>
    class ProjectSnagging
    {
        private ProjectSurvey mSurvey;

        /// <summary>
        /// Creates a new instance to handle projects relating to the provided survey
        /// </summary>
        /// <param name="survey"></param>
        public ProjectSnagging(ProjectSurvey survey)
        {
            mSurvey = survey;
        }

        /// <summary>
        /// Prepares survey information for uploading to the server
        /// </summary>
        /// <returns></returns>
        public List<TransferWorkValidation> PrepareForUpload()
        {
            // Review records are only defined for Stage 4 surveys. Anything else throws rather
            // than uploading an empty list.
            if (mSurvey == null || mSurvey.SurveyMode != ProjectSurvey.Mode.STAGE4)
            {
                LifespanLogger.Info("Cannot generate snagging.  Surey was not set, or it was not for a Stage 4 survey.");
                throw new InvalidOperationException("Surey was not set, or it was not for a Stage 4 survey.");
            }

            IList<ProjectSurvey.SurveyItem> surveyItems = mSurvey.GetSurveyItems(true);
            Dictionary<string, TransferWorkValidation> addressSnagging = new Dictionary<string, TransferWorkValidation>();

            if ( surveyItems != null && surveyItems.Count > 0)
            {
                LifespanLogger.Debug(string.Format("Found {0} Stage 4 Survey Items.  Generating snagging list ready for upload...", surveyItems.Count));

                foreach(ProjectSurvey.SurveyItem item in surveyItems)
                {
                    /* Create instance of TransferWorkValidation for this address */
                    if (!addressSnagging.ContainsKey(item.UPRN)) addressSnagging.Add(item.UPRN, new TransferWorkValidation(item.UPRN));

                    TransferWorkReview review = ToReviewItem(item);

                    /* Generate the snagging transfer object to go with survey obj */
                    if (review != null)
                        addressSnagging[item.UPRN].Items.Add(review);
                }
            }

            // Addresses come out in dictionary order, not survey order. No survey items gives an
            // empty list.
            return addressSnagging.Values.ToList();
        }

        /// <summary>
        /// Applies matching work as stage 5
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="validation"></param>
        public void ApplySnaggingToProject(LifespanSharedConnection connection, IList<TransferWorkValidation> validation)
        {
           
        }

        /// <summary>
        /// Converts the provided survey item to a snagging item that can be saved to the database
        /// as a part of the snagging works
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private TransferWorkReview ToReviewItem(ProjectSurvey.SurveyItem item)
        {
            TransferWorkReview result = new TransferWorkReview()
            {
                AppliesToWork = item.AppliesToWork,
                ComponentCode = item.ComponentCode,
                ReviewDate = item.ModifiedOn != null ? item.ModifiedOn.Value : DateTime.Now,
            };

            WorkIXDAZO.Status statusValue = (WorkIXDAZO.Status)item.Status;

            switch(statusValue)
            {
                case WorkIXDAZO.Status.Phase4_CompletedCorrected:
                    result.WorkIsComplete = true;
                    result.WorkIsSatisfactory = true;
                    // Only corrected and not-completed results carry an adjusted quantity.
                    // Satisfactory and unsatisfactory results send null so the planned quantity
                    // stands.
                    result.UpdatedQuantity = Convert.ToDecimal(item.AdjustedQuantity);
                    break;
                case WorkIXDAZO.Status.Phase4_CompletedSatisfactory:
                    result.WorkIsComplete = true;
                    result.WorkIsSatisfactory = true;
                    result.UpdatedQuantity = null;
                    break;
                case WorkIXDAZO.Status.Phase4_CompletedUnsatisfactory:
                    result.WorkIsComplete = true;
                    result.WorkIsSatisfactory = false;
                    result.UpdatedQuantity = null;
                    break;
                case WorkIXDAZO.Status.Phase4_NotCompleted:
                    result.WorkIsComplete = false;
                    // The work was not done, so whether it is satisfactory is left unknown rather
                    // than false.
                    result.WorkIsSatisfactory = null;
                    result.UpdatedQuantity = Convert.ToDecimal(item.AdjustedQuantity);
                    break;
                default:
                    // Statuses that are not Stage 4 outcomes produce no review. The caller drops
                    // the null.
                    LifespanLogger.Info("Status was not set or was not valid for snagging: " + item.Status);
                    return null;
            }

            result.Comments = item.Comments;

            return result;
        }
    }
}
