/*
 * Runs a sync of one project or of a list of projects while a progress modal shows its state.
 * RunAction resets the bound progress values and runs the chosen action on a new Sync object. That
 * object's update and failure events are posted to the main thread, where they update the bound
 * properties and the Failures list. Non-success results, failure events and caught exceptions all
 * set the shared error state from ViewModelBase, which RunAction checks at the end to choose the
 * closing message. Interaction, DownloadEnabled and UploadEnabled must be set before RunAction,
 * and FinishCommand closes the modal through Interaction.
 */
using DralaVio.Core;
using DralaVio.Core.Sync;
using DralaVio.Pages;
using DralaVio.Util;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DralaVio.ViewModels
{
    public class SyncProgressViewModel : ViewModelBase
    {
        public enum SyncAction
        {
            SyncProject,
            SyncAll
        };

        /// <summary>
        /// Chosen once in the constructor; RunAction dispatches on it.
        /// </summary>
        private SyncAction mActionToRun;

        public SyncProgressViewModel(SyncAction action, IList<Project> projects)
        {
            mActionToRun = action;
            mProjectsToSync = projects;
            // The command wraps OnFinish and discards its bool result.
            FinishCommand = new Command(async () => await OnFinish());
        }

        /// <summary>
        /// Projects that are to be synced
        /// </summary>
        private IList<Project> mProjectsToSync;

        #region Properties used for binding

        /// <summary>
        /// Backing property for Download Enabled property
        /// </summary>
        private bool mDownloadEnabled;

        /// <summary>
        /// Number of projects processed
        /// </summary>
        private double mProjectsProcessed;
        /// <summary>
        /// Currently processing project name
        /// </summary>
        private string mCurrentProject;
        /// <summary>
        /// Current project progress step
        /// </summary>
        private string mProjectStep;
        /// <summary>
        /// Current project progress step progress (value only)
        /// </summary>
        private double mProjectStepProgress;

        /// <summary>
        /// Sync failure collection
        /// </summary>
        private ObservableCollection<SyncFailure> mFailures;

        /// <summary>
        /// Command to fire when finish is tapped
        /// </summary>
        private ICommand mFinishCommand;

        /// <summary>
        /// Backing property for upload enabled property
        /// </summary>
        private bool mUploadEnabled;

        /// <summary>
        /// Holds the fraction of the project list done, from 0 to 1 as computed by
        /// CalculateProgress, not a count of projects.
        /// </summary>
        public double ProjectsProcessed
        {
            get { return mProjectsProcessed; }
            set
            {
                mProjectsProcessed = value;
                OnPropertyChanged("ProjectsProcessed");
            }
        }

        public string CurrentProject
        {
            get { return mCurrentProject; }
            set
            {
                mCurrentProject = value;
                OnPropertyChanged("CurrentProject");
            }
        }

        public string ProjectStep
        {
            get { return mProjectStep; }
            set
            {
                mProjectStep = value;
                OnPropertyChanged("ProjectStep");
            }
        }

        /// <summary>
        /// Fraction of the current project's steps, computed the same way as ProjectsProcessed.
        /// </summary>
        public double ProjectStepProgress
        {
            get { return mProjectStepProgress; }
            set
            {
                mProjectStepProgress = value;
                OnPropertyChanged("ProjectStepProgress");
            }
        }

        /// <summary>
        /// RunAction replaces the collection on each run, and the setter's notification lets
        /// bindings move to the new, empty list.
        /// </summary>
        public ObservableCollection<SyncFailure> Failures
        {
            get { return mFailures; }
            set
            {
                mFailures = value;
                OnPropertyChanged("Failures");
            }
        }

        public ICommand FinishCommand
        {
            get { return mFinishCommand; }
            set
            {
                mFinishCommand = value;
                OnPropertyChanged("FinishCommand");
            }
        }

        /// <summary>
        /// Neither flag raises a change notification; they are read when the sync starts and passed
        /// to the Sync calls.
        /// </summary>
        public bool DownloadEnabled
        {
            get { return mDownloadEnabled; }
            set { mDownloadEnabled = value; }
        }

        public bool UploadEnabled
        {
            get { return mUploadEnabled; }
            set { mUploadEnabled = value; }
        }

        #endregion

        #region Interaction
        /// <summary>
        /// Gets or sets the interaction interface to use
        /// </summary>
        /// <remarks>Will be set when this ViewModel is passed to PushModal</remarks>
        internal IInteraction Interaction { get; set; }
        #endregion

        /// <summary>
        /// Returns the result of the chosen sync action, or false when there are no projects to
        /// sync or the action is not recognised. IsBusy stays true for the whole run.
        /// </summary>
        public async Task<bool> RunAction()
        {
            bool returnState = false;

            IsBusy = true;

            // Failures is replaced before the project check, so even a run with no projects starts
            // with an empty list.
            Failures = new ObservableCollection<SyncFailure>();
            // With a null or empty list nothing is synced, no alert is shown and the error state
            // is left as it was.
            if (mProjectsToSync != null && mProjectsToSync.Count > 0)
            {
                // Reset values
                ProjectsProcessed = 0;
                ProjectStepProgress = 0;
                ProjectStep = string.Empty;

                switch (mActionToRun)
                {
                    case SyncAction.SyncProject:
                        returnState = await RunActionSyncProject();
                        break;

                    case SyncAction.SyncAll:
                        returnState = await RunActionSyncAll();
                        break;

                    // Only reachable if mActionToRun holds a value outside the enum.
                    default:
                        returnState = false;
                        break;
                }

                // A false result comes from a caught exception; a sync that finished with failed
                // states (the error state set above) has failed as well.
                if (returnState == false || InErrorState)
                {
                    // Passing a message replaces any exception text stored by the sync method with
                    // this fixed one.
                    ProjectStep = "Finished with errors.";
                    SetErrorState("Sync failed due to errors.");
                    Interaction.DisplayAlert("Sync Failed", "The sync failed.  Please review the sync results for any problems encountered.", "Ok");
                }
                else
                {
                    // A clean run clears any error state, including one left from an earlier run.
                    ResetErrorState();
                    ProjectStep = "Finished";
                }

            }

            // Runs for every outcome: both progress values are forced to 1 so the bars show
            // complete, keeping the last project name and the final step text.
            ApplyUpdate(mCurrentProject, 1, ProjectStep, 1);
            IsBusy = false;

            return returnState;
        }

        /// <summary>
        /// Syncs all of the selected projects
        /// </summary>
        /// <returns>false if an exception was caught during the sync, true otherwise</returns>
        private async Task<bool> RunActionSyncAll()
        {
            bool returnState = true;

            try
            {
                // A new Sync is created for each run, with this view model's handlers attached
                // before the sync starts.
                Sync sync = new Core.Sync.Sync();
                sync.OnSyncUpdate += OnSyncUpdate;
                sync.OnSyncFailure += OnSyncFailure;

                var result = await sync.SyncProjects(mProjectsToSync, this.DownloadEnabled, this.UploadEnabled);
                // Each project's state is checked; a single non-success state marks the whole run
                // as in error, though the loop keeps going.
                foreach (Sync.SyncState projectResult in result)
                {
                    if (projectResult != Sync.SyncState.Success)
                    {
                        SetErrorState();
                    }
                }

                // The success alert is shown only when no project reported a non-success state and
                // nothing else has set the error state.
                if (InErrorState == false)
                {
                    Interaction.DisplayAlert("Sync Complete", "Project sync completed successfully", "Ok");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message stored as the error text; returning
                // false makes RunAction report the failure.
                LifespanLogger.Error("Sync all exception caught.", ex);
                SetErrorState(ex.Message);
                returnState = false;
            }

            return returnState;
        }

        /// <summary>
        /// Syncs the selected project
        /// </summary>
        /// <returns>false if an exception was caught during the sync, true otherwise</returns>
        private async Task<bool> RunActionSyncProject()
        {
            bool returnState = true;

            // First() needs a non-empty list, which RunAction guarantees before calling; only the
            // first project is synced even if more are supplied.
            Project selectedProject = mProjectsToSync.First();

            try
            {
                Sync sync = new Core.Sync.Sync();
                sync.OnSyncUpdate += OnSyncUpdate;
                sync.OnSyncFailure += OnSyncFailure;

                Sync.SyncState result = await sync.SyncProject(selectedProject, this.DownloadEnabled, this.UploadEnabled);
                // A non-success state sets the error state without a message and shows no alert
                // here; RunAction then shows the failure alert.
                if (result != Sync.SyncState.Success)
                {
                    SetErrorState();
                }
                else
                {
                    Interaction.DisplayAlert("Sync Complete", "Project sync completed successfully", "Ok");
                }

            }
            catch (Exception ex)
            {
                LifespanLogger.Error("Error caught during sync of single project.", ex);
                SetErrorState(ex.Message);
                returnState = false;
            }

            return returnState;
        }

        /// <summary>
        /// Converts the raw counts into fractions. For example, 1 of 4 projects processed and step
        /// 3 of 6 give ProjectsProcessed 0.25 and ProjectStepProgress 0.5.
        /// </summary>
        private void OnSyncUpdate(object sender, int projectsProcessed, string projectName, int projectProgress, string progressDetail, int projectProgressStepTotal)
        {
            ApplyUpdate(projectName, CalculateProgress(projectsProcessed, mProjectsToSync.Count),
                progressDetail, CalculateProgress(projectProgress, projectProgressStepTotal));
        }

        private void OnSyncFailure(object sender, string projectName, Sync.SyncFailure level, string description)
        {
            // Failures and the error state are changed on the main thread, since both are bound to
            // the page.
            Device.BeginInvokeOnMainThread(() =>
            {
                Failures.Add(new SyncFailure(projectName, level, description));
                SetErrorState();
            });
        }

        /// <summary>
        /// Posts all four bound values to the main thread together, so each progress update is
        /// applied in one step there.
        /// </summary>
        private void ApplyUpdate(string projectName, double projectsProcessed, string progressDetail, double progress)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ProjectsProcessed = projectsProcessed;
                CurrentProject = projectName;
                ProjectStep = progressDetail;
                ProjectStepProgress = progress;
            });
        }

        /// <summary>
        /// Finish command implementation
        /// </summary>
        private async Task<bool> OnFinish()
        {
            // Without an Interaction the modal cannot be closed, and the method returns false.
            if (Interaction != null)
            {
                await Interaction.PopModel();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both parameters are doubles, so int counts divide without truncation; a maximum of 0
        /// gives Infinity or NaN rather than an exception.
        /// </summary>
        private double CalculateProgress(double progress, double maximum)
        {
            return progress / maximum;
        }

        /// <summary>
        /// Stores synchonization failures for display
        /// </summary>
        public class SyncFailure
        {
            public SyncFailure()
            { }

            public SyncFailure(string projectName, Sync.SyncFailure level, string desc)
            {
                ProjectName = projectName;
                FailureLevel = level;
                Description = desc;
            }

            /// <summary>
            /// Name of the project that this failure occurred in
            /// </summary>
            public string ProjectName
            {
                get;
                set;
            }

            /// <summary>
            /// Severity of this failure
            /// </summary>
            public Sync.SyncFailure FailureLevel
            {
                get;
                set;
            }

            /// <summary>
            /// Description of the failure
            /// </summary>
            public string Description
            {
                get;
                set;
            }

            /// <summary>
            /// Maps the failure level to a display colour: application errors red, server errors
            /// orange, user errors and any other level black.
            /// </summary>
            public Xamarin.Forms.Color LevelColour
            {
                get
                {
                    switch (FailureLevel)
                    {
                        case Sync.SyncFailure.UserError:
                            return Color.Black;

                        case Sync.SyncFailure.ApplicationError:
                            return Color.Red;

                        case Sync.SyncFailure.ServerError:
                            return Color.Orange;

                        default:
                            return Color.Black;
                    }
                }
            }
        }
    }
}
