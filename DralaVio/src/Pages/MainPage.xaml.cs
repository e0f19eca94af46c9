/*
 * Hosts the app's master/detail shell around an injected login manager. UpdateDetail swaps the
 * detail pane for the given address, and Logout hands off to the login manager. Each time the page
 * appears it registers itself as Common.UserInterface.MainPage and runs RunSyncCheck. That check
 * offers to open SyncPage if the project lookup table holds no records.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

using DralaVio.Access;
using DralaVio.Access.Entities;
using DralaVio.Core;
using DralaVio.Util;

namespace DralaVio.Pages
{
    public partial class MainPage : MasterDetailPage, IMaster
    {
        public ILoginManager LoginManager;

        public MainPage(ILoginManager mLoginManager)
        {
            InitializeComponent();
            this.LoginManager = mLoginManager;
            this.Title = "PrivoVo";
        }

        public void UpdateDetail(Address address)
        {
            // A null address leaves the current detail page in place instead of clearing it.
            if (address != null)
            {
                this.Detail = new Main_Detail(address);
            }
        }

        public void Logout()
        {
            LoginManager.LoggingOut();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The registration happens before the sync check, so shared UI code can reach this
            // page while the confirmation dialog is open.
            Common.UserInterface.MainPage = this;
            await this.RunSyncCheck();
        }

        protected async Task<bool> RunSyncCheck()
        {
            bool hasRun = false;
            if (Common.UserInterface.StartupSyncCheckRun == false)
            {
                // The shared flag is set before any await. Appearing again, for example after
                // SyncPage is popped, then skips the prompt while the flag stays true.
                Common.UserInterface.StartupSyncCheckRun = true;

                LifespanTableAccess<EntityLookupProjectIXDAZO> objAccessAR = LifespanTableAccess<EntityLookupProjectIXDAZO>.Create();
                if (objAccessAR.HasRecords() == false)
                {
                    Interaction objInteraction = new Interaction(this);
                    string strResult = await objInteraction.ShowConfirmation("Sync Projects", "You have not synchronised your projects yet.\n\nDo you wish to do this now?", new string[] { "Yes", "No" });
                    // Any answer other than the exact button text "Yes" falls through without
                    // navigating.
                    if (strResult == "Yes")
                    {
                        await Navigation.PushAsync(new Pages.SyncPage());
                    }
                }
            }
            return hasRun;
        }
    }
}
