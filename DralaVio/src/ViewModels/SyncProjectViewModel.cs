/*
 * Wraps one Project for the sync detail view, choosing from its download state whether a sync
 * should download or upload.
 */
using DralaVio.Core;
using DralaVio.Util;
using System.Windows.Input;

namespace DralaVio.ViewModels
{
    class SyncProjectViewModel : ViewModelBase
    {
        public IInteraction Interaction
        {
            get;
            set;
        }

        public Project Project
        {
            get;
            private set;
        }

        private bool mDownloadEnabled;

        private bool mUploadEnabled;

        private ICommand mSyncProjectCommand;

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

        public SyncProjectViewModel(Project project)
        {
            Project = project;
            // Exactly one direction starts enabled: a downloaded project defaults to upload only,
            // and one not yet downloaded defaults to download only. A null project throws at this
            // first access.
            UploadEnabled = project.IsDownloaded;
            DownloadEnabled = !project.IsDownloaded;
            Project.LoadStatistics();
        }

        public ICommand SyncProjectCommand
        {
            get { return mSyncProjectCommand; }
            set { mSyncProjectCommand = value; }
        }
    }
}
