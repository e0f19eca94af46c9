using DralaVio.Core;
using DralaVio.Pages;
using DralaVio.Util;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms;

namespace DralaVio
{
    public partial class App : Application, ILoginManager
    {
        public App()
        {
            InitializeComponent();
        }

        #region ILoginManager
        public void LoggedIn()
        {
            ShowMainPage();
        }
        public void LoggingOut()
        {
            ShowLoginPage();
        }
        #endregion

        protected override void OnStart()
        {
            // Handle when your app starts

            AppCenter.Start("android=APPCENTER_APP_SECRET;",typeof(Analytics), typeof(Crashes));

            // Login is decided on each start, so a user with auto-login active lands straight on
            // the main page.
            ShowLoginPage();
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }

        /// <summary>
        /// Show the login page
        /// </summary>
        private void ShowLoginPage()
        {
            // Auto-login takes priority: when it succeeds the main page is shown instead and the
            // login page is never built.
            if (!CheckAutoLogin())
                MainPage = new LoginPage(this);
        }
        /// <summary>
        /// Show the main page
        /// </summary>
        private void ShowMainPage()
        {
            // The main page is wrapped in a NavigationPage so it can push detail pages; each login
            // builds a fresh instance.
            MainPage = new NavigationPage(new MainPage(this));
        }

        /// <summary>
        /// Check whether auto-login is active
        /// </summary>
        private bool CheckAutoLogin()
        {
            int ausers_id = -1;

            // The user id is only filled in through the ref argument when auto-login is active; -1
            // stays when it is not.
            if(!Authenticate.IsAutoLogInActive(ref ausers_id))
            {
                return false;
            }

            // Logging in here goes through LoggedIn, which replaces MainPage, so the caller must
            // not set MainPage afterwards.
            LogInUser(ausers_id);
            return true;
        }
        /// <summary>
        /// Log the specified user in
        /// </summary>
        /// <param name="userId">The userId (retrieved from local storage This is the auusers_id field)</param>
        private void LogInUser(int userId)
        {
            // This call won't fail; we've already verified the userId
            User.LogUserIn(userId);

            LoggedIn();

        }
    }
}
