/*
 * Synchronises projects between the device's local store and a REST service: it fetches the
 * project list, then for each project optionally uploads local changes and downloads the server's
 * data. SyncProject runs the upload first, and only for a project already on the device, then the
 * download, and maps both results to a SyncState. The download saves the project and imports
 * addresses, tenants, programme dates, rates, works, survey quantities, snagging and forms in that
 * order inside one transaction on a single connection, stopping at the first step that reports
 * false. Uploads post changed survey items, photographs, snagging and modified forms, and clear
 * local modified flags only after a post succeeds. Progress and failures reach callers through the
 * OnSyncUpdate and OnSyncFailure events, driven by counters kept on the instance.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using DralaVio.Core;
using DralaVio.Core.Modules;
using DralaVio.Core.Dependency;
using DralaVio.Core.Transfer;
using DralaVio.Access;
using DralaVio.Access.Net;

namespace DralaVio.Core.Sync
{
    /// <summary>
    /// Every method below shares the progress fields mOverallProgress, mStepsCompleted and
    /// mMaximumSteps on the instance; DownloadProject resets only mStepsCompleted, while the other
    /// two keep their values from one call to the next.
    /// </summary>
    public class Sync
    {
        /**********************************************************************
		 * Constants
		 * */

        private const string DOC_CAT_SURVEYS = "surveys";
        private const string DOC_CAT_COMPLETION = "completion";
        private const string DOC_TYPE_VALIDATION = "validation";
        private const string DOC_TYPE_HANDOVER = "handover";

        /// <summary>
        /// Programme type and stage that become the last two URL segments when DownloadSurveyDates
        /// fetches survey dates through GetServiceUrlProgramme; DownloadProject passes
        /// PROG_STAGE_SURVEY as the stage.
        /// </summary>
        private const string PROG_TYPE_SURVEY = "Surveys";
        private const string PROG_STAGE_SURVEY = "Anticipated";

        /// <summary>
        /// Stage segments for the Variations endpoint; each stage's download and upload use the
        /// same value, and VAR_STATE_WORK also names the planned works endpoint.
        /// </summary>
        private const string VAR_STATE_SURVEY = "Surveys";
        private const string VAR_STATE_WORK = "Works";
        private const string VAR_STATE_VALIDATE = "Validation";

        /// <summary>
        /// Form type names sent as URL segments: FetchForm puts them where a UPRN normally sits,
        /// while UploadForm puts them after the Forms segment.
        /// </summary>
        private const string FORM_PRE_ENTRY = "PreEntry";
        private const string FORM_TENANT_DETAIL = "TenantProfile";
        private const string FORM_DISABLED_ADAPTATIONS = "DisabledAdaptationsReferral";
        private const string FORM_WHITE_APPLIANCES = "WhiteAppliances";
        private const string FORM_TENANT_PREF_KB = "TenantPreferenceKB";
        private const string FORM_CONTRACTOR_SURVEY = "ContractorSurvey";

        private const int ERR_ATTACH_NOT_FOUND = 4001;

        /// <summary>
        /// Step counts per project used for the progress total; mMaximumSteps starts at their sum,
        /// 12 + 5 = 17, and SyncProject subtracts the upload share whenever no upload runs.
        /// </summary>
        private const int PROGRESS_STEPS_PER_PROJECT_DOWNLOAD = 12;
        private const int PROGRESS_STEPS_PER_PROJECT_UPLOAD = 5;

        /**********************************************************************
		 * Events
		 */

        /// <summary>
        /// Called when processing a project during the sync process
        /// </summary>
        public delegate void OnSyncUpdateHandler(
            object sender, 
            int projectsProcessed, 
            string projectName, 
            int projectProgress,
            string progressDetail,
            int projectTotalProgress
        );
        public event OnSyncUpdateHandler OnSyncUpdate;

        #region LEVEL_DEF
        /// <summary>
        /// Severity sent with OnSyncFailure. The alias members share values with Minor, Serious and
        /// Fatal, so UserError equals Minor and so on; RaiseFailure logs level.ToString(), which
        /// for a shared value may print either name.
        /// </summary>
        public enum SyncFailure
        {
            Minor = 0,
            Serious = 1,
            Fatal = 2,
            UserError = Minor,
            ServerError = Serious,
            ApplicationError = Fatal
        }
        #endregion LEVEL_DEF

        /// <summary>
        /// Per-project result of SyncProject. The values behave like bits: DownloadedOnly is 1,
        /// UploadedOnly is 2, and FullSync is 3, both together; Success is another name for
        /// FullSync.
        /// </summary>
        public enum SyncState
        {
            Failed = 0,
            DownloadedOnly = 1,
            UploadedOnly = 2,
            FullSync = 3,
            Success = FullSync
        }

        public struct UploadResult
        {
            public bool IsPartialUpload;
            public uint RequestedUploadCount;
            public uint SuccessfulUploadCount;
            public uint PartialUploadCount;
            public uint FailedUploadCount;
        }

        /// <summary>
        /// Raised when a failure of some kind was raised.  Details will be
        /// contained in the event to indicate a level of notification.
        /// </summary>
        public delegate void OnSyncFailureHandler(object sender, string projectName, SyncFailure level, string description);
        public event OnSyncFailureHandler OnSyncFailure;

        /**********************************************************************
		 * Fields
		 * */
        private int mOverallProgress = 0;
        /// <summary>
        /// Steps finished for the current project, passed to SendUpdate as progress; each step
        /// sends it unchanged when it starts and incremented when it is done.
        /// </summary>
        private int mStepsCompleted = 0;
        /// <summary>
        /// Total steps sent with every update; SyncProject lowers it by
        /// PROGRESS_STEPS_PER_PROJECT_UPLOAD each time a project goes without an upload.
        /// </summary>
        private int mMaximumSteps = PROGRESS_STEPS_PER_PROJECT_DOWNLOAD + PROGRESS_STEPS_PER_PROJECT_UPLOAD;

        /**********************************************************************
		 * Methods
		 * */

        public Sync()
        {

        }

        /// <summary>
        /// Fetches the project list from the Projects endpoint. IssueGetRequest turns an empty
        /// reply into null and wraps every failure in SyncException, which is logged here and
        /// rethrown with a new message.
        /// </summary>
        public async Task<IList<Project>> GetProjects()
        {
            List<Project> userProjects = new List<Project>();
            try
            {
                // Get projects from endpoint Get api/projects/
                var result = await IssueGetRequest<Project>(GetServiceUrl("Projects"));

                // A null result means the service sent no projects, and the empty list is
                // returned.
                if (result != null && result.Count > 0)
                {

                    userProjects.AddRange(result);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error fetching projects.", sex);
                throw new SyncException("Could not fetch projecs.", sex);
            }

            return userProjects;
        }

        public async Task<Sync.SyncState[]> SyncProjects(
            IList<Project> projectsToSync,
            bool enableDownload,
            bool enableUpload)
        {
            // Results are stored by index, so syncStates[i] belongs to projectsToSync[i]; a null
            // entry in the list yields Failed at its index.
            SyncState[] syncStates = new SyncState[projectsToSync.Count];

            for (int projectIndex = 0; projectIndex < projectsToSync.Count; projectIndex++)
            {
                Project project = projectsToSync[projectIndex];

                // Awaited in turn, so projects are processed one at a time and mStepsCompleted
                // describes only the current one.
                SyncState state = await SyncProject(project, enableDownload, enableUpload);
                syncStates[projectIndex] = state;
            }

            return syncStates;
        }

        /// <summary>
        /// Upload runs before download, so local changes are posted before the server data for the
        /// project is imported again.
        /// </summary>
        public async Task<SyncState> SyncProject(
            Project project,
            bool enableDownload,
            bool enableUpload)
        {
            bool downloadAttempt = false;
            bool uploadAttempt = false;

            // Starting each flag as the negation of its switch makes a disabled direction count as
            // done. With both switches false: the upload branch sets uploaded, no download runs,
            // downloaded stays true, and the result is FullSync with no request sent.
            bool downloaded = (!enableDownload);
            bool uploaded = (!enableUpload);

            SyncState state = SyncState.Failed;

            if (project == null)
            {
                LifespanLogger.Info("Sync failed because project was NULL.  Return sync state as FAILED.");
                return SyncState.Failed;
            }

            // Only perform upload operations if project has actually been
            // downloaded... and only if upload is enabled.
            if (enableUpload && project.IsDownloaded)
            {
                uploadAttempt = true; ;
                uploaded = await UploadProject(project);
            }
            else
            {
                // A project not yet on the device has nothing to upload, so the upload counts as
                // done, as a disabled one does.
                uploaded = true;
                // Takes the upload share out of the total passed to SendUpdate, because no upload
                // step reports progress for this project.
                mMaximumSteps -= PROGRESS_STEPS_PER_PROJECT_UPLOAD;
            }

            if (enableDownload)
            {
                downloadAttempt = true;
                downloaded = await DownloadProject(project);
            }

            // Mapping, where "ok" means success, disabled or skipped: download ok and upload ok gives
            // FullSync. Download ok and upload tried but failed gives DownloadedOnly. Upload ok
            // and download tried but failed gives UploadedOnly. Anything else gives Failed,
            // including a null project.
            if (downloaded && uploaded)
            {
                state = SyncState.FullSync;
            }
            else if (downloaded && uploadAttempt)
            {
                // Example: upload enabled and attempted but UploadProject returned false, download
                // succeeded; the first test fails on uploaded, and this one matches.
                state = SyncState.DownloadedOnly;
            }
            else if (uploaded && downloadAttempt)
            {
                state = SyncState.UploadedOnly;
            }
            else
            {
                state = SyncState.Failed;
            }

            return state;
        }

        #region DOWNLOAD_METHODS
        /// <summary>
        /// Imports one project inside a single transaction on one connection. The project is saved
        /// first, then each import step runs in a fixed order; a step returning false returns at
        /// once, leaving the using block before TransactionCommit, so the commit happens only when
        /// every step succeeds.
        /// </summary>
        async Task<bool> DownloadProject(Project project)
        {
            bool succeeded = true;

            // Resets the per-project step counter; this also discards any steps counted by the
            // upload SyncProject ran just before.
            mStepsCompleted = 0;

            try
            {
                using (LifespanSharedConnection connection = LifespanSharedConnection.Create())
                {

                    // Begins the transaction that holds the project save and every import step
                    // below, all on this one connection.
                    connection.TransactionBegin();

                    SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Saving Project...", mMaximumSteps);

                    // Save the project
                    project.Save(connection);


                    if (!await DownloadAddressesForProject(connection, project))
                    {
                        LifespanLogger.Debug("Failed to download addresses for project " + project.PID);
                        return false;
                    }

                    if (!await DownloadTenantDetailsForProject(connection, project))
                    {
                        LifespanLogger.Debug("Failed to download tenant information for project " + project.PID);
                        return false;
                    }

                    if (!await DownloadSurveyDates(connection, project, PROG_STAGE_SURVEY))
                    {
                        LifespanLogger.Debug("Failed to download survey dates for project " + project.PID);
                        return false;
                    }

                    if (!await DownloadSORForProject(connection, project))
                    {
                        LifespanLogger.Debug("Failed to download SOR for project " + project.PID);
                        return false;
                    }

                    if (!await DownloadPlannedWorksForProject(connection, project))
                    {
                        LifespanLogger.Debug("Failed to download planned works for project " + project.PID);
                        return false;
                    }

                    if (!await DownloadSurveyAndVariations(connection, project))
                    {
                        LifespanLogger.Debug("Failed to download Surveys and/or Variations for project " + project.PID);
                        return false;
                    }

                    if (!await DownloadSnagging(connection, project))
                    {
                        LifespanLogger.Debug("Failed to download Snagging details for project " + project.PID);
                        return false;
                    }

                    if (!await DownloadForms(project, connection))
                    {
                        LifespanLogger.Debug("Failed to download Forms for project " + project.PID);
                        return false;
                    }

                    // Reached only when every step returned true; nothing imported above is
                    // committed before this point.
                    connection.TransactionCommit();

                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error Downloading project " + project.PID, sex);
                // A SyncException reaching here, such as the one DownloadAddressesForProject
                // rethrows, is reported as Fatal with its message appended.
                RaiseFailure(project.Name, SyncFailure.Fatal,
                    "Project could not be downloaded. " + sex.Message);
                succeeded = false;
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error Downloading project " + project.PID, ex);
                // Any other exception, including one from project.Save or an import call outside a
                // step's own catch, is reported as Serious.
                RaiseFailure(project.Name, SyncFailure.Serious,
                    "Project could not be downloaded due to an unknown error. " +
                    ex.Message);
                succeeded = false;
            }


            // Reached after a completed or caught download; the early returns above leave without
            // it. The value goes out as projectsProcessed in later updates.
            ++mOverallProgress;
            return succeeded;
        }

        /// <summary>
        /// Runs the three upload groups in order. &amp;= with await does not short-circuit, so
        /// snagging and forms still upload after the survey group fails; the result is true only
        /// when all three are.
        /// </summary>
        async Task<bool> UploadProject(Project project)
        {
            bool success = true;

            success &= await UploadSurveyAndVariations(project);
            success &= await UploadSnagging(project);
            success &= await UploadForms(project);

            return success;
        }

        /// <summary>
        /// Imports the project's address list through the shared connection; an empty reply leaves
        /// the step successful with nothing imported.
        /// </summary>
        async Task<bool> DownloadAddressesForProject(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;
            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Project Address List...", mMaximumSteps);
                var result = await IssueGetRequest<TransferAddress>(GetServiceUrl("addresses", project.PID));

                if (result != null && result.Count > 0)
                {
                    // The import uses the caller's connection, so the addresses belong to the
                    // download transaction.
                    Addresses.Current.ImportAddresses(connection, project.PID, result);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error fetching addresses for project " + project.PID + ".", sex);
                RaiseFailure(project.Name, SyncFailure.Fatal, "Could not fetch addresses.");
                // A service error here is rethrown. DownloadProject then reports it as Fatal and
                // the whole project download fails. Any other exception is logged, and the
                // method returns false, so the project download stops.
                throw new SyncException("Could not fetch project addresses.", sex);
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error fetching addresses for project " + project.PID + ".", ex);
                succeeded = false;
            }

            // Runs whether or not the fetch failed, except on the rethrow, so the step counter
            // advances once per returning call.
            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Project Address List Download Complete", mMaximumSteps);

            return succeeded;
        }

        /// <summary>
        /// Imports tenant details for the project. A service error raises a Serious failure, while
        /// any other exception is only logged; both return false, which stops DownloadProject
        /// before the remaining steps.
        /// </summary>
        async Task<bool> DownloadTenantDetailsForProject(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;
            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Tenant Information...", mMaximumSteps);
                var result = await IssueGetRequest<TransferTenantDetail>(GetServiceUrl("Tenants", project.PID));

                if (result != null && result.Count > 0)
                {
                    TenantDetails tenants = new TenantDetails(project.PID);
                    tenants.ImportTenantDetails(connection, result);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading Tenant Information for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious, "Tenant Information could not be downloaded.");
                succeeded = false;
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading Tenant Information for project " + project.PID, ex);
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Tenant Information Download Completed.", mMaximumSteps);

            return succeeded;
        }

        /// <summary>
        /// Imports the schedule of rates, then processes it on the same connection. When rates
        /// arrive the counter advances twice, once between import and processing and once at the
        /// end; an empty reply advances it once. Only SyncException is caught, so other exceptions
        /// reach DownloadProject's general handler.
        /// </summary>
        async Task<bool> DownloadSORForProject(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;

            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Schedule of Rates...", mMaximumSteps);
                IList<TransferSOR> sorResources = await IssueGetRequest<TransferSOR>(GetServiceUrl("SOR", project.PID));

                if (sorResources != null && sorResources.Count > 0)
                {
                    ScheduleOfRates sor = new ScheduleOfRates(project.PID);
                    sor.ImportRates(connection, sorResources);

                    SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Processing Schedule of Rates...", mMaximumSteps);
                    sor.ProcessRates(connection);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading SOR for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious, "Schedule of Rates could not be downloaded.");
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Schedule of Rates Download Completed.", mMaximumSteps);
            return succeeded;
        }

        /// <summary>
        /// Fetches programme dates for the given stage; with PROG_STAGE_SURVEY the URL segments end
        /// in Programme, Surveys, Anticipated under the project. ExceptionMessage may append the
        /// service's error text to the fixed description.
        /// </summary>
        async Task<bool> DownloadSurveyDates(LifespanSharedConnection connection, Project project, string stage)
        {
            bool succeeded = true;

            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Survey Dates...", mMaximumSteps);
                IList<TransferProgramme> surveyDates = await IssueGetRequest<TransferProgramme>(GetServiceUrlProgramme(project.PID, PROG_TYPE_SURVEY, stage));

                if (surveyDates != null && surveyDates.Count > 0)
                {
                    ContractorProgramme programme = new ContractorProgramme(project.PID);
                    programme.ImportDates(connection, surveyDates);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading Survey Dates for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious, ExceptionMessage(sex, "Survey Dates could not be downloaded."));
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Survey Dates Download Completed.", mMaximumSteps);
            return succeeded;
        }

        /// <summary>
        /// Imports planned works from the endpoint named by VAR_STATE_WORK under the project; only
        /// SyncException becomes a false result and a Serious failure.
        /// </summary>
        async Task<bool> DownloadPlannedWorksForProject(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;

            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Planned works...", mMaximumSteps);
                IList<TransferWork> works = await IssueGetRequest<TransferWork>(GetServiceUrl(VAR_STATE_WORK, project.PID));

                if (works != null && works.Count > 0)
                {
                    PlannedWorks plannedWorks = new PlannedWorks(project.PID);
                    plannedWorks.Import(connection, works);

                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading planned works for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious, "Planned works could not be downloaded.");
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Planned works download completed.", mMaximumSteps);
            return succeeded;
        }

        #region QUANTITIES_DOWNLOAD
        /// <summary>
        /// Imports survey quantities for four stages, Budget (STAGE1), Survey (STAGE2), Work
        /// (STAGE3) and Validation (STAGE4), in that order. Every call runs even after one fails,
        /// because &amp;= evaluates its right side each time; the result is false if any failed.
        /// </summary>
        async Task<bool> DownloadSurveyAndVariations(LifespanSharedConnection connection, Project project)
        {
            bool success = true;

            success &= await DownloadQuantitiesBudget(connection, project);
            success &= await DownloadQuantitiesSurvey(connection, project);
            success &= await DownloadQuantitiesWork(connection, project);
            success &= await DownloadQuantitiesValidation(connection, project);

            return success;
        }

        /// <summary>
        /// Uploads the stages in reverse order of the download, Validation first and Budget last,
        /// then photographs. All share one attachment list read once, so ForStage values set by
        /// DoUploadVariations are still on those objects when DoUploadPhotographs runs; the last
        /// stage to touch an attachment leaves its value.
        /// </summary>
        async Task<bool> UploadSurveyAndVariations(Project project)
        {
            bool success = true;

            IList<AttachmentObj> attachments = ProjectSurvey.GetAllAttachments(project.PID);

            success &= await UploadQuantitiesValidation(project, attachments);
            success &= await UploadQuantitiesWork(project, attachments);
            success &= await UploadQuantitiesSurvey(project, attachments);
            success &= await UploadQuantitiesBudget(project, attachments);
            success &= await DoUploadPhotographs(project, attachments);

            return success;
        }

        #region Budget Surveys
        /// <summary>
        /// Imports the budget surveys from the Survey endpoint. Unlike the variation stages this
        /// one also catches other exceptions, logging them without a failure event.
        /// </summary>
        private async Task<bool> DownloadQuantitiesBudget(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;

            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Project Budget Quantities...", mMaximumSteps);
                IList<TransferSurveyAddress> historicSurveyResources =
                    await IssueGetRequest<TransferSurveyAddress>(GetServiceUrl("Survey", project.PID));

                if (historicSurveyResources != null && historicSurveyResources.Count > 0)
                {
                    // STAGE1 selects the budget mode; UploadQuantitiesBudget builds its survey
                    // with the same mode.
                    ProjectSurvey surveys = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE1);
                    surveys.ImportSurveys(connection, historicSurveyResources);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading surveys for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    ExceptionMessage(sex, "Survey (Budget) could not be downloaded."));
                succeeded = false;
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading surveys for project " + project.PID, ex);
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Surveys (Budget) Download Completed.", mMaximumSteps);
            return succeeded;
        }

        /// <summary>
        /// Budget items go through DoUploadBudgetSurvey, which posts survey addresses rather than
        /// variations.
        /// </summary>
        private async Task<bool> UploadQuantitiesBudget(Project project,
            IList<AttachmentObj> attachments)
        {
            ProjectSurvey survey = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE1);
            return await DoUploadBudgetSurvey(project, survey, attachments);
        }

        #endregion Budget Surveys

        #region Survey Stage Variations
        /// <summary>
        /// Imports Survey-stage variations into STAGE2 from the segments Projects, {PID},
        /// Variations, Surveys.
        /// </summary>
        private async Task<bool> DownloadQuantitiesSurvey(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;
            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Project Survey Quantities...", mMaximumSteps);
                IList<TransferVariationAddress> variations =
                    await IssueGetRequest<TransferVariationAddress>(
                        GetServiceUrlVariations("Variations", project.PID, VAR_STATE_SURVEY));

                if (variations != null && variations.Count > 0)
                {
                    ProjectSurvey survey = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE2);
                    survey.ImportVariations(connection, variations);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading survey variations for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    ExceptionMessage(sex, "Survey (Survey) could not be downloaded."));
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Surveys (Survey) Download Completed.", mMaximumSteps);
            return succeeded;
        }

        /// <summary>
        /// Posts changed STAGE2 items to the same Variations and Surveys path they are downloaded
        /// from.
        /// </summary>
        private async Task<bool> UploadQuantitiesSurvey(Project project,
            IList<AttachmentObj> attachments)
        {
            ProjectSurvey survey = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE2);
            return await DoUploadVariations(project, "Variations", VAR_STATE_SURVEY, survey, attachments);
        }
        #endregion Survey Stage Variations

        #region Work Stage Variations
        /// <summary>
        /// Imports Work-stage variations into STAGE3 from the segments Projects, {PID}, Variations,
        /// Works.
        /// </summary>
        private async Task<bool> DownloadQuantitiesWork(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;
            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Project Work Quantities...", mMaximumSteps);
                IList<TransferVariationAddress> variations =
                    await IssueGetRequest<TransferVariationAddress>(
                        GetServiceUrlVariations("Variations", project.PID, VAR_STATE_WORK));

                if (variations != null && variations.Count > 0)
                {
                    ProjectSurvey survey = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE3);
                    survey.ImportVariations(connection, variations);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading work variations for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    ExceptionMessage(sex, "Survey (Work) could not be downloaded."));
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Surveys (Work) Download Completed.", mMaximumSteps);
            return succeeded;
        }

        private async Task<bool> UploadQuantitiesWork(Project project,
            IList<AttachmentObj> attachments)
        {
            ProjectSurvey survey = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE3);
            return await DoUploadVariations(project, "Variations", VAR_STATE_WORK, survey, attachments);
        }
        #endregion Work Stage Variations

        #region Validation Stage Variations
        /// <summary>
        /// Imports Validation-stage variations into STAGE4 from the segments Projects, {PID},
        /// Variations, Validation.
        /// </summary>
        private async Task<bool> DownloadQuantitiesValidation(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;

            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Project Validation Quantities...", mMaximumSteps);
                IList<TransferVariationAddress> variations =
                    await IssueGetRequest<TransferVariationAddress>(
                        GetServiceUrlVariations("Variations", project.PID, VAR_STATE_VALIDATE));

                if (variations != null && variations.Count > 0)
                {
                    ProjectSurvey survey = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE4);
                    survey.ImportVariations(connection, variations);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading survey variations for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    ExceptionMessage(sex, "Survey (Validation) could not be downloaded."));
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Surveys (Validation) Download Completed.", mMaximumSteps);
            return succeeded;
        }

        private async Task<bool> UploadQuantitiesValidation(Project project,
            IList<AttachmentObj> attachments)
        {
            ProjectSurvey survey = new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE4);
            return await DoUploadVariations(project, "Variations", VAR_STATE_VALIDATE, survey, attachments);
        }
        #endregion Validation Stage Variations

        /// <summary>
        /// Posts changed budget items grouped by UPRN, one TransferSurveyAddress per UPRN, then
        /// marks the posted items as uploaded. A failure while building or posting returns false
        /// before any item is marked; a failure while marking only raises a Minor failure and still
        /// returns true.
        /// </summary>
        private async Task<bool> DoUploadBudgetSurvey(Project project, ProjectSurvey survey,
            IList<AttachmentObj> attachments)
        {
            bool succeeded = true;

            IList<ProjectSurvey.SurveyItem> items = survey.GetSurveyItems(true, null);

            LifespanLogger.Debug("Found " + items.Count + " survey items for Budget upload...");

            // No items means nothing to post, and the step counts as successful.
            if (items.Count == 0)
            {
                return succeeded;
            }

            IDictionary<int, List<AttachmentObj>> attachLookup =
                BuildAttachmentLookupForUpload(project.Name, attachments);

            // Null means the lookup could not be built; BuildAttachmentLookupForUpload has already
            // raised the failure.
            if (attachLookup == null)
            {
                return false;
            }

            LifespanLogger.Debug("Processing survey items and building survey budget list to upload");
            List<ProjectSurvey.SurveyItem> uploadedSurveyItem = new List<ProjectSurvey.SurveyItem>();
            Dictionary<string, TransferSurveyAddress> transSurveys = 
                new Dictionary<string, TransferSurveyAddress>();

            try
            {
                foreach (ProjectSurvey.SurveyItem item in items)
                {
                    if (item.HasChanged)
                    {
                        // Get or create this TSA
                        TransferSurveyAddress transSurveyAddress = null;
                        // Example: changed items on UPRNs A, A and B yield two groups, A holding
                        // two survey items and B one, all sent in one POST.
                        if (transSurveys.ContainsKey(item.UPRN))
                        {
                            transSurveyAddress = transSurveys[item.UPRN];
                        }
                        else
                        {
                            // ForUprn starts a new group the first time a UPRN is seen; later
                            // items with that UPRN are added to it.
                            transSurveyAddress = TransferSurveyAddress.ForUprn(item.UPRN);
                            transSurveys.Add(item.UPRN, transSurveyAddress);
                        }

                        // Items with no attachments pass null names; otherwise the names are the
                        // FileNameOnly of every attachment whose ReferenceId equals the item's Id.
                        List<string> attachmentNames = null;
                        if( attachLookup.ContainsKey( item.Id ) ) {
                            attachmentNames =
                                attachLookup[item.Id].Select(s => s.FileNameOnly).ToList();
                        }

                        transSurveyAddress.SurveyItems.Add(item.ToTransferObjectSurvey(attachmentNames));
                        uploadedSurveyItem.Add(item);

                    }
                }
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Failed to build budget quantity upload list.", ex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    "Could not build budget quantity list due to an error.");
                return false;
            }


            LifespanLogger.Debug(
                "Survey count to upload is " + transSurveys.Count);

            if (transSurveys.Count > 0)
            {
                try
                {
                    var addressList = transSurveys
                        .Select(s => s.Value)
                        .Where(w => w.SurveyItems.Count > 0)
                        .ToList();

                    // One POST carries every group; any failure returns before an item is marked.
                    await IssuePostRequest<IList<TransferSurveyAddress>>(
                        GetServiceUrl("Survey", project.PID),
                        addressList);
                }
                catch (RestServiceException rsex)
                {
                    // A RestServiceException is reported as Serious with the service's error text;
                    // any other exception is reported as Fatal.
                    LifespanLogger.Error("Failed to upload budget surveys.", rsex);
                    RaiseFailure(project.Name, SyncFailure.Serious,
                        ExceptionMessage(rsex, "Budget Surveys could not be uploaded. "));
                    return false;
                }
                catch (Exception ex)
                {
                    LifespanLogger.Error("Failed to upload budget surveys.", ex);
                    RaiseFailure(project.Name, SyncFailure.Fatal,
                        ExceptionMessage(ex, "Budget Surveys could not be uploaded due to an error."));
                    return false;
                }
            }

            try
            {
                // Marking runs on a fresh connection, apart from any download transaction, and is
                // committed once for all items.
                using (LifespanSharedConnection connection = LifespanSharedConnection.Create())
                {
                    foreach (ProjectSurvey.SurveyItem item1 in uploadedSurveyItem)
                    {
                        item1.MarkAsUploaded(connection);
                    }

                    connection.TransactionCommit();
                }
            }
            catch (Exception first_ex)
            {
                LifespanLogger.Error("Failed to clear variations modified flag.", first_ex);
                // The post already succeeded, so this is Minor and the method still returns true.
                RaiseFailure(project.Name, SyncFailure.Minor,
                    ExceptionMessage(first_ex, "Variations were uploaded, however they could not be updated locally."));
            }

            return succeeded;
        }

        /// <summary>
        /// Same flow as DoUploadBudgetSurvey for one variation stage, posting
        /// TransferVariationAddress groups to the segments Projects, {PID}, {api}, {stage}. Items
        /// with certain Status values are held back from the post but are marked uploaded
        /// afterwards along with the posted ones.
        /// </summary>
        private async Task<bool> DoUploadVariations(
            Project project,
            string api,
            string stage,
            ProjectSurvey survey,
            IList<AttachmentObj> attachments)
        {
            bool succeeded = true;

            IList<ProjectSurvey.SurveyItem> items = survey.GetSurveyItems(true, null);

            LifespanLogger.Debug("Found " + items.Count + " survey items for Budget upload...");

            if (items.Count == 0)
            {
                return succeeded;
            }

            IDictionary<int, List<AttachmentObj>> attachLookup =
                BuildAttachmentLookupForUpload(project.Name, attachments);

            if (attachLookup == null)
            {
                return false;
            }

            LifespanLogger.Debug("Processing survey items and building variations list to upload");
            Dictionary<string, TransferVariationAddress> transVars = 
                new Dictionary<string, TransferVariationAddress>();
            // uploadedItems holds posted items and skippedItems the held-back ones; both lists are
            // marked once the post step is over.
            List<ProjectSurvey.SurveyItem> uploadedItems = new List<ProjectSurvey.SurveyItem>();
            List<ProjectSurvey.SurveyItem> skippedItems = new List<ProjectSurvey.SurveyItem>();


            try
            {
                foreach (ProjectSurvey.SurveyItem item in items)
                {
                    if (item.HasChanged)
                    {
                        List<string> attachmentNames = null;
                        if( attachLookup.ContainsKey( item.Id ) ) {
                            attachmentNames =
                                attachLookup[item.Id].Select(s => s.FileNameOnly).ToList();
                            // Stamps each of the item's attachments with this stage; this happens
                            // before the status check, so held-back items still stamp their
                            // attachments.
                            foreach (AttachmentObj dd in attachLookup[item.Id])
                            {
                                dd.ForStage = stage;
                            }
                        }

                        // Items with these Status codes are not posted, but they are passed to
                        // MarkAsUploaded after a successful post, and also when nothing is posted
                        // at all.
                        if (item.Status == 401 || item.Status == 402 || item.Status == 403 ||
                           item.Status == 201 || item.Status == 301)
                        {
                            skippedItems.Add(item);
                            continue;
                        }


                        TransferVariationAddress transVarAddress = null;
                        if (transVars.ContainsKey(item.UPRN))
                        {
                            transVarAddress = transVars[item.UPRN];
                        }
                        else
                        {
                            transVarAddress = TransferVariationAddress.ForUprn(item.UPRN);
                            transVars.Add(item.UPRN, transVarAddress);
                        }

                        // Each item's variation carries its attachment file names, or null when it
                        // has none.
                        transVarAddress.Variations.Add(item.ToTransferObjectVariation(attachmentNames));
                        uploadedItems.Add(item);
                    }

                }
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Failed to build variation upload list.", ex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    "Could not build variations list for '" + stage + "' due to an error.");
                return false;
            }


            LifespanLogger.Debug(
                "Variation count to upload is " + transVars.Count);

            if (transVars.Count > 0)
            {
                try
                {
                    var addressList = transVars
                        .Select(s => s.Value)
                        .Where(w => w.Variations.Count > 0)
                        .ToList();

                    // Posts only when at least one group has variations; with none, the method
                    // goes straight to marking items.
                    if (addressList.Count > 0)
                    {
                        await IssuePostRequest<IList<TransferVariationAddress>>(
                            GetServiceUrlVariations(api, project.PID, stage),
                            addressList);
                    }
                }
                catch (RestServiceException rsex)
                {
                    LifespanLogger.Error("Failed to upload variations.", rsex);
                    RaiseFailure(project.Name, SyncFailure.Serious,
                        ExceptionMessage(rsex, "Variations could not be uploaded. "));
                    return false;
                }
                catch (Exception ex)
                {
                    LifespanLogger.Error("Failed to upload variations.", ex);
                    RaiseFailure(project.Name, SyncFailure.Fatal,
                        ExceptionMessage(ex, "Variations could not be uploaded due to an error."));
                    return false;
                }
            }

            try
            {
                using (LifespanSharedConnection connection = LifespanSharedConnection.Create())
                {
                    foreach (ProjectSurvey.SurveyItem item in uploadedItems)
                    {
                        item.MarkAsUploaded(connection);
                    }
                    // Held-back items are marked in the same transaction as posted ones.
                    foreach (ProjectSurvey.SurveyItem item in skippedItems)
                    {
                        item.MarkAsUploaded(connection);
                    }

                    connection.TransactionCommit();
                }
            }
            catch (Exception first_ex)
            {
                LifespanLogger.Error("Failed to clear variations modified flag.", first_ex);
                RaiseFailure(project.Name, SyncFailure.Minor,
                    ExceptionMessage(first_ex, "Variations were uploaded, however they could not be updated locally."));
            }
            return succeeded;
        }

        /// <summary>
        /// Groups attachments by ReferenceId, the Id of the survey item they belong to. Example:
        /// ReferenceIds 7, 7 and 9 give {7: [first, second], 9: [third]}. Any exception, such as
        /// one from a null entry, raises a Serious failure and returns null, which callers treat as
        /// a failed upload.
        /// </summary>
        private IDictionary<int, List<AttachmentObj>> BuildAttachmentLookupForUpload(
            string projectName,
            IList<AttachmentObj> attachments)
        {
            Dictionary<int, List<AttachmentObj>> attachmentLookup = new Dictionary<int, List<AttachmentObj>>();

            try
            {
                foreach (AttachmentObj attach in attachments)
                {
                    if (attachmentLookup.ContainsKey(attach.ReferenceId))
                    {
                        attachmentLookup[attach.ReferenceId].Add(attach);
                    }
                    else
                    {
                        List<AttachmentObj> attachList = new List<AttachmentObj>();
                        attachList.Add(attach);
                        attachmentLookup.Add(attach.ReferenceId, attachList);
                    }
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Could not build attachment lookup.", ex);
                RaiseFailure(projectName, SyncFailure.Serious,
                    "Failed to process budget item attachments.  Upload failed.");
                return null;
            }

            return attachmentLookup;
        }

        /// <summary>
        /// Wraps UploadPhotographs: a false result raises one Minor failure on top of the per-photo
        /// ones and still returns true; only an exception escaping UploadPhotographs makes this
        /// return false.
        /// </summary>
        private async Task<bool> DoUploadPhotographs(Project project, IList<AttachmentObj> attachments)
        {
            try
            {
                if (!await UploadPhotographs(project, attachments))
                {
                    LifespanLogger.Error("Failed to upload attachments.");
                    RaiseFailure(project.Name, SyncFailure.Minor, "Some or all photographs failed to upload");
                }
            }
            catch (Exception e_ex)
            {
                LifespanLogger.Error("Failed to upload attachments.", e_ex);
                RaiseFailure(project.Name, SyncFailure.Minor, "Some or all photographs failed to upload");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Posts each new or modified attachment to the surveys and validation document path of its
        /// address's UPRN, then clears its modified flag and saves it locally. A failure on one
        /// photo raises a Minor failure and moves on to the next; the result is false if any photo
        /// failed.
        /// </summary>
        async Task<bool> UploadPhotographs(Project project, IList<AttachmentObj> attachments)
        {
            bool success = true;

            SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Uploading photographs...", mMaximumSteps);

            foreach (AttachmentObj attachment in attachments)
            {
                try
                {
                    // Null entries are passed over without counting as a failure.
                    if (attachment == null)
                    {
                        continue;
                    }

                    if (attachment.IsModified || attachment.IsNew)
                    {
                        // The attachment's address supplies the UPRN used in the document URL.
                        Address address = attachment.GetAddress();

                        SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Uploading photograph '" + attachment.FileNameOnly + "'...", mMaximumSteps);

                        TransferAttachment transferAttachment = await attachment.ToTransferObject();
                        string url = GetServiceUrlDocument(project.PID, address.UPRN, DOC_CAT_SURVEYS, DOC_TYPE_VALIDATION);

                        await IssuePostRequest<TransferAttachment>(url, transferAttachment);

                        // Cleared and saved only after the post returned, so a failed post leaves
                        // the photo flagged as modified or new.
                        attachment.ClearModified();
                        attachment.Save();
                    }

                }
                catch (SyncException sex)
                {
                    LifespanLogger.Error("Error synchronising an attachment.", sex);
                    RaiseFailure(project.Name, SyncFailure.Minor, "Photograph could not be uploaded ("
                       + attachment.FileNameOnly + ")");
                    success = false;
                }
                catch (Exception ex)
                {
                    LifespanLogger.Error("Error uploading an attachment.", ex);
                    RaiseFailure(project.Name, SyncFailure.Minor, "Photograph could not be uploaded ("
                        + attachment.FileNameOnly + ")");
                    success = false;
                }
            }

            // Advances the counter once for the whole photograph step, however many photos were
            // sent.
            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Photograph upload complete.", mMaximumSteps);

            return success;
        }
        #endregion QUANTITIES_DOWNLOAD

        #region SNAGGING_DOWNLOAD
        /// <summary>
        /// Applies downloaded snagging to the Validation stage survey (STAGE4) through
        /// ProjectSnagging, on the download connection.
        /// </summary>
        async Task<bool> DownloadSnagging(LifespanSharedConnection connection, Project project)
        {
            bool succeeded = true;
            try
            {
                SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Downloading Snagging Details...", mMaximumSteps);
                IList<TransferWorkValidation> snaggingList = await IssueGetRequest<TransferWorkValidation>(
                        GetServiceUrl("Snagging", project.PID));

                if (snaggingList != null && snaggingList.Count > 0)
                {
                    ProjectSnagging snagging =
                        new ProjectSnagging(new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE4));
                    snagging.ApplySnaggingToProject(connection, snaggingList);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading Snagging for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    ExceptionMessage(sex, "Snagging could not be downloaded."));
                succeeded = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Snagging Download Completed.", mMaximumSteps);

            return succeeded;
        }

        /// <summary>
        /// Builds the snagging list from the STAGE4 survey and posts it only when it has entries;
        /// any exception raises a Serious failure. The step counter advances by one whatever the
        /// outcome.
        /// </summary>
        async Task<bool> UploadSnagging(Project project)
        {
            bool success = true;
            SendUpdate(mOverallProgress, project.Name, mStepsCompleted, "Uploading Snagging...", mMaximumSteps);

            try
            {
                ProjectSnagging snagging =
                        new ProjectSnagging(new ProjectSurvey(project.PID, ProjectSurvey.Mode.STAGE4));

                List<TransferWorkValidation> snaggingList = snagging.PrepareForUpload();

                if (snaggingList != null && snaggingList.Count > 0)
                {
                    await IssuePostRequest<List<TransferWorkValidation>>(
                        GetServiceUrl("Snagging", project.PID),
                        snaggingList);
                }
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error synchronising snagging.", sex);
                RaiseFailure(project.Name, SyncFailure.Serious, "Snagging could not be uploaded");
                success = false;
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error uploading snagging.", ex);
                RaiseFailure(project.Name, SyncFailure.Serious, "Snagging could not be uploaded");
                success = false;
            }

            SendUpdate(mOverallProgress, project.Name, ++mStepsCompleted, "Snagging upload complete.", mMaximumSteps);
            return success;
        }

        #endregion SNAGGING_DOWNLOAD

        #region FORM_DOWNLOADS
        /// <summary>
        /// Imports the form lookups, then each form type, on the download connection. Each helper
        /// catches its own errors and returns false, so a failing form type does not stop the next
        /// ones; a false result raises one Serious failure here.
        /// </summary>
        public async Task<bool> DownloadForms(Project project, LifespanSharedConnection connection)
        {
            bool overallsuccess = true;

            IList<Address> addresses = GetAddressesForProject(connection, project);
            // Maps UPRN to the project's stored addresses read on the download connection.
            // ToDictionary throws on a repeated UPRN; this line sits outside the try, so that
            // exception reaches DownloadProject, which reports it as Serious.
            Dictionary<string, Address> addressLookup = addresses.ToDictionary(k => k.UPRN, v => v);

            try
            {
                bool success = true;

                SendUpdate(mOverallProgress, project.Name, mStepsCompleted,
                    "Downloading Project Forms...", mMaximumSteps);

                success &= await DownloadFormLookups(project, connection);

                success &= await DownloadFormPreEntry(project, addressLookup, connection);

                success &= await DownloadFormTenantProfile(project, addressLookup, connection);

                success &= await DownloadFormDisabledReferral(project, addressLookup, connection);

                success &= await DownloadFormWhiteAppliances(project, addressLookup, connection);

                success &= await DownloadFormTenantPreferencesKB(project, addressLookup, connection);

                success &= await DownloadFormGenericSurvey(project, addressLookup, connection, FORM_CONTRACTOR_SURVEY);

                overallsuccess &= success;

                if (overallsuccess)
                {
                    // Post-increment: the update carries the count before this step, then the
                    // counter advances.
                    SendUpdate(mOverallProgress, project.Name, mStepsCompleted++,
                        "Project Forms Download Complete.", mMaximumSteps);
                }
                else
                {
                    SendUpdate(mOverallProgress, project.Name, mStepsCompleted++,
                       "Some or All Project Forms Would Not Download.", mMaximumSteps);

                    // One Serious failure covers all form types; the helpers only log, except
                    // FetchForm on a service error.
                    RaiseFailure(project.Name, SyncFailure.Serious, "A Project Form Failed to download.");
                }


            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading forms. ", ex);
                RaiseFailure(project.Name, SyncFailure.Serious, "A Project Form Failed to download.");
                return false;
            }

            return overallsuccess;
        }
       
        /// <summary>
        /// Posts every modified form for each of the project's addresses. Addresses are read with a
        /// null connection, and all six form uploads run for each address even after one fails; the
        /// result is false if any upload failed.
        /// </summary>
        public async Task<bool> UploadForms(Project project)
        {
            bool overallsuccess = true;

            IList<Address> addresses = GetAddressesForProject(null, project);
            foreach (Address address in addresses)
            {
                bool success = true;

                success &= await UploadFormPreEntry(project, address);
                success &= await UploadFormTenantProfile(project, address);
                success &= await UploadFormDisabledReferral(project, address);
                success &= await UploadFormWhiteAppliances(project, address);
                success &= await UploadFormTenantPreferencesKB(project, address);
                success &= await UploadFormGenericSurvey(project, address, "Contractor Survey");

                // &= keeps the overall result false once any address had a failed upload, while
                // the loop still goes through every address.
                overallsuccess &= success;
            }

            return overallsuccess;
        }
        #endregion FORM_DOWNLOADS
        #region FORM_HELPERS
        #region FORM_OPS
        /// <summary>
        /// Fetches the lookup question set from Forms and Contractor_Survey at the API root, not
        /// under the project, and imports it for the project. Any failure is only logged, with no
        /// failure event, and returns false.
        /// </summary>
        async Task<bool> DownloadFormLookups(Project project, LifespanSharedConnection connection)
        {
            bool success = true;
            try
            {
                IList<TransferGenericSurveyQuestion> questions = 
                    await IssueGetRequest<TransferGenericSurveyQuestion>(
                        GetServiceUrl("Forms", "Contractor_Survey"));

                // Only null is tested; IssueGetRequest never returns an empty list, so this
                // matches the count checks elsewhere.
                if( questions != null ) {
                    SurveyForms surveyForms = new SurveyForms();
                    surveyForms.ImportLookupSurveys(project, connection, questions);
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading forms lookups.", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Fetches PreEntry forms and saves each one whose UPRN matches a project address; entries
        /// with a blank or unknown UPRN are dropped. A null fetch result, whether no data or a
        /// failure FetchForm already reported, leaves success true; only exceptions while
        /// converting or saving return false.
        /// </summary>
        async Task<bool> DownloadFormPreEntry(Project project,
            IDictionary<string, Address> addressLookup,
            LifespanSharedConnection connection)
        {
            bool success = true;
            try
            {

                var preEntries = await FetchForm<TransferPreEntry>(
                    project,
                    FORM_PRE_ENTRY);

                if (preEntries != null)
                {
                    foreach (TransferPreEntry entry in preEntries)
                    {
                        if (String.IsNullOrWhiteSpace(entry.UPRN) || !addressLookup.ContainsKey(entry.UPRN)) continue;

                        PreEntry form = PreEntry.FromTransferObject(addressLookup[entry.UPRN], entry);
                        form.SaveData(connection);
                    }
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading Pre-Entry forms.", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Posts the address's PreEntry form when it loads and is marked modified, and saves it as
        /// unmodified only after the post succeeds, so a failed post leaves the modified flag in
        /// place. A form that does not load or is unchanged counts as success.
        /// </summary>
        async Task<bool> UploadFormPreEntry(Project project, Address address)
        {
            bool success = true;

            PreEntry form = new PreEntry(address);
            if (form.LoadData() && form.IsModified)
            {
                success = await UploadForm<TransferPreEntry>(
                    project,
                    address.UPRN,
                    FORM_PRE_ENTRY,
                    form.ToTransferObject());

                if (success)
                {
                    form.SaveUnmodified();
                }
            }

            return success;
        }

        /// <summary>
        /// Same pattern as DownloadFormPreEntry for TenantProfile forms, fetched under
        /// FORM_TENANT_DETAIL.
        /// </summary>
        async Task<bool> DownloadFormTenantProfile(Project project,
            IDictionary<string, Address> addressLookup,
            LifespanSharedConnection connection)
        {
            bool success = true;
            try
            {

                var tenantProfiles = await FetchForm<TransferTenantProfile>(
                    project,
                    FORM_TENANT_DETAIL);

                if (tenantProfiles != null)
                {
                    foreach (TransferTenantProfile profile in tenantProfiles)
                    {
                        if (String.IsNullOrWhiteSpace(profile.UPRN) || !addressLookup.ContainsKey(profile.UPRN)) continue;

                        TenantProfile form = TenantProfile.FromTransferObject(addressLookup[profile.UPRN], profile);
                        form.SaveData(connection);
                    }
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading Tenant Profile forms.", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same load, post and SaveUnmodified sequence as UploadFormPreEntry for the TenantProfile
        /// form.
        /// </summary>
        async Task<bool> UploadFormTenantProfile(Project project, Address address)
        {
            bool success = true;

            TenantProfile form = new TenantProfile(address);
            if (form.LoadData() && form.IsModified)
            {
                success = await UploadForm<TransferTenantProfile>(
                    project,
                    address.UPRN,
                    FORM_TENANT_DETAIL,
                    form.ToTransferObject());

                if (success)
                {
                    form.SaveUnmodified();
                }
            }

            return success;
        }

        /// <summary>
        /// As DownloadFormPreEntry, but each form is built by awaiting
        /// DisabledAdaptations.FromTransferObject before the save.
        /// </summary>
        async Task<bool> DownloadFormDisabledReferral(Project project,
            IDictionary<string, Address> addressLookup,
            LifespanSharedConnection connection)
        {
            bool success = true;
            try
            {

                var dars = await FetchForm<TransferDisabledAdaptationsReferral>(
                    project,
                    FORM_DISABLED_ADAPTATIONS);

                if (dars != null)
                {
                    foreach (TransferDisabledAdaptationsReferral ndar in dars)
                    {
                        if (String.IsNullOrWhiteSpace(ndar.UPRN) || !addressLookup.ContainsKey(ndar.UPRN)) continue;

                        DisabledAdaptations form = await DisabledAdaptations.FromTransferObject(addressLookup[ndar.UPRN], ndar);
                        form.SaveData(connection);
                    }
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading Disabled Adaptations Referral forms.", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same sequence as UploadFormPreEntry; the transfer object is built asynchronously and
        /// awaited before the post.
        /// </summary>
        async Task<bool> UploadFormDisabledReferral(Project project, Address address)
        {
            bool success = true;

            DisabledAdaptations form = new DisabledAdaptations(address);
            if (form.LoadData() && form.IsModified)
            {
                success = await UploadForm<TransferDisabledAdaptationsReferral>(
                    project,
                    address.UPRN,
                    FORM_DISABLED_ADAPTATIONS,
                    await form.ToTransferObject());

                if (success)
                {
                    form.SaveUnmodified();
                }
            }

            return success;
        }

        /// <summary>
        /// As DownloadFormPreEntry for white appliances, converting each entry into a WhiteGoods
        /// form before saving.
        /// </summary>
        async Task<bool> DownloadFormWhiteAppliances(Project project,
            IDictionary<string, Address> addressLookup,
            LifespanSharedConnection connection)
        {
            bool success = true;
            try
            {

                var whiteAppliances = await FetchForm<TransferWhiteAppliances>(
                    project,
                    FORM_WHITE_APPLIANCES);

                if (whiteAppliances != null)
                {
                    foreach (TransferWhiteAppliances wa in whiteAppliances)
                    {
                        if (String.IsNullOrWhiteSpace(wa.UPRN) || !addressLookup.ContainsKey(wa.UPRN)) continue;

                        WhiteGoods form = await WhiteGoods.FromTransferObject(addressLookup[wa.UPRN], wa);
                        form.SaveData(connection);
                    }
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading White Appliances forms.", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same sequence as UploadFormPreEntry for the WhiteGoods form.
        /// </summary>
        async Task<bool> UploadFormWhiteAppliances(Project project, Address address)
        {
            bool success = true;

            WhiteGoods form = new WhiteGoods(address);
            if (form.LoadData() && form.IsModified)
            {
                success = await UploadForm<TransferWhiteAppliances>(
                    project,
                    address.UPRN,
                    FORM_WHITE_APPLIANCES,
                    await form.ToTransferObject());

                if (success)
                {
                    form.SaveUnmodified();
                }
            }

            return success;
        }

        /// <summary>
        /// As DownloadFormPreEntry for TenantChoiceKB forms fetched under FORM_TENANT_PREF_KB.
        /// </summary>
        async Task<bool> DownloadFormTenantPreferencesKB(Project project,
            IDictionary<string, Address> addressLookup,
            LifespanSharedConnection connection)
        {
            bool success = true;
            try
            {

                var items = await FetchForm<TransferTenantPreferenceKB>(
                    project,
                    FORM_TENANT_PREF_KB);

                if (items != null)
                {
                    foreach (TransferTenantPreferenceKB item in items)
                    {
                        if (String.IsNullOrWhiteSpace(item.UPRN) || !addressLookup.ContainsKey(item.UPRN)) continue;

                        TenantChoiceKB form = await TenantChoiceKB.FromTransferObject(addressLookup[item.UPRN], item);
                        form.SaveData(connection);
                    }
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading Tenant Preferences (K&B) forms.", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Same sequence as UploadFormPreEntry for the TenantChoiceKB form.
        /// </summary>
        async Task<bool> UploadFormTenantPreferencesKB(Project project, Address address)
        {
            bool success = true;

            TenantChoiceKB form = new TenantChoiceKB(address);
            if (form.LoadData() && form.IsModified)
            {
                success = await UploadForm<TransferTenantPreferenceKB>(
                    project,
                    address.UPRN,
                    FORM_TENANT_PREF_KB,
                    await form.ToTransferObject());

                if (success)
                {
                    form.SaveUnmodified();
                }
            }

            return success;
        }
        #endregion FORM_OPS

        #region FORM_HELP_OPS

        /// <summary>
        /// Reads the project's addresses from local storage; DownloadForms passes its open
        /// connection and UploadForms passes null.
        /// </summary>
        IList<Address> GetAddressesForProject(LifespanSharedConnection connection, Project project)
        {
            Addresses localAddresses = new Addresses();
            return localAddresses.GetForProject(connection, project.PID);
        }

        /// <summary>
        /// Posts one form to the segments Projects, {PID}, addresses, {uprn}, Forms, {formType}. A
        /// RestServiceException is reported as Serious and any other exception as Fatal; both
        /// return false rather than throwing, so the caller goes on with the next form.
        /// </summary>
        async Task<bool> UploadForm<T>(
            Project project,
            string uprn,
            string formType,
            T form)
        {
            bool success = true;
            try
            {
                await IssuePostRequest<T>(
                       GetServiceUrlForms("Forms", project.PID, uprn, formType),
                       form);
            }
            catch (RestServiceException rsex)
            {
                LifespanLogger.Error("Failed to upload form '" + formType + "'.", rsex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    ExceptionMessage(rsex, "Form '" + formType + "' could not be uploaded."));
                success = false;
            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Failed to upload form '" + formType + "'.", ex);
                RaiseFailure(project.Name, SyncFailure.Fatal,
                    ExceptionMessage(ex, "Form '" + formType + "' could not be uploaded due to an error."));
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Fetches all forms of a type for the project through the three-argument GetServiceUrl,
        /// which puts formType where a UPRN goes: for PreEntry the segments are Projects, {PID},
        /// addresses, PreEntry, Forms. A service failure raises a Serious event and returns null.
        /// </summary>
        async Task<IList<T>> FetchForm<T>(Project project, string formType)
        {

            try
            {
                IList<T> result = await IssueGetRequest<T>(
                    GetServiceUrl("Forms",
                        project.PID,
                        formType));

                if (result != null && result.Count > 0)
                {
                    LifespanLogger.Debug("Got " + result.Count + " from service for type '" + formType + "'");
                }

                return result;
            }
            catch (SyncException sex)
            {
                LifespanLogger.Error("Error downloading survey " + formType +
                    " forms for project " + project.PID, sex);
                RaiseFailure(project.Name, SyncFailure.Serious,
                    ExceptionMessage(sex, "Survey " + formType + " form could not be downloaded."));
                return null;
            }
        }

        /// <summary>
        /// Fetches forms under formName and looks each entry's UPRN up among the project's
        /// addresses. Returns false only when an exception is thrown inside the try; FetchForm
        /// already turns service errors into a null result.
        /// </summary>
        async Task<bool> DownloadFormGenericSurvey(Project project,
            IDictionary<string, Address> addressLookup,
            LifespanSharedConnection connection,
            string formName)
        {
            bool success = true;
            try
            {

                var surveys = await FetchForm<TransferGenericSurvey>(
                    project,
                    formName);

                if (surveys != null)
                {
                    foreach (TransferGenericSurvey survey in surveys)
                    {
                        if (String.IsNullOrWhiteSpace(survey.UPRN) || !addressLookup.ContainsKey(survey.UPRN)) continue;

                        Address address = addressLookup[survey.UPRN];
                    }
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error downloading Generic Survey forms (" + formName + ".", ex);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Loads the named survey form for the address and posts it when modified. The name passed
        /// in is used for loading, while the post always uses FORM_CONTRACTOR_SURVEY as the form
        /// type.
        /// </summary>
        async Task<bool> UploadFormGenericSurvey(
            Project project, 
            Address address,
            string formName)
        {
            bool success = true;

            SurveyForms form = new SurveyForms();
            form.Load(project, address, formName);
            if (form.IsModifed)
            {
                TransferGenericSurvey transferSurvey = await form.ToTransferObject();
                success = await UploadForm<TransferGenericSurvey>(
                    project,
                    address.UPRN,
                    FORM_CONTRACTOR_SURVEY,
                    transferSurvey);
            }

            return success;
        }

        #endregion FORM_HELP_OPS
        #endregion FORM_HELPERS

        #region MESSAGE_EVENTS
        /// <summary>
        /// Logs and raises OnSyncUpdate; nothing is logged or sent when no handler is attached.
        /// Callers pass mOverallProgress as projectIndex, so it reaches the handler as
        /// projectsProcessed.
        /// </summary>
        private void SendUpdate(
         int projectIndex,
         string projectName,
         int progress,
         string progressDesc,
         int totalProgressSteps)
        {
            if (OnSyncUpdate != null)
            {
                LifespanLogger.Debug("PROGRESS: " + progressDesc + " (" + progress + ") : Project '" + projectName + "'");
                OnSyncUpdate(this, projectIndex, projectName, progress, progressDesc, totalProgressSteps);
            }
        }

        /// <summary>
        /// Logs and raises OnSyncFailure; as with SendUpdate, with no handler attached nothing is
        /// logged here or reported.
        /// </summary>
        private void RaiseFailure(
            string projectName,
            SyncFailure level,
            string description)
        {
            if (OnSyncFailure != null)
            {
                LifespanLogger.Debug("FAILURE: " + level.ToString() + " (" + description + ") : Project '" + projectName + "'");
                OnSyncFailure(this, projectName, level, description);
            }

        }
        #endregion MESSAGE_EVENTS

        #region EXCEPTION_REPORTING
        /// <summary>
        /// Appends the text ApiErrorCodeHandler gives for the service error to the prefix with no
        /// separator, which is why some prefixes end in a space. Without an error the prefix comes
        /// back unchanged.
        /// </summary>
        string ExceptionMessage(RestServiceException rex, string prefix)
        {
            string msg = prefix;

            if (rex != null && rex.HasError)
            {
                msg += ApiErrorCodeHandler.ErrorCodeToMessage(rex.Error);
            }

            return msg;
        }
        /// <summary>
        /// Uses the inner exception's error text when the exception wraps a RestServiceException,
        /// as the request helpers do for service errors; otherwise the prefix is the whole message.
        /// </summary>
        string ExceptionMessage(Exception ex, string prefix)
        {
            string msg = prefix;

            if (ex != null && ex.InnerException != null &&
                ex.InnerException is RestServiceException)
            {
                msg = ExceptionMessage(ex.InnerException as RestServiceException, prefix);
            }

            return msg;
        }
        #endregion EXCEPTION_REPORTING

        #endregion DOWNLOAD_METHODS

        #region REST_SERVICE
        /// <summary>
        /// Sends a signed GET with the logged-in user's name and password hash and returns the
        /// list. An empty or null reply comes back as null, so callers must test for null before
        /// using it.
        /// </summary>
        protected async Task<IList<T>> IssueGetRequest<T>(string url)
        {


            IList<T> results = null;
            RestService service = new RestService();

            // Each call builds its own RestService and signer from the current User.LoggedInUser.
            service.MarkRequestForSigning(new SignatureProvider() as RestService.ISignatureProvider,
                User.LoggedInUser.Username, User.LoggedInUser.PasswordHash);

            try
            {

                var result = await service.Get<IList<T>>(url);

                if (result != null && result.Count > 0)
                {
                    results = result;
                }


            }
            catch (RestServiceException rsex)
            {
                LifespanLogger.Error("Issue GET request failed.", rsex);
                if (rsex.HasError)
                {
                    // The service's message becomes the SyncException message, and the original is
                    // kept as inner exception so ExceptionMessage can reach its error code.
                    throw new SyncException(rsex.Error.Message, rsex);
                }

                throw new SyncException("Download failed.  " + rsex.Message, rsex);
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped too, so a caller catching SyncException sees every
                // GET failure.
                throw new SyncException("Download failed.  " + ex.Message, ex);
            }

            return results;
        }

        /// <summary>
        /// PUT and POST share IssuePutPostRequest, which picks the call by the method string.
        /// </summary>
        protected async Task IssuePutRequest<T>(string url, T body)
        {
            await IssuePutPostRequest<T>(url, body, "PUT");
        }

        protected async Task IssuePostRequest<T>(string url, T body)
        {
            await IssuePutPostRequest<T>(url, body, "POST");
        }

        /// <summary>
        /// Streams a local file to the URL with a PUT. Unlike the other request helpers it passes
        /// the credentials to the RestService constructor instead of signing the request; a false
        /// reply throws SyncException.
        /// </summary>
        protected async Task IssuePutFileRequest(string url, string fileName)
        {
            RestService service = new RestService(User.LoggedInUser.Username, User.LoggedInUser.PasswordHash);

            try
            {
                IServiceUtility serviceUtility =
                    DependencyService.Get<IServiceUtility>();

                if (!serviceUtility.DoesFileExist(fileName))
                {
                    throw new FileNotFoundException("File '" + fileName + "' was not found.");
                }

                Stream inStream = serviceUtility.OpenFileReadOnly(fileName);

                bool success = await service.PutFile(url, inStream);

                if (!success)
                {
                    throw new SyncException("The update request failed.");
                }
            }
            catch (FileNotFoundException fnfex)
            {
                // Only logged: the method then returns normally, and the caller sees no exception.
                LifespanLogger.Error("File '" + fileName + "' could not be found.  Put File request failed.", fnfex);
            }
            catch (RestServiceException rsex)
            {
                LifespanLogger.Error("Issue PutFile Request Failed for file '" + fileName + "'.", rsex);
                if (rsex.HasError)
                {
                    throw new SyncException(rsex.Error.Message, rsex);
                }

                throw new SyncException("Upload failed.  " + rsex.Message);
            }

            return;
        }

        /// <summary>
        /// Signs the request like IssueGetRequest and sends it as PUT or POST. Any other method
        /// string, or a false reply from the service, ends in SyncException; RestServiceException
        /// is rewrapped as SyncException, and other exceptions pass through unchanged.
        /// </summary>
        private async Task IssuePutPostRequest<T>(string url, T body, string method)
        {

            RestService service = new RestService();
            service.MarkRequestForSigning(new SignatureProvider() as RestService.ISignatureProvider,
                User.LoggedInUser.Username, User.LoggedInUser.PasswordHash);
            try
            {
                bool success = false;

                if (method == "PUT")
                {
                    success = await service.Put<T>(url, body);
                }
                else if (method == "POST")
                {
                    success = await service.Post<T>(url, body);
                }

                if (!success)
                {
                    throw new SyncException("The update request failed.");
                }

            }
            catch (RestServiceException rsex)
            {
                LifespanLogger.Error("Issue " + method + " Request Failed.", rsex);
                if (rsex.HasError)
                {
                    throw new SyncException(rsex.Error.Message, rsex);
                }

                // Without an error body the message carries the RestServiceException text, and no
                // inner exception is attached.
                throw new SyncException("Update failed.  " + rsex.Message);
            }
        }

        /// <summary>
        /// Reads the error body from the service; when it cannot be read as BasicError, builds one
        /// with InternalServerError and the raw response text, so callers always get an error
        /// object.
        /// </summary>
        protected BasicError GetErrorFromService(RestService service)
        {
            BasicError error = service.GetErrorResponse<BasicError>();

            if (error == null)
            {
                error = new BasicError
                {
                    Code = ApiErrorCode.InternalServerError,
                    Message = service.ResponseToString()
                };
            }

            return error;
        }

        /// <summary>
        /// URL helpers join segments with RestService.Url under Config.Active.UrlApi; this one
        /// gives the API root followed by api, as used for Projects.
        /// </summary>
        protected string GetServiceUrl(string api)
        {
            return RestService.Url(Config.Active.UrlApi, api);
        }

        /// <summary>
        /// Gives the root, api and the encoded id; only this overload encodes a value. Example:
        /// ("Forms", "Contractor_Survey") gives the segments Forms and Contractor_Survey.
        /// </summary>
        protected string GetServiceUrl(string api, string id)
        {
            return RestService.Url(Config.Active.UrlApi, api, RestService.Encode(id));
        }

        /// <summary>
        /// Gives the root, Projects, projectId and api. Example: ("SOR", 42) gives the segments
        /// Projects, 42, SOR.
        /// </summary>
        protected string GetServiceUrl(string api, int projectId)
        {
            return RestService.Url(Config.Active.UrlApi, "Projects", projectId.ToString(), api);
        }

        /// <summary>
        /// Adds stage after api. Example: ("Variations", 42, "Works") gives Projects, 42,
        /// Variations, Works.
        /// </summary>
        protected string GetServiceUrlVariations(string api, int projectId, string stage)
        {
            return RestService.Url(Config.Active.UrlApi, "Projects", projectId.ToString(), api, stage);
        }

        /// <summary>
        /// Places uprn, unencoded, between addresses and api: Projects, 42, addresses, {uprn},
        /// {api}.
        /// </summary>
        protected string GetServiceUrl(string api, int projectId, string uprn)
        {
            return RestService.Url(Config.Active.UrlApi, "Projects", projectId.ToString(), "addresses", uprn, api);
        }

        /// <summary>
        /// Adds form after api: Projects, 42, addresses, {uprn}, Forms, {form}.
        /// </summary>
        protected string GetServiceUrlForms(string api, int projectId, string uprn, string form)
        {
            return RestService.Url(Config.Active.UrlApi, "Projects", projectId.ToString(), "addresses", uprn, api, form);
        }

        /// <summary>
        /// Extends the address URL for documents with a category segment.
        /// </summary>
        protected string GetServiceUrlDocument(int projectId, string uprn, string category)
        {
            return RestService.Url(GetServiceUrl("documents", projectId, uprn), category);
        }

        /// <summary>
        /// Adds type as well; UploadPhotographs passes surveys and validation, giving addresses,
        /// {uprn}, documents, surveys, validation under the project.
        /// </summary>
        protected string GetServiceUrlDocument(int projectId, string uprn, string category, string type)
        {
            return RestService.Url(GetServiceUrl("documents", projectId, uprn), category, type);
        }

        /// <summary>
        /// Extends Projects, {id}, Programme with the type and stage segments.
        /// </summary>
        protected string GetServiceUrlProgramme(int projectId, string type, string stage)
        {
            return (RestService.Url(GetServiceUrl("Programme", projectId), type, stage));
        }

        #endregion REST_SERVICE

    }

}
