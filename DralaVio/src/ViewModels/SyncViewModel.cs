/*
 * Backs the sync page: it lists the downloaded projects merged with those fetched online, tracks
 * the selected project, and starts single or full syncs after a confirmation. Each sync builds a
 * SyncProgressViewModel and shows it through PushModal. The list is refreshed only after the
 * progress modal has closed, so download states are current. Interaction must be set before the
 * sync commands do anything, and it is copied to each selected project's view model and to each
 * progress view model.
 */
using DralaVio.Core;
using DralaVio.Core.Sync;
using DralaVio.Pages;
using DralaVio.Util;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DralaVio.ViewModels
{
    class SyncViewModel : ViewModelBase
    {
        /// <summary>
        /// Stores if a project is selected to populate the detail page
        /// </summary>
        private bool mHasSelectedProject;

        /// <summary>
        /// Stores if there are results from a sync
        /// </summary>
        private bool mHasResults;

        public SyncViewModel()
        {
            // IsBusy starts true, and in this class only the end of RefreshProjects clears it, so
            // the page shows as busy until the first list load finishes.
            IsBusy = true;
            HasResults = false;
            Projects = new ProjectCollection();
            HasSelectedProject = false;
            ActiveProject = null;

            // Each command wraps an async method and discards its result; ProjectSelectedCommand
            // passes the bound parameter to ProjectSelected.
            RefreshProjectsCommand = new Command(async () => await RefreshProjects());
            SyncProjectCommand = new Command(async () => await SyncSelectedProject());
            SyncAllProjectsCommand = new Command(async () => await SyncAllProjects());
            ProjectSelectedCommand = new Command<object>((x) => ProjectSelected(x));
        }

        #region UI Mappings
        /// <summary>
        /// Stores the value for the Downloaded Count UI binding
        /// </summary>
        private int mDownloadedCount;

        /// <summary>
        /// Stores the value for the Projects UI binding
        /// </summary>
        private ProjectCollection mProjects;

        /// <summary>
        /// Stores the value for the active project
        /// </summary>
        private SyncProjectViewModel mActiveProject;

        /// <summary>
        /// Stores the menu refresh command
        /// </summary>
        private ICommand mRefreshProjectsCommand;

        /// <summary>
        /// Stores the sync all projects command
        /// </summary>
        private ICommand mSyncAllProjectsCommand;

        /// <summary>
        /// Stores the sync project commmand
        /// </summary>
        private ICommand mSyncProjectCommand;

        /// <summary>
        /// Stores the project selected command
        /// </summary>
        private ICommand mProjectSelectedCommand;

        /// <summary>
        /// Gets or sets the Interaction object for this view model instance
        /// </summary>
        public IInteraction Interaction { get; set; }

        public bool HasResults
        {
            get { return mHasResults; }
            set
            {
                mHasResults = value;
                OnPropertyChanged("HasResults");
            }
        }

        public bool HasSelectedProject
        {
            get { return mHasSelectedProject; }
            set
            {
                // NoProjectSelected is derived from this value, so its change is raised here as
                // well.
                mHasSelectedProject = value;
                OnPropertyChanged("HasSelectedProject");
                OnPropertyChanged("NoProjectSelected");
            }
        }

        public bool NoProjectSelected
        {
            get { return !HasSelectedProject; }
            // Setting it writes the inverse through HasSelectedProject, which raises both
            // notifications.
            set { HasSelectedProject = !value; }
        }

        public int DownloadedCount
        {
            get { return mDownloadedCount; }
            set
            {
                mDownloadedCount = value;
                OnPropertyChanged("DownloadedCount");
            }
        }

        public ProjectCollection Projects
        {
            get { return mProjects; }
            set
            {
                mProjects = value;
                OnPropertyChanged("Projects");
            }
        }

        public SyncProjectViewModel ActiveProject
        {
            get { return mActiveProject; }
            set
            {
                mActiveProject = value;
                OnPropertyChanged("ActiveProject");
            }
        }

        public ICommand RefreshProjectsCommand
        {
            get { return mRefreshProjectsCommand; }
            set
            {
                mRefreshProjectsCommand = value;
                OnPropertyChanged("RefreshProjectsCommand");
            }
        }
        #endregion
        /// <summary>
        /// Builds the list from the downloaded projects and merges in the online ones; Projects is
        /// replaced only after both steps.
        /// </summary>
        public async Task RefreshProjects()
        {
            IsBusy = true;
            HasResults = false;

            ProjectCollection existing = ProjectCollection.GetDownloaded();
            try
            {
                var onlineprojects = await new Sync().GetProjects();
                // A null or empty online list leaves the downloaded projects as they are.
                if (onlineprojects != null && onlineprojects.Count > 0)
                {
                    existing.MergeWithProjects(onlineprojects);
                }
            }
            catch (SyncException e)
            {
                // Only SyncException is caught: the failure is logged and the page falls back to
                // the downloaded projects alone.
                LifespanLogger.Error("Sync exception while fetching online projects", e);
            }

            Projects = existing;

            // HasResults is false while loading and true once Projects is set.
            HasResults = true;
            IsBusy = false;
            // Counted after Projects is assigned, so it matches the list now shown.
            DownloadedCount = Projects.Count(c => c.IsDownloaded);
        }

        public ICommand SyncAllProjectsCommand
        {
            get { return mSyncAllProjectsCommand; }
            set
            {
                mSyncAllProjectsCommand = value;
                OnPropertyChanged("SyncAllProjectsCommand");
            }
        }

        public async Task<bool> SyncAllProjects()
        {
            // Does nothing when Interaction is unset.
            if (Interaction != null)
            {
                int totalprojects = Projects.Count;
                int downloaded = Projects.Count(c => c.IsDownloaded);
                // The first count covers every listed project and the second only downloaded ones;
                // with 5 projects of which 2 are downloaded, the text reads download 5 projects
                // and upload changes for 2.
                string text = string.Format("Are you sure you want to sync all of your projects?\n\nThis will download {0} projects and upload all of your changes for {1} projects.",
                    totalprojects, downloaded);
                // Two choices make ShowConfirmation use a two-button alert, which returns "Yes"
                // only when the accept button is pressed.
                string result = await Interaction.ShowConfirmation("Sync all projects", text, "Yes", "No");
                if (result == "Yes")
                {
                    // Perform the sync
                    SyncProgressViewModel vm = new SyncProgressViewModel(SyncProgressViewModel.SyncAction.SyncAll, mProjects);
                    // A full sync always both downloads and uploads, unlike a single-project sync,
                    // which takes its flags from the selected project.
                    vm.DownloadEnabled = true;
                    vm.UploadEnabled = true;
                    // The progress view model needs Interaction for its alerts and for its Finish
                    // command.
                    vm.Interaction = Interaction;
                    await Interaction.PushModal(Modals.SyncProgress, vm);
                    
                    // Refresh the projects list to ensure the download state is accurate
                    await RefreshProjects();
                }
            }

            return false;
        }

        public ICommand SyncProjectCommand
        {
            get { return mSyncProjectCommand; }
            set
            {
                mSyncProjectCommand = value;
                OnPropertyChanged("SyncProjectCommand");
            }
        }

        /// <summary>
        /// Does nothing while ActiveProject is unset, since the command can run before any
        /// project is selected.
        /// </summary>
        public async Task<bool> SyncSelectedProject()
        {
            if (Interaction != null && ActiveProject != null)
            {
                StringBuilder builder = new StringBuilder();
                // The message gets one paragraph per enabled direction; a downloaded project with
                // default flags gets only the upload paragraph.
                builder.AppendFormat("Are you sure you want to sync project '{0}'?\n\n", ActiveProject.Project.Name);

                if (ActiveProject.UploadEnabled)
                {
                    // AppendLine plus the embedded newline leaves a blank line before any download
                    // paragraph.
                    builder.AppendLine("Any changes you have made will be applied to Lifespan Projects.\n");
                }
                if (ActiveProject.DownloadEnabled)
                {
                    builder.AppendLine("The full Project List and Schedule of rates will be downloaded and applied to your tablet.");
                }

                string result = await Interaction.ShowConfirmation("Sync", builder.ToString(), "Yes", "No");
                if (result == "Yes")
                {
                    // The single project is wrapped in a one-item list, which the SyncProject
                    // action reads with First().
                    SyncProgressViewModel vm = new SyncProgressViewModel(SyncProgressViewModel.SyncAction.SyncProject,
                        new System.Collections.Generic.List<Project>() {
                            ActiveProject.Project
                        });
                    vm.DownloadEnabled = ActiveProject.DownloadEnabled;
                    vm.UploadEnabled = ActiveProject.UploadEnabled;
                    vm.Interaction = Interaction;
                    await Interaction.PushModal(Modals.SyncProgress, vm);

                    // Refresh the projects list to ensure the download state is accurate
                    await RefreshProjects();
                }
            }

            return false;
        }

        public ICommand ProjectSelectedCommand
        {
            get { return mProjectSelectedCommand; }
            set
            {
                mProjectSelectedCommand = value;
                OnPropertyChanged("ProjectSelectedCommand");
            }
        }

        public void ProjectSelected(object project)
        {
            // Anything that is not a Project, including null, is ignored and the previous
            // selection stays.
            if (project != null && project is Project)
            {
                HasSelectedProject = true;
                // A new SyncProjectViewModel is made on each selection, so its upload and download
                // flags return to the defaults from the project's download state.
                ActiveProject = new SyncProjectViewModel((project as Project));
                // Interaction is copied at selection time; a later change to this view model's
                // Interaction does not reach an existing ActiveProject.
                ActiveProject.Interaction = this.Interaction;
            }
        }
    }
}
