/*
 * Builds a master-detail sync screen that marks the address list for refresh and offers a toolbar
 * command that copies the SQLite database file to a timestamped backup in the documents folder.
 * The backup asks for confirmation, gets the file services and the database path through
 * DependencyService, copies the file in 256-byte chunks, and reports the result in an alert. When
 * the page appears with a SyncViewModel as its binding context, it loads projects only if the
 * model has none, then gives the model an Interaction tied to this page.
 */
using System;
using System.IO;

using Xamarin.Forms;

using DralaVio.Core.Dependency;
using Modules = DralaVio.Core.Modules;
using DralaVio.Core;
using DralaVio.ViewModels;
using DralaVio.Util;

namespace DralaVio.Pages
{
    /// <summary>
    /// SyncPage
    /// </summary>
    public partial class SyncPage : MasterDetailPage
    {
        /// <summary>
        /// Reads the byte count.
        /// </summary>
        private const int READ_BYTE_COUNT = 256;
        /// <summary>
        /// Initializes a new instance of the <see cref="SyncPage"/> class.
        /// </summary>
        public SyncPage()
        {
            InitializeComponent();

            // Raises the shared address list refresh flag each time this page is constructed.
            Modules.General.AddressListRefresh = true;

            this.ToolbarItems.Add(new ToolbarItem
            {
                Text = "Backup Database",
                Order = ToolbarItemOrder.Secondary,
                Command = new Command(async () =>
                {
                    // The command awaits the backup but ignores its bool result, so the user
                    // learns the outcome only from the alerts.
                    await BackupDatabase();
                })
            });
        }

        #region DATABASCE BACKUP

        /// <summary>
        /// Backups the database.
        /// </summary>
        protected async System.Threading.Tasks.Task<bool> BackupDatabase()
        {
            var objInteraction = new Interaction(this);
            var strOption = await objInteraction.ShowConfirmation("Backup Lifespan Data", "This will backup your database to external storage.  Are you sure you wish to continue?", new string[] { "Yes", "No" });

            // Any answer other than exactly "Yes", including dismissing the dialog, skips the
            // backup and returns true.
            if(strOption == "Yes")
            {
                try
                {
                    var objServiceUtility = DependencyService.Get<IServiceUtility>();
                    var objFileSystem = DependencyService.Get<IFileSystem>();
                    var objSqlite = DependencyService.Get<DralaVio.Access.ISQLite>();
                    var strDatabaseFile = objSqlite.GetDatabasePath(DralaVio.Access.LifespanSimpleDatabaseAccess.DATABASE_NAME);
                    var strPath = objFileSystem.FolderPathDocuments;
                    // The file name holds the current time down to the minute and ends in ".bak".
                    var strBackupFile = "Lifespan_" + DateTime.Now.ToString("yyyy_MM_dd_hh_mm") + ".bak";
                    var objBackupStream = objServiceUtility.CreateFile(Path.Combine(strPath, strBackupFile));

                    // The stacked usings dispose the writer, the reader and both streams before
                    // the success alert is shown.
                    using (objBackupStream)
                    using (var objReadStream = objServiceUtility.OpenFileReadOnly(strDatabaseFile))
                    using (var reader = new BinaryReader(objReadStream))
                    using (var writer = new BinaryWriter(objBackupStream))
                    {
                        byte[] buffer = null;

                        do
                        {
                            // ReadBytes returns fewer bytes near the end of the file and an empty
                            // array at the end, which stops the loop. For example, a 600-byte file
                            // is read as 256, 256, 88 and then 0 bytes.
                            buffer = reader.ReadBytes(READ_BYTE_COUNT);
                            writer.Write(buffer);
                        }
                        while (buffer != null && buffer.Length > 0);
                    }

                    // Alert the user that the Backup has been succesfull.
                    objInteraction.DisplayAlert("Backup Complete",
                                                "Your Lifespan data has been backed up to file '" + strBackupFile + "'.",
                                                "Ok");
                }
                catch(Exception objException)
                {
                    objInteraction.DisplayAlert("Backup Failed",
                                                "Could not backup Lifespan data due to an error. " + objException.Message,
                                                "Ok");
                    // Returns false only when an exception was caught, and its message is added to
                    // the failure alert.
                    return false;
                }
            }

            // Also reached when the user declines, so true does not mean a backup was written.
            return true;
        }
        #endregion
        /// <summary>
        /// Called when [appearing].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected async void OnAppearing(object sender, EventArgs e)
        {
            // Refresh the local Projects list 
            if (BindingContext != null && BindingContext is SyncViewModel)
            {
                var objModel = BindingContext as SyncViewModel;

                // If we don't have any Results
                // Then grab the data.
                // If we already have data, do not 
                // refresh the entire dataset
                if (!objModel.HasResults)
                {
                    // The Interaction below is assigned only after this load finishes.
                    await objModel.RefreshProjects();
                }

                // Set the interaction 
                objModel.Interaction = new Interaction(this);
            }
        }
    }
}
